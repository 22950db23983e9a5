/*
 * Serializable recommended product: its id, a product type code and a recommendation index.
 */
using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace GaldaFen.Recommendation.ServiceClient
{
    [DataContract]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "object passed to another level")]
    public class ProductItem
    {
        public ProductItem()
        {

        }

        /// <summary>
        /// Guid.Parse throws FormatException on malformed text before any property is set.
        /// </summary>
        public ProductItem(string pid, decimal recommendationIndex) : this(Guid.Parse(pid), recommendationIndex)
        {
        }
        
        /// <summary>
        /// Product type defaults to ProductTypes.Sale, so new ProductItem(id, 0.5m) has PT 1 and
        /// index 0.5.
        /// </summary>
        public ProductItem(Guid pid, decimal recommendationIndex)
            : this(pid, ProductTypes.Sale, recommendationIndex)
        {
        }

        public ProductItem(Guid pid, long productType, decimal recommendationIndex)
        {
            RecommendationIndex = recommendationIndex;
            PT = productType;
            PID = pid;
        }

        [DataMember]
        public Guid PID { get; set; }

        [DataMember]
        public long PT { get; set; }

        [DataMember]
        public decimal RecommendationIndex { get; set; }
    }
}
