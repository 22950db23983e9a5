/*
 * Payload of the one-way Send call: a single DataPoint, with no reply to the sender.
 */
using System.Runtime.Serialization;
using DraririxKernel.Dataspace;
using System.Diagnostics.CodeAnalysis;

namespace GaldaFen.Recommendation.ServiceClient.Parameters
{
    [DataContract]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "object passed to another level")]
    public class SendParameters
    {
        [DataMember]
        public DataPoint Data { get; set; }
    }
}
