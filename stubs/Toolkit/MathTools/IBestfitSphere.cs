// Stand-in for the toolkit's best-fit sphere interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IBestfitSphere : IBestfit
    {
        Point3 MeasCenter { get; }
        Point3 TheoCenter { get; set; }
        double TheoDiameter { set; }
        bool Inner { set; }
        bool Clockwise { get; set; }
        double StartAngle { set; }
        double StartAngle2 { set; }
        double EndAngle { set; }
        double EndAngle2 { set; }
        Point3 PoleVector { get; set; }
        Point3 ZeroAngleVector { get; set; }
        void PreserveINOUT();
    }
}
