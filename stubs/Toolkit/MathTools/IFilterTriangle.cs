// Stand-in for the toolkit's triangle-kernel filter interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IFilterTriangle : IFilter
    {
        bool PolarFilter { get; set; }
        double FilterWidth { get; set; }
        double SmoothingParameter { get; set; }
    }
}
