/*
 * WCF contract of the recommendation service; sessions are not allowed, so each call stands alone.
 */
using DraririxKernel.Dataspace;
using GaldaFen.Recommendation.ServiceClient.Parameters;
using GaldaFen.Recommendation.ServiceClient.Results;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace GaldaFen.Recommendation.ServiceClient
{
    [ServiceContract(SessionMode = SessionMode.NotAllowed)]
    public interface IRecommendationService
    {
        /// <summary>
        /// One-way: the caller gets no result and no service fault back.
        /// </summary>
        [OperationContract(IsOneWay=true)]
        void Send(SendParameters parameters);

        [OperationContract]
        GetRecommendationResult Get(GetRecommendationParameters parameters);

        [OperationContract]
        DataPoint[] GetCalculatedData();

        /// <summary>
        /// Returns the same (consumer, group, cohort) to configuration map shape that a
        /// configuration provider exposes.
        /// </summary>
        [OperationContract]
        Dictionary<Tuple<string, string, Guid?>, Guid> GetConsumersSetUp();
    }
}
