// Stand-in for the toolkit's cylindrical filter interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IFilterCylindrical : IFilter
    {
        double CutoffFrequency { get; set; }
        double CutoffWavelength { get; set; }
        double FilterWidth { get; set; }
    }
}
