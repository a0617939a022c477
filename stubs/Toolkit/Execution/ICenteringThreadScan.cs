// Stand-in for the toolkit's execution interface ICenteringThreadScan.
namespace CytaVik.Toolkit.Execution
{
    public interface ICenteringThreadScan
    {
    }
}
