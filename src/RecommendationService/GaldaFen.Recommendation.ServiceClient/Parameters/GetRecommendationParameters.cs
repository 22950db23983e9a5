/*
 * Request data contract for Get: the user's data point, how many recommendations to return, and a
 * timestamp.
 */
using System.Collections.Generic;
using DraririxKernel.Dataspace;
using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace GaldaFen.Recommendation.ServiceClient.Parameters
{
    /// <summary>
    /// KnownType registers Guid[] with the data contract serializer for members whose declared type
    /// does not name it.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Guid[]))]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "object passed to another level")]
    public class GetRecommendationParameters
    {
        public GetRecommendationParameters()
        {
        }

        /// <summary>
        /// TimeStamp is not set here and keeps its default value.
        /// </summary>
        public GetRecommendationParameters(IEnumerable<Coordinate> dataPoint, int topN)
        {
            DataPoint = new DataPoint(dataPoint);
            TopN = topN;
        }

        [DataMember]
        public DateTime TimeStamp { get; set; }

        [DataMember]
        public DataPoint DataPoint { get; set; }

        [DataMember]
        public int TopN { get; set; }
    }
}
