// Stand-in for the GaldaFen recommendation service: keeps what it is sent and answers from it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using DraririxKernel.Dataspace;
using GaldaFen.Recommendation.ServiceClient;
using GaldaFen.Recommendation.ServiceClient.ConfigurationService;
using GaldaFen.Recommendation.ServiceClient.Extensions;
using GaldaFen.Recommendation.ServiceClient.Parameters;
using GaldaFen.Recommendation.ServiceClient.Results;
using GaldaFen.Recommendation.ServiceClient.Types;

namespace GaldaFen.Recommendation.Service
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RecommendationService : IRecommendationService
    {
        private readonly List<DataPoint> dataPoints = new List<DataPoint>();
        private readonly string csvPath;

        public RecommendationService(string csvPath)
        {
            this.csvPath = csvPath;
        }

        public void Send(SendParameters parameters)
        {
            dataPoints.Add(parameters.Data);
        }

        public GetRecommendationResult Get(GetRecommendationParameters parameters)
        {
            ProductItem[] items = dataPoints.Where(dp => dp[PipelineSettingFields.RecommendationId] != null)
                .OrderBy(dp => dp.Rank())
                .Take(parameters.TopN)
                .Select(dp => new ProductItem(dp.RecommendationId(), dp.Rank()))
                .ToArray();
            return new GetRecommendationResult(items.Any() ? new RecommendationReceipt(items) : RecommendationReceipt.Empty, 0);
        }

        public DataPoint[] GetCalculatedData()
        {
            return dataPoints.ToArray();
        }

        public Dictionary<Tuple<string, string, Guid?>, Guid> GetConsumersSetUp()
        {
            return new CsvConfigurationProvider(csvPath).GetConfiguration();
        }
    }
}
