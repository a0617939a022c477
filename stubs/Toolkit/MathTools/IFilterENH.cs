// Stand-in for the toolkit's ENH filter interface (only tested for with is).
namespace CytaVik.Toolkit.MathTools
{
    public interface IFilterENH : IFilter
    {
    }
}
