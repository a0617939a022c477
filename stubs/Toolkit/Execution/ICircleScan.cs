// Stand-in for the toolkit's execution interface ICircleScan.
namespace CytaVik.Toolkit.Execution
{
    public interface ICircleScan
    {
    }
}
