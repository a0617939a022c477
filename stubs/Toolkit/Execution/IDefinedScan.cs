// Stand-in for the toolkit's execution interface IDefinedScan.
namespace CytaVik.Toolkit.Execution
{
    public interface IDefinedScan
    {
    }
}
