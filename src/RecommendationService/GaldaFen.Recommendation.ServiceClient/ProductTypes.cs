/*
 * Product type codes stored in ProductItem.PT; Sale is the constructor default.
 */
namespace GaldaFen.Recommendation.ServiceClient
{
    public class ProductTypes
    {
        public const int Sale = 1;
        public const int Item = 2;
        public const int Promotion = 3;
    }
}
