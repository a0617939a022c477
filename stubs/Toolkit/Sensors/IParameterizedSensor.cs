// Stand-in for the toolkit's sensor with calibrated parameters.
namespace CytaVik.Toolkit.Sensors
{
    public interface IParameterizedSensor : ISensor
    {
        bool Readonly { get; }
        bool IsCalibrated();
    }
}
