/*
 * Carries the country, user group and cohorts used to look up a configuration; Country serves as
 * the consumer name.
 */
using System;
using DraririxKernel.Extensions;

namespace GaldaFen.Recommendation.ServiceClient.ConfigurationService
{
    public class UserConfigurationInfo
    {
        public Guid[] Cohorts { get; set; }
        public string UserGroup { get; set; }
        public string Country { get; set; }

        public UserConfigurationInfo(Guid[] cohorts, string userGroup, string country)
        {
            Cohorts = cohorts;
            UserGroup = userGroup;
            Country = country;
        }

        public UserConfigurationInfo(Guid cohort, string userGroup, string country)
        {
            // Wraps the single cohort in a one-element array so the cohort lookups still run.
            Cohorts = new[] { cohort };
            UserGroup = userGroup;
            Country = country;
        }
        public override string ToString()
        {
            // Cohorts is serialized with SerializeToJson; the com label carries Country.
            return string.Format("com: {0}, ug: {1}, uc: {2}", Country, UserGroup, Cohorts.SerializeToJson());
        }
    }
}
