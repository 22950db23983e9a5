/*
 * Result of Get: a recommendation receipt plus the status code and optional message inherited from
 * ResultBase.
 */
using System.Runtime.Serialization;
using DraririxKernel.Services.DataContracts;

namespace GaldaFen.Recommendation.ServiceClient.Results
{
    [DataContract]
    public sealed class GetRecommendationResult : ResultBase
    {
        public GetRecommendationResult()
        {
        }

        /// <summary>
        /// message defaults to null, so callers may pass only the receipt and status code.
        /// </summary>
        public GetRecommendationResult(RecommendationReceipt recommendationReceipt, int statusCode, string message = null)
        {
            Recommendation = recommendationReceipt;
            Status = statusCode;
            Message = message;
        }

        [DataMember]
        public RecommendationReceipt Recommendation { get; set; }
    }
}
