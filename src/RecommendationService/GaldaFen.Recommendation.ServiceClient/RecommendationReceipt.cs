/*
 * Serializable receipt holding recommended items under a new random id, plus one shared empty
 * receipt.
 */
using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace GaldaFen.Recommendation.ServiceClient
{
    [DataContract]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "object passed to another level")]
    public class RecommendationReceipt
    {
        public RecommendationReceipt(ProductItem[] items)
        {
            // Every receipt built by this constructor gets its own Guid.NewGuid id.
            ID = Guid.NewGuid();
            RecommendedItems = items;
        }

        [DataMember]
        public Guid ID { get; set; }
        [DataMember]
        public ProductItem[] RecommendedItems { get; set; }

        private static readonly object lockObject = new object();
        private static RecommendationReceipt empty;

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "we recieve new instance of value each time the property WILL BE called")]
        public static RecommendationReceipt Empty
        {
            get
            {
                // The outer check skips the lock once the instance exists; the inner one keeps two
                // threads that both passed it from creating two instances.
                if (empty == null)
                {
                    lock (lockObject)
                    {
                        if (empty == null)
                        {
                            empty = new RecommendationReceipt(new ProductItem[] { });
                        }
                    }
                }

                return empty;
            }
        }
    }
}
