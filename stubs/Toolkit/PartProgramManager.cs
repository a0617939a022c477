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
        CytaVik.Toolkit.MathTools.IPCDMISMathToolsManager MathToolsManager { get; }
        CytaVik.Toolkit.Cad.BaseCADManager CADManager { get; }
        CytaVik.Toolkit.Graphics.BaseGraphicsManager GraphicsManager { get; }
        CytaVik.Toolkit.Fixturing.BaseFixtureManager FixtureManager { get; }
        /// <summary>Makes a command viewer helper on the part program (one per use).</summary>
        Func<CytaVik.PCDMIS.IPCDMISCommandViewerHelper> NewCommandViewerHelper { get; }
        /// <summary>Makes a summary viewer helper on the part program (one per use).</summary>
        Func<CytaVik.PCDMIS.IPCDMISSummaryViewerHelper> NewSummaryViewerHelper { get; }
        CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { get; }
    }

    public class PartProgramManager : IPartProgramManager, IDisposable
    {
        public BaseResourceManager ResourceManager { get; set; }
        public BaseControlManager ControlManager { get; set; }
        public ICalibrationManager CalibrationManager { get; set; }
        public ICommandManager CommandManager { get; set; }
        public CurrentSettings CurrentSettings { get; set; }
        public CytaVik.Toolkit.MathTools.IPCDMISMathToolsManager MathToolsManager { get; set; }
        public CytaVik.Toolkit.Cad.BaseCADManager CADManager { get; set; }
        public CytaVik.Toolkit.Graphics.BaseGraphicsManager GraphicsManager { get; set; }
        public CytaVik.Toolkit.Fixturing.BaseFixtureManager FixtureManager { get; set; }
        public Func<CytaVik.PCDMIS.IPCDMISCommandViewerHelper> NewCommandViewerHelper { get; set; }
        public Func<CytaVik.PCDMIS.IPCDMISSummaryViewerHelper> NewSummaryViewerHelper { get; set; }
        /// <summary>The helper that serves CurrentSettings; disposed with the managers.</summary>
        public IDisposable CurrentSettingsHelper { get; set; }
        public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { get; set; }

        public void Dispose()
        {
            ResourceManager?.Dispose();
            ControlManager?.Dispose();
            (MathToolsManager as IDisposable)?.Dispose();
            CADManager?.Dispose();
            GraphicsManager?.Dispose();
            FixtureManager?.Dispose();
            CurrentSettingsHelper?.Dispose();
            (CommandManager as IDisposable)?.Dispose();
            (ExecutionManager as IDisposable)?.Dispose();
        }
    }
}
