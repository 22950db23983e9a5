/*
 * Loads configuration rows from a CSV file and builds the lookup; invalid or duplicate rows make
 * the constructor throw.
 */
using System.Linq;
using DraririxKernel.Dataspace;

namespace GaldaFen.Recommendation.ServiceClient.ConfigurationService
{
    public class CsvConfigurationProvider : BaseConfigurationProvider
    {
        #region .CTOR
        public CsvConfigurationProvider(string csvPath)
        {
            PrepareConfiguration(DataHelper.ReadCsv(csvPath).ToList());
        }
        #endregion
    }
}
