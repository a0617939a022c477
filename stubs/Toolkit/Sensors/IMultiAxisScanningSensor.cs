// Stand-in for the toolkit's sensor's nominal geometry for multi-axis scanning.
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Sensors
{
    public interface IMultiAxisScanningSensor : ISensor
    {
        Point3 NominalPrimarySensorDirection { get; }
        double NominalProbeRadius { get; }
        Point3 NominalSecondarySensorDirection { get; }
        Point3 NominalPrimaryOffset { get; }
        Point3 NominalWristOffset { get; }
        Point3 NominalPreWristOffset { get; }
    }
}
