// Stand-in for the toolkit's component of a sensor.
namespace CytaVik.Toolkit.Sensors
{
    public interface ISensorComponent
    {
    }
}
