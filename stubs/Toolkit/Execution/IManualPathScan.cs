// Stand-in for the toolkit's execution interface IManualPathScan.
namespace CytaVik.Toolkit.Execution
{
    public interface IManualPathScan
    {
    }
}
