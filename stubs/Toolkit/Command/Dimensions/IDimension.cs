// Stand-in for the toolkit's dimension.
namespace CytaVik.Toolkit.Command.Dimensions
{
    public interface IDimension
    {
    }
}
