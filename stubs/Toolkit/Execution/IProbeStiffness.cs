// Stand-in for the toolkit's execution interface IProbeStiffness.
namespace CytaVik.Toolkit.Execution
{
    public interface IProbeStiffness
    {
    }
}
