// Stand-in for the toolkit's load-probe command: the probe file and its sensor.
namespace CytaVik.Toolkit.Sensors
{
    public interface IProbe
    {
        void SaveProbeFile();
        string FileName { get; set; }
        ISensor Sensor { get; set; }
        ISetActiveTipCommand SetActiveTipCommand { get; set; }
    }
}
