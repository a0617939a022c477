// Stand-in for the toolkit's best-fit cone interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IBestfitCone : IBestfit
    {
        Point3 MeasVertex { get; set; }
        Point3 TheoVertex { get; set; }
        Point3 MeasAxisVector { get; set; }
        Point3 TheoAxisVector { get; set; }
        double MeasDiameter { set; }
        double TheoDiameter { set; }
        double MeasAngle { set; }
        double TheoAngle { set; }
        double MeasStartHeight { set; }
        double TheoStartHeight { set; }
        double MeasEndHeight { set; }
        double TheoEndHeight { set; }
        Point3 ZeroAngleVector { set; }
        void PreserveINOUT();
    }
}
