// Stand-in for the toolkit's execution interface IClosedLoopCircleScan.
namespace CytaVik.Toolkit.Execution
{
    public interface IClosedLoopCircleScan
    {
    }
}
