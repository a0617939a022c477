// Stand-in for the toolkit's execution interface IProbeType.
namespace CytaVik.Toolkit.Execution
{
    public interface IProbeType
    {
    }
}
