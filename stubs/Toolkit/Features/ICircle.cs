// Stand-in for the toolkit's circle feature.
namespace CytaVik.Toolkit.Features
{
    public interface ICircle
    {
    }
}
