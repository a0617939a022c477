// Stand-in for the toolkit's plane feature.
namespace CytaVik.Toolkit.Features
{
    public interface IPlane
    {
    }
}
