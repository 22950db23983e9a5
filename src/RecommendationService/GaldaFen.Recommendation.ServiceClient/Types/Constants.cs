/*
 * PandaDataFields adds coordinate names used by DataPointExtensions to the names inherited from
 * DimensionNames.
 */
using GaldaFen.DataCollector.Extensions;

namespace GaldaFen.Recommendation.ServiceClient.Types
{
    public class PandaDataFields : DimensionNames
    {
        public const string LapTime = "LAPTIME";
        public const string Pipeline = "PIPELINE";
        public const string InvoiceIds = "list(invoiceid)";
        public const string LastProductName = "last(pname)";
    }
}
