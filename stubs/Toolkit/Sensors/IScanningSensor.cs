// Stand-in for the toolkit's scanning (analog) sensor.
namespace CytaVik.Toolkit.Sensors
{
    public interface IScanningSensor : ISensor
    {
    }
}
