// Stand-in for the toolkit's spline filter interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IFilterSpline : IFilter
    {
        double SmoothingParameter { get; set; }
    }
}
