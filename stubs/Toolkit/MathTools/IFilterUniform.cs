// Stand-in for the toolkit's uniform-kernel filter interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IFilterUniform : IFilter
    {
        bool PolarFilter { get; set; }
        double FilterWidth { get; set; }
        double SmoothingParameter { get; set; }
    }
}
