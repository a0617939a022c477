// Stand-in for the toolkit's calibration manager interface.
namespace CytaVik.Toolkit.Calibration
{
    public interface ICalibrationManager
    {
        bool WristIsCalibrated();
        void DisableWristMap();
        void EnableWristMap();
    }
}
