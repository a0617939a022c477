// Stand-in for the toolkit's tip of a sensor.
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Sensors
{
    public interface ISensorTip
    {
        string ID { get; set; }
        Point3 TipOffset { get; }
        Point3 TipOrientation { get; }
        Point3 MeasTipOffset { get; }
        long TipType { get; }
    }
}
