// Stand-in for the GaldaFen recommendation service: hosts it at the address in App.config until it is stopped.
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;

namespace GaldaFen.Recommendation.Service
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (ServiceHost host = new ServiceHost(new RecommendationService(args[0])))
            {
                host.Open();
                foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
                {
                    Console.WriteLine("Listening on {0}", endpoint.Address);
                }

                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
