// Stand-in for the toolkit's tip parameters of a probe head: wrist offset, orientation and angles.
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Sensors
{
    public interface ITPSTipParams
    {
        Point3 WristOffset { get; }
        Point3 WristOrientation { get; }
        double AngleA { get; set; }
        double AngleB { get; set; }
        double AngleC { get; set; }
    }
}
