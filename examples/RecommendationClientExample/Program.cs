/*
 * Runs one pass against the recommendation service. It looks up the configuration id for a
 * consumer and user group in a configuration CSV, then sends three data points tagged with that id
 * and with ranks 1 to 3. It then asks for the top two recommendations and prints them, with the
 * number of calculated data points and each consumer set-up entry. The lookup has to succeed
 * first, because every later call carries the found id as a coordinate.
 */
using System;
using System.Collections.Generic;
using DraririxKernel.Dataspace;
using GaldaFen.Recommendation.ServiceClient;
using GaldaFen.Recommendation.ServiceClient.ConfigurationService;
using GaldaFen.Recommendation.ServiceClient.Extensions;
using GaldaFen.Recommendation.ServiceClient.Parameters;
using GaldaFen.Recommendation.ServiceClient.Types;

namespace RecommendationClientExample
{
    public static class Program
    {
        // Arguments: a configuration CSV, a consumer, a user group.
        public static void Main(string[] args)
        {
            // With no cohorts the lookup can only match a user group rule or the consumer's
            // default rule.
            UserConfigurationInfo user = new UserConfigurationInfo((Guid[])null, args[2], args[1]);
            Guid configurationId;
            if (!new CsvConfigurationProvider(args[0]).TryGetConfigurationId(user, out configurationId))
            {
                Console.WriteLine("{0}: no configuration matches", user);
                return;
            }

            Console.WriteLine("{0}: configuration {1}", user, configurationId);
            Coordinate[] coordinates = { new Coordinate(PipelineSettingFields.ConfigurationId, configurationId) };
            RecommendationServiceClient client = new RecommendationServiceClient();
            // Each point gets a new recommendation id, so repeated runs add new points rather than
            // replacing old ones.
            for (int rank = 1; rank <= 3; rank++)
            {
                client.Send(new SendParameters { Data = new DataPoint(coordinates).RecommendationId(Guid.NewGuid()).Rank(rank) });
            }

            // The second argument asks for at most two items.
            foreach (ProductItem item in client.Get(new GetRecommendationParameters(coordinates, 2)).Recommendation.RecommendedItems)
            {
                Console.WriteLine("Recommended product {0}, index {1}", item.PID, item.RecommendationIndex);
            }

            Console.WriteLine("Calculated data points: {0}", client.GetCalculatedData().Length);
            foreach (KeyValuePair<Tuple<string, string, Guid?>, Guid> entry in client.GetConsumersSetUp())
            {
                Console.WriteLine("Set-up {0} -> {1}", entry.Key, entry.Value);
            }
        }
    }
}
