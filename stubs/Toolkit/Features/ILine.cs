// Stand-in for the toolkit's line feature.
namespace CytaVik.Toolkit.Features
{
    public interface ILine
    {
    }
}
