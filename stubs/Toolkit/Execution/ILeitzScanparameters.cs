// Stand-in for the toolkit's execution interface ILeitzScanparameters.
namespace CytaVik.Toolkit.Execution
{
    public interface ILeitzScanparameters
    {
    }
}
