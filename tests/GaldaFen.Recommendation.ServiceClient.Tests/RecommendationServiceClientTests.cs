/*
 * Tests the client against the stub service, hosted in-process at the endpoint in App.config. The
 * first test sends two data points and then reads them back as calculated data, as a
 * recommendation and as the consumers' set-up. The second test runs with no host open and expects
 * the failure to reach the caller rather than a default result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using DraririxKernel.Dataspace;
using GaldaFen.Recommendation.ServiceClient.ConfigurationService;
using GaldaFen.Recommendation.ServiceClient.Extensions;
using GaldaFen.Recommendation.ServiceClient.Parameters;
using GaldaFen.Recommendation.ServiceClient.Results;
using GaldaFen.Recommendation.ServiceClient.Types;
using Xunit;

namespace GaldaFen.Recommendation.ServiceClient.Tests
{
    // Both tests use the endpoint in App.config, so they run one after the other in this class.
    public class RecommendationServiceClientTests
    {
        /// <summary>
        /// An empty point with only a recommendation id and a rank.
        /// </summary>
        private static DataPoint Recommendation(Guid recommendationId, int rank)
        {
            return new DataPoint(new Coordinate[0]).RecommendationId(recommendationId).Rank(rank);
        }

        [Fact]
        public void SentDataPointsComeBackAsRecommendationsAndCalculatedData()
        {
            // Handing ServiceHost a ready-made instance needs a service in single-instance mode.
            // Leaving the using block closes the host, so no listener stays behind.
            using (ServiceHost host = new ServiceHost(new Service.RecommendationService("configuration.csv")))
            {
                host.Open();
                RecommendationServiceClient client = new RecommendationServiceClient();
                Guid first = Guid.NewGuid();
                Guid second = Guid.NewGuid();
                // The invoice ids mix an int and a string, to check that both types survive the
                // round trip.
                client.Send(new SendParameters { Data = Recommendation(first, 2).InvoiceIds(new List<object> { 7, "8" }) });
                client.Send(new SendParameters { Data = Recommendation(second, 1) });

                // Waits up to 10 seconds, checking every 50 ms. The test then does not depend on
                // both sends being stored by the time Send returns.
                DataPoint[] calculated = client.GetCalculatedData();
                Stopwatch waited = Stopwatch.StartNew();
                while (calculated.Length < 2 && waited.Elapsed < TimeSpan.FromSeconds(10))
                {
                    Thread.Sleep(50);
                    calculated = client.GetCalculatedData();
                }

                Assert.Equal(2, calculated.Length);
                Assert.Equal(new List<object> { 7, "8" }, calculated.Single(dp => dp.RecommendationId() == first).InvoiceIds());

                // The second point has rank 1, below the first's rank 2, so it is the only item
                // expected when one is asked for.
                GetRecommendationResult result = client.Get(new GetRecommendationParameters(new[] { new Coordinate(PipelineSettingFields.Rank, 1) }, 1));
                Assert.Equal(0, result.Status);
                Assert.Equal(second, result.Recommendation.RecommendedItems.Single().PID);

                // The set-up sent over the wire must equal reading the same CSV directly.
                Assert.Equal(new CsvConfigurationProvider("configuration.csv").GetConfiguration(), client.GetConsumersSetUp());
            }
        }

        [Fact]
        public void CommunicationFailureReachesTheCaller()
        {
            // No host is open here, so nothing listens at the configured endpoint.
            Assert.Throws<EndpointNotFoundException>(() => new RecommendationServiceClient().Get(new GetRecommendationParameters(new Coordinate[0], 1)));
        }
    }
}
