// Stand-in for the toolkit's optional interface of commands that name the probe types they support.
namespace CytaVik.Toolkit.Command.Optional
{
    public interface IProbeTypeSupport
    {
    }
}
