// Stand-in for the toolkit's execution interface IRotaryScan.
namespace CytaVik.Toolkit.Execution
{
    public interface IRotaryScan
    {
    }
}
