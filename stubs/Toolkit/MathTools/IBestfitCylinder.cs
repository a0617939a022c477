// Stand-in for the toolkit's best-fit cylinder interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IBestfitCylinder : IBestfit
    {
        Point3 MeasAxisVector { get; set; }
        Point3 TheoAxisVector { get; set; }
        double MeasDiameter { set; }
        double TheoDiameter { set; }
        bool Clockwise { get; set; }
        double MeasLength { set; }
        double TheoLength { set; }
        Point3 MeasMidPoint { get; set; }
        Point3 TheoMidPoint { get; set; }
        Point3 MeasStartPoint { get; set; }
        Point3 TheoStartPoint { get; set; }
        Point3 MeasEndPoint { get; set; }
        Point3 TheoEndPoint { get; set; }
        Point3 ZeroAngleVector { set; }
        double StartAngle { get; set; }
        double EndAngle { get; set; }
        void PreserveINOUT();
    }
}
