// Stand-in for the maker's DraririxKernel WCF BaseClient: one channel a call, from the configured client endpoint.
using System;
using System.ServiceModel;
using DraririxKernel.Diagnostics;

namespace DraririxKernel.Services.Clients.WCF
{
    public abstract class BaseClient<T>
    {
        private static readonly Log log = Log.GetLogger(typeof(BaseClient<T>));
        private readonly ChannelFactory<T> factory = new ChannelFactory<T>("*");

        protected void RunAction(Action<T> action)
        {
            RunFunction<object>(x =>
            {
                action(x);
                return null;
            });
        }

        protected TResult RunFunction<TResult>(Func<T, TResult> function)
        {
            T channel = factory.CreateChannel();
            ICommunicationObject communicationObject = (ICommunicationObject)channel;
            try
            {
                communicationObject.Open();
                TResult result = function(channel);
                communicationObject.Close();
                return result;
            }
            catch (TimeoutException e)
            {
                communicationObject.Abort();
                OnTimeoutException(e);
            }
            catch (CommunicationException e)
            {
                communicationObject.Abort();
                OnCommunicationException(e);
            }
            catch (OperationCanceledException e)
            {
                communicationObject.Abort();
                OnOperationCanceled(e);
            }

            return default(TResult);
        }

        protected virtual void OnTimeoutException(TimeoutException exception)
        {
            log.Warning(exception.Message);
        }

        protected virtual void OnCommunicationException(CommunicationException exception)
        {
            log.Warning(exception.Message);
        }

        protected virtual void OnOperationCanceled(OperationCanceledException exception)
        {
            log.Warning(exception.Message);
        }
    }
}
