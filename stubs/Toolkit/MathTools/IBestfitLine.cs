// Stand-in for the toolkit's best-fit line interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IBestfitLine : IBestfit
    {
        Point3 MeasMidPoint { get; }
        Point3 TheoMidPoint { get; set; }
        Point3 MeasLineVector { get; }
        Point3 TheoLineVector { get; set; }
        Point3 MeasStartPoint { get; }
        Point3 TheoStartPoint { get; set; }
        Point3 MeasEndPoint { get; }
        Point3 TheoEndPoint { get; set; }
        Point3 SurfaceVector { get; set; }
        Point3 EdgeVector { get; }
        double TheoLength { set; }
        int NumOutliersRemoved { get; }
        void SetOutlierRemoval(bool i_bRemoveOutliers, double i_dStdDevMultiple);
    }
}
