/*
 * Coordinate names that BaseConfigurationProvider reads from each configuration row;
 * ConfigurationId and Consumers are required.
 */
namespace GaldaFen.Recommendation.ServiceClient.ConfigurationService
{
    public class ConfigurationFields
    {
       public const string ConfigurationId = "CONFIGURATIONID";
       public const string Consumers = "CONSUMERS";
       public const string UserCohort = "USERCOHORT";
       public const string UserGroup = "USERGROUP";
    }
}
