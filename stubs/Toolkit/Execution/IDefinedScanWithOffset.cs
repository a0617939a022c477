// Stand-in for the toolkit's execution interface IDefinedScanWithOffset.
namespace CytaVik.Toolkit.Execution
{
    public interface IDefinedScanWithOffset
    {
    }
}
