// Stand-in for the toolkit's best-fit ellipse interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IBestfitEllipse : IBestfit
    {
        Point3 MeasMajorAxisVector { get; }
        Point3 TheoMajorAxisVector { get; }
        bool Clockwise { get; }
        Point3 MeasCentroid { get; }
        Point3 TheoCentroid { get; }
        Point3 MeasVector { get; }
        Point3 TheoVector { get; }
        int NumOutliersRemoved { get; }
        void PreserveINOUT();
        void SetOutlierRemoval(bool i_bRemoveOutliers, double i_dStdDevMultiple);
    }
}
