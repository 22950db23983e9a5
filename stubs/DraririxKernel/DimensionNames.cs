// Stand-in for DataCollector's DimensionNames, the base of the dimension name constants.
namespace GaldaFen.DataCollector.Extensions
{
    public class DimensionNames
    {
    }
}
