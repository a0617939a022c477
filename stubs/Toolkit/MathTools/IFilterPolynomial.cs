// Stand-in for the toolkit's polynomial filter interface (only tested for with is).
namespace CytaVik.Toolkit.MathTools
{
    public interface IFilterPolynomial : IFilter
    {
    }
}
