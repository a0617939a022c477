// Stand-in for the toolkit's calibration manager: it keeps the wrist state of one part program.
namespace CytaVik.Toolkit.Calibration
{
    public class CalibrationManager : ICalibrationManager
    {
        /// <summary>
        /// Set when a wrist calibration has been done for the part program.
        /// </summary>
        public bool WristCalibrated { get; set; }

        /// <summary>
        /// Whether measurements go through the wrist map; on until it is disabled.
        /// </summary>
        public bool WristMapEnabled { get; private set; } = true;

        public bool WristIsCalibrated()
        {
            return WristCalibrated;
        }

        public void DisableWristMap()
        {
            WristMapEnabled = false;
        }

        public void EnableWristMap()
        {
            WristMapEnabled = true;
        }
    }
}
