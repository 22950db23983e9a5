/*
 * Builds an in-memory lookup from configuration rows to configuration Guids and answers which
 * configuration applies to a user. PrepareConfiguration checks every row first, then adds one
 * entry per comma-separated consumer, keyed by consumer, user group and optional cohort.
 * TryGetConfigurationId reads that dictionary, trying specific keys before broader ones.
 * Subclasses fill it by calling PrepareConfiguration from their constructors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DraririxKernel.Dataspace;

namespace GaldaFen.Recommendation.ServiceClient.ConfigurationService
{
    public class BaseConfigurationProvider : IRecommendationConfigurationProvider
    {
        #region Fields and Properties

        /// <summary>
        /// Key is (consumer name, user group, cohort). Tuple compares by item values, so a freshly
        /// built tuple finds an existing entry. A null cohort marks a row that applies to any
        /// cohort.
        /// </summary>
        private readonly Dictionary<Tuple<string, string, Guid?>, Guid> configurations = new Dictionary<Tuple<string, string, Guid?>, Guid>();
        #endregion

        #region .CTOR

        public BaseConfigurationProvider(List<DataPoint> dataPoints)
        {
            PrepareConfiguration(dataPoints);
        }

        /// <summary>
        /// Leaves the dictionary empty, so TryGetConfigurationId returns false until a subclass
        /// calls PrepareConfiguration.
        /// </summary>
        public BaseConfigurationProvider()
        {

        }
        #endregion
        #region Private methods

        private void ValidateDataPointCoordinate(DataPoint dp, string coordinate)
        {
            if (dp[coordinate] == null)
            {
                throw new ArgumentException(string.Format("Coordinate '{0}' is NULL.", coordinate), "dp");
            }
        }
        private void ContainsConfigurationIdColumn(DataPoint dp)
        {
            ValidateDataPointCoordinate(dp, ConfigurationFields.ConfigurationId);
            try
            {
                // Parses the text form only to validate it; the value stored in the dictionary is
                // read later by GetConfiguration.
                Guid.Parse(dp[ConfigurationFields.ConfigurationId].ToString());
            }
            catch (FormatException e)
            {
                throw new ArgumentException("ConfigurationId coordinate has incorrect value", e);
            }
        }

        private void ContainsConsumersColumn(DataPoint dp)
        {
            ValidateDataPointCoordinate(dp, ConfigurationFields.Consumers);
            if (string.IsNullOrWhiteSpace(dp[ConfigurationFields.Consumers].ToString()))
            {
                throw new ArgumentException("Consumers coordinate has null value");
            }
        }

        /// <summary>
        /// Splits on commas without trimming, so "A,B" gives two consumers while "A, B" gives "A"
        /// and " B".
        /// </summary>
        private string[] GetConsumers(DataPoint dp)
        {
            return dp[ConfigurationFields.Consumers].ToString().Split(',');
        }

        /// <summary>
        /// A cohort counts only when the value is already a boxed Guid; any other value, including
        /// a Guid written as text, yields null and makes the row cohort-independent.
        /// </summary>
        private Guid? GetUserCohort(DataPoint dp)
        {
            return dp[ConfigurationFields.UserCohort] is Guid ? (Guid)dp[ConfigurationFields.UserCohort] : (Guid?)null;
        }

        /// <summary>
        /// Convert.ToString turns a null coordinate into an empty string, which is the group value
        /// the fallback lookups search for.
        /// </summary>
        private string GetUserGroup(DataPoint dp)
        {
            return Convert.ToString(dp[ConfigurationFields.UserGroup]);
        }

        private Guid GetConfiguration(DataPoint dp)
        {
            return (Guid) dp[ConfigurationFields.ConfigurationId];
        }

        /// <summary>
        /// Both validations run over all rows before anything is added, so a malformed row leaves
        /// the dictionary untouched. A duplicate key is found only in the second pass, after
        /// earlier entries were already added.
        /// </summary>
        protected void PrepareConfiguration(List<DataPoint> dataPoints)
        {
            //validation
            Action<DataPoint>[] actions = new Action<DataPoint>[] { ContainsConfigurationIdColumn, ContainsConsumersColumn};
            foreach (DataPoint dp in dataPoints)
            {
                foreach (Action<DataPoint> dataPointValidationAction in actions)
                {
                    dataPointValidationAction.Invoke(dp);
                }
            }

            //preparing configuration dictionary
            foreach (DataPoint dp in dataPoints)
            {
                // Group and cohort are per row, so every consumer of a row shares them. Example:
                // CONSUMERS "X,Y", group "G", no cohort gives keys (X,G,null) and (Y,G,null), both
                // mapped to that row's configuration.
                foreach (string consumerName in GetConsumers(dp))
                {
                    string userGroup = GetUserGroup(dp);
                    Guid? userCohort = GetUserCohort(dp);
                     
                    if (configurations.ContainsKey(new Tuple<string, string, Guid?>(consumerName, userGroup, userCohort)))
                    {
                        throw new ArgumentException(string.Format("Configuration file is incorrect. Duplicate configuration is found for key com:{0} ug: {1} uc: {2}", consumerName, userGroup, userCohort));                        
                    }

                    configurations.Add(new Tuple<string, string, Guid?>(consumerName, userGroup, userCohort), GetConfiguration(dp));
                }
            }
        }
        #endregion

        #region Implementation of IRecommendationConfigurationProvider

        /// <summary>
        /// Country is used as the consumer name. Without cohorts only the exact group with no
        /// cohort is tried. Otherwise the first hit wins in this order; for cohorts [A, B] and
        /// group G: (G,A), (G,B), ("",A), ("",B), (G,null), ("",null).
        /// </summary>
        public bool TryGetConfigurationId(UserConfigurationInfo configurationInfo, out Guid configurationId)
        {
            string consumerName = configurationInfo.Country;
            string userGroup = configurationInfo.UserGroup;
            Guid[] cohorts = configurationInfo.Cohorts;

            if (cohorts == null || !cohorts.Any())
            {
                if (configurations.ContainsKey(new Tuple<string, string, Guid?>(consumerName, userGroup, null)))
                {
                    configurationId = configurations[new Tuple<string, string, Guid?>(consumerName, userGroup, null)];
                    return true;
                }

                configurationId = Guid.Empty;
                return false;
            }

            foreach (Guid cohort in cohorts)
            {
                if (configurations.ContainsKey(new Tuple<string, string, Guid?>(consumerName, userGroup, cohort)))
                {
                    configurationId = configurations[new Tuple<string, string, Guid?>(consumerName, userGroup, cohort)];
                    return true;
                }
            }

            foreach (Guid cohort in cohorts)
            {
                if (configurations.ContainsKey(new Tuple<string, string, Guid?>(consumerName, string.Empty, cohort)))
                {
                    configurationId = configurations[new Tuple<string, string, Guid?>(consumerName, string.Empty, cohort)];
                    return true;
                }
            }

            if (configurations.ContainsKey(new Tuple<string, string, Guid?>(consumerName, userGroup, null)))
            {
                configurationId = configurations[new Tuple<string, string, Guid?>(consumerName, userGroup, null)];
                return true;
            }

            if (configurations.ContainsKey(
                new Tuple<string, string, Guid?>(consumerName, string.Empty, null)))
            {
                configurationId = configurations[
                    new Tuple<string, string, Guid?>(consumerName, string.Empty, null)];
                return true;
            }

            configurationId = Guid.Empty;
            return false;
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "True methods, because each time they will return a new collection")]
        public Dictionary<Tuple<string, string, Guid?>, Guid> GetConfiguration()
        {
            return configurations;
        }
        #endregion
    }
}
