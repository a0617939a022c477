// Stand-in for the toolkit's Gaussian filter interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IFilterGauss : IFilter
    {
        bool PolarFilter { get; set; }
        double CutoffFrequency { get; set; }
        double CutoffWavelength { get; set; }
        double FilterWidth { get; set; }
    }
}
