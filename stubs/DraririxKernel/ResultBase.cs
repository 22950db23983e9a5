// Stand-in for the maker's DraririxKernel ResultBase: the status and message of a service's answer.
using System.Runtime.Serialization;

namespace DraririxKernel.Services.DataContracts
{
    [DataContract]
    public class ResultBase
    {
        [DataMember]
        public int Status { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
