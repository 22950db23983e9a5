/*
 * Coordinate names for pipeline settings read and written by DataPointExtensions; ConfigurationId
 * has the same text as ConfigurationFields.ConfigurationId, so both name one coordinate.
 */
namespace GaldaFen.Recommendation.ServiceClient.Types
{
    public class PipelineSettingFields
    {
           public const string ConfigurationId = "CONFIGURATIONID";
           public const string Suppliers = "SUPPLIERS";
           public const string ThresholdRevenue = "THRESHOLDREVENUE";
           public const string ThresholdCount = "THRESHOLDCOUNT";
           public const string AsOfDate = "ASOFDATE"; //DateTime
           public const string Rank = "RANK"; //int
           public const string RecommendationId = "RECOMMENDATIONID"; //uniqueidentifier, Guid
    }
}
