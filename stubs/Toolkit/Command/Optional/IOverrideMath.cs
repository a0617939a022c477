// Stand-in for the toolkit's optional interface of commands that override the feature math.
namespace CytaVik.Toolkit.Command.Optional
{
    public interface IOverrideMath
    {
    }
}
