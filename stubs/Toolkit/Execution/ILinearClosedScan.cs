// Stand-in for the toolkit's execution interface ILinearClosedScan.
namespace CytaVik.Toolkit.Execution
{
    public interface ILinearClosedScan
    {
    }
}
