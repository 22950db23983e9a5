using System.Collections.Generic;
using System.Linq;
using DraririxKernel.Dataspace;

namespace GaldaFen.Recommendation.ServiceClient.ConfigurationService
{
    public class CsvConfigurationProvider : BaseConfigurationProvider
    {
        #region .CTOR
        public CsvConfigurationProvider(string csvPath)
        {
            IEnumerable<DataPoint> dps = DataHelper.ReadCsv(csvPath);
            DataPoint[] datapointsArray = dps as DataPoint[] ?? dps.ToArray();
            PrepareConfiguration(datapointsArray.ToList());
        }
        #endregion
    }
}
