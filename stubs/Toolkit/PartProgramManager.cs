// Stand-in for the toolkit's part-program manager: it holds the managers of one part program.
using System;
using CytaVik.Toolkit.Calibration;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Control;
using CytaVik.Toolkit.Resource;

namespace CytaVik.Toolkit.PartProgram
{
    public interface IPartProgramManager
    {
        BaseResourceManager ResourceManager { get; }
        BaseControlManager ControlManager { get; }
        ICalibrationManager CalibrationManager { get; }
        ICommandManager CommandManager { get; }
        CurrentSettings CurrentSettings { get; }
    }

    public class PartProgramManager : IPartProgramManager, IDisposable
    {
        public BaseResourceManager ResourceManager { get; set; }
        public BaseControlManager ControlManager { get; set; }
        public ICalibrationManager CalibrationManager { get; set; }
        public ICommandManager CommandManager { get; set; }
        public CurrentSettings CurrentSettings { get; set; }

        public void Dispose()
        {
            ResourceManager?.Dispose();
            ControlManager?.Dispose();
        }
    }
}
