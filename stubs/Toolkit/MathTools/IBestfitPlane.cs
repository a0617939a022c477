// Stand-in for the toolkit's best-fit plane interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IBestfitPlane : IBestfit
    {
        Point3 MeasCentroid { get; set; }
        Point3 TheoCentroid { get; set; }
        Point3 MeasVector { get; set; }
        Point3 TheoVector { get; set; }
        bool IsCircularPlane { get; set; }
        bool IsCenterSelectionEnabled { get; set; }
        int NumOutliersRemoved { get; }
        void SetOutlierRemoval(bool i_bRemoveOutliers, double i_dStdDevMultiple);
    }
}
