// Stand-in for the toolkit's contact point of a probe calibration.
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Features
{
    public interface IContactCalibrationPoint
    {
        double AngleA { set; }
        double AngleB { set; }
        Point3 AnalogDeviations { set; }
        double RotaryTableAngle { set; }
        double ProbeRadius { set; }
        Point3 TheoBallCenter { set; }
        Point3 MeasBallCenter { set; }
    }
}
