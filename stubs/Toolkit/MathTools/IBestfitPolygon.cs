// Stand-in for the toolkit's best-fit polygon interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IBestfitPolygon : IBestfit
    {
        Point3 ZeroVector { get; }
        Point3 TheoCenter { get; }
        Point3 TheoVector { get; }
        Point3 MeasCenter { get; }
        Point3 MeasVector { get; }
        int NumberOfSides { get; set; }
        bool UseVectors { set; }
        void PreserveINOUT();
    }
}
