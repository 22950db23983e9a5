/*
 * Tests how configuration rules are loaded, checked and looked up. The CSV provider turns rows
 * into entries keyed by consumer, user group and cohort, with one entry for each consumer a row
 * lists. The base provider refuses bad rows with ArgumentException while it is being built. A
 * lookup falls back from cohort to user group to the consumer's default. The tests also check the
 * text a user is printed as.
 */
using System;
using System.Collections.Generic;
using DraririxKernel.Dataspace;
using GaldaFen.Recommendation.ServiceClient.ConfigurationService;
using Xunit;

namespace GaldaFen.Recommendation.ServiceClient.Tests
{
    public class ConfigurationProviderTests
    {
        /// <summary>
        /// These cohorts name rules in configuration.csv; CohortA maps to Id('3') and CohortB to
        /// Id('4') for G1 and UK.
        /// </summary>
        private static readonly Guid CohortA = Guid.Parse("aaaaaaaa-aaaa-aaaa-aaaa-aaaaaaaaaaaa");
        private static readonly Guid CohortB = Guid.Parse("bbbbbbbb-bbbb-bbbb-bbbb-bbbbbbbbbbbb");

        /// <summary>
        /// Builds a Guid from one repeated hex digit. For example, Id('3') gives "33333333" plus
        /// "-3333-3333-3333-333333333333". A character that is not a hex digit makes Guid.Parse
        /// throw.
        /// </summary>
        private static Guid Id(char digit)
        {
            return Guid.Parse(new string(digit, 8) + "-1111-1111-1111-111111111111".Replace('1', digit));
        }

        /// <summary>
        /// The id is typed object so a test can pass null or a plain string. Group and cohort
        /// default to null and are still stored as coordinates.
        /// </summary>
        private static DataPoint Row(object configurationId, string consumers, string userGroup = null, object userCohort = null)
        {
            return new DataPoint(new[]
            {
                new Coordinate(ConfigurationFields.ConfigurationId, configurationId),
                new Coordinate(ConfigurationFields.Consumers, consumers),
                new Coordinate(ConfigurationFields.UserGroup, userGroup),
                new Coordinate(ConfigurationFields.UserCohort, userCohort)
            });
        }

        [Fact]
        public void CsvRulesLoadOneEntryForEachConsumer()
        {
            Dictionary<Tuple<string, string, Guid?>, Guid> configuration = new CsvConfigurationProvider("configuration.csv").GetConfiguration();

            // Default rules are keyed with an empty string as the group and a null cohort. One row
            // for UK and DE yields two entries, both with Id('1').
            Assert.Equal(5, configuration.Count);
            Assert.Equal(Id('1'), configuration[Tuple.Create("UK", string.Empty, (Guid?)null)]);
            Assert.Equal(Id('1'), configuration[Tuple.Create("DE", string.Empty, (Guid?)null)]);
            Assert.Equal(Id('3'), configuration[Tuple.Create("UK", "G1", (Guid?)CohortA)]);
        }

        [Fact]
        public void BadRowsAreRefused()
        {
            // A valid row with one consumer and no group or cohort gives exactly one entry.
            Assert.Single(new BaseConfigurationProvider(new List<DataPoint> { Row(Id('1'), "UK") }).GetConfiguration());

            Assert.Throws<ArgumentException>(() => new BaseConfigurationProvider(new List<DataPoint> { Row(null, "UK") }));
            Assert.Throws<ArgumentException>(() => new BaseConfigurationProvider(new List<DataPoint> { Row("not a guid", "UK") }));
            // A consumer list of only whitespace is refused like a missing one.
            Assert.Throws<ArgumentException>(() => new BaseConfigurationProvider(new List<DataPoint> { Row(Id('1'), " ") }));
            // "UK,DE" is split into two consumers, so the first row already claims DE, G1,
            // CohortA, and the second row's same key is refused.
            Assert.Throws<ArgumentException>(() => new BaseConfigurationProvider(new List<DataPoint> { Row(Id('1'), "UK,DE", "G1", CohortA), Row(Id('2'), "DE", "G1", CohortA) }));
        }

        [Fact]
        public void ConfigurationIdFallsBackFromCohortAndGroupToTheConsumersDefault()
        {
            CsvConfigurationProvider provider = new CsvConfigurationProvider("configuration.csv");
            Guid unknownCohort = Guid.NewGuid();
            Guid id;

            // An unknown cohort in the list does not stop a known one from matching.
            Assert.True(provider.TryGetConfigurationId(new UserConfigurationInfo(new[] { unknownCohort, CohortA }, "G1", "UK"), out id));
            Assert.Equal(Id('3'), id);
            Assert.True(provider.TryGetConfigurationId(new UserConfigurationInfo(CohortB, "G1", "UK"), out id));
            Assert.Equal(Id('4'), id);
            // No rule for this cohort, so the G1 rule for UK gives Id('2').
            Assert.True(provider.TryGetConfigurationId(new UserConfigurationInfo(unknownCohort, "G1", "UK"), out id));
            Assert.Equal(Id('2'), id);
            // No rule for group G2 either, so the UK default gives Id('1').
            Assert.True(provider.TryGetConfigurationId(new UserConfigurationInfo(unknownCohort, "G2", "UK"), out id));
            Assert.Equal(Id('1'), id);
            Assert.True(provider.TryGetConfigurationId(new UserConfigurationInfo((Guid[])null, "G1", "UK"), out id));
            Assert.Equal(Id('2'), id);
            // A consumer without rules fails, and the out value is Guid.Empty.
            Assert.False(provider.TryGetConfigurationId(new UserConfigurationInfo(CohortA, "G1", "FR"), out id));
            Assert.Equal(Guid.Empty, id);
        }

        [Fact]
        public void UserConfigurationInfoDescribesTheUser()
        {
            // The cohort overload wraps the single Guid in an array, printed as a JSON array of
            // strings.
            Assert.Equal("com: UK, ug: G1, uc: [\"aaaaaaaa-aaaa-aaaa-aaaa-aaaaaaaaaaaa\"]", new UserConfigurationInfo(CohortA, "G1", "UK").ToString());
        }
    }
}
