// Stand-in for the toolkit's best-fit circle interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IBestfitCircle : IBestfit
    {
        bool Clockwise { get; set; }
        MATHTYPE BFType { get; set; }
        Point3 MeasCentroid { get; set; }
        double MeasDiameter { set; }
        Point3 MeasVector { get; set; }
        Point3 TheoCentroid { get; set; }
        double TheoDiameter { set; }
        Point3 TheoVector { get; set; }
        double StartAngle { set; }
        double EndAngle { set; }
        Point3 ZeroAngleVector { get; set; }
        bool CorrectHitVectors { set; }
        bool IsCWDirection { get; }
        int NumOutliersRemoved { get; }
        void PreserveINOUT();
        void SetOutlierRemoval(bool i_bRemoveOutliers, double i_dStdDevMultiple);
    }
}
