// Stand-in for the toolkit's execution interface IGoManualMode.
namespace CytaVik.Toolkit.Execution
{
    public interface IGoManualMode
    {
    }
}
