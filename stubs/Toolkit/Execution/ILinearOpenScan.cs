// Stand-in for the toolkit's execution interface ILinearOpenScan.
namespace CytaVik.Toolkit.Execution
{
    public interface ILinearOpenScan
    {
    }
}
