/*
 * Client-side proxy for the recommendation service: each contract method hands a lambda to the
 * BaseClient runner, which calls the same operation on the remote service. The ServiceBehavior
 * attribute asks WCF for one shared instance serving concurrent calls when this class is hosted.
 * The exception hooks let the base handling run and then throw the exception again, so timeouts,
 * communication errors and cancellations reach the caller.
 */
using DraririxKernel.Services.Clients.WCF;
using System;
using System.Collections.Generic;
using DraririxKernel.Dataspace;
using DraririxKernel.Extensions;
using GaldaFen.Recommendation.ServiceClient.ConfigurationService;
using GaldaFen.Recommendation.ServiceClient.Parameters;
using GaldaFen.Recommendation.ServiceClient.Results;

namespace GaldaFen.Recommendation.ServiceClient
{
    [System.ServiceModel.ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.Single, ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple)]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class RecommendationServiceClient : BaseClient<IRecommendationService>, IRecommendationService
    {
        public void Send(SendParameters parameters)
        {
            // Send is one-way, so RunAction is used and nothing is returned.
            RunAction(x => x.Send(parameters));
        }

        public GetRecommendationResult Get(GetRecommendationParameters parameters)
        {
            return RunFunction(x => x.Get(parameters));
        }

        public DataPoint[] GetCalculatedData()
        {
            return RunFunction(x => x.GetCalculatedData());
        }

        public Dictionary<Tuple<string, string, Guid?>, Guid> GetConsumersSetUp()
        {
            return RunFunction(x => x.GetConsumersSetUp());
        }

        /// <summary>
        /// Base handling runs first; the same exception object is then thrown to the caller of the
        /// proxy method.
        /// </summary>
        protected override void OnTimeoutException(System.TimeoutException exception)
        {
            base.OnTimeoutException(exception);
            throw exception;
        }

        protected override void OnCommunicationException(System.ServiceModel.CommunicationException exception)
        {
            base.OnCommunicationException(exception);
            throw exception;
        }

        protected override void OnOperationCanceled(OperationCanceledException exception)
        {
            base.OnOperationCanceled(exception);
            throw exception;
        }
    }
}
