using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit;
using CytaVik.Toolkit.PartProgram;

/// <summary>
/// The start: the host hands in its native part program and gets back the part-program manager
/// that holds this back end's managers for it.
/// </summary>
public static unsafe class PCDMISBackEnd
{
    public static IPartProgramManager Start(CPCDpart_program* i_pPartProgram, string i_sPath, string i_LanguageCulture)
    {
        PartProgramManager partProgramManager = new PartProgramManager();
        partProgramManager.ResourceManager = new PCDMISResourceManager();
        partProgramManager.ControlManager = new PCDMISControlManager(i_pPartProgram);
        partProgramManager.CalibrationManager = new CytaVik.Toolkit.Calibration.CalibrationManager();
        PCDMISMathToolsManager mathToolsManager = new PCDMISMathToolsManager(i_pPartProgram);
        mathToolsManager.Initialize(i_sPath, i_LanguageCulture, partProgramManager);
        partProgramManager.MathToolsManager = mathToolsManager;
        partProgramManager.CommandManager = new PCDMISCommandManager(i_pPartProgram);
        partProgramManager.ExecutionManager = new PCDMISExecutionManager(i_pPartProgram);
        PCDMISCADManager cadManager = new PCDMISCADManager(i_pPartProgram);
        Module1.hToolkitFactory = ((ToolkitFactory)ToolkitFactory.GetInstance()).AddObject(cadManager);
        partProgramManager.CADManager = cadManager;
        partProgramManager.GraphicsManager = new PCDMISGraphicsManager(i_pPartProgram) { PartProgramManager = partProgramManager };
        partProgramManager.FixtureManager = new PCDMISFixtureManager(i_pPartProgram);
        partProgramManager.FixtureManager.Initialize(i_sPath, i_LanguageCulture, partProgramManager);
        partProgramManager.NewCommandViewerHelper = () => new CommandViewerHelper(i_pPartProgram);
        partProgramManager.NewSummaryViewerHelper = () => new SummaryViewerHelper(i_pPartProgram);
        partProgramManager.CurrentSettings = new CurrentSettings();
        Module1.s_PartProgramManagers[(long)i_pPartProgram] = partProgramManager;
        partProgramManager.CurrentSettingsHelper = new CurrentSettingsHelper(i_pPartProgram);
        return partProgramManager;
    }

    public static void Stop(CPCDpart_program* i_pPartProgram)
    {
        PartProgramManager partProgramManager = (PartProgramManager)Module1.GetIPartProgramManager(i_pPartProgram);
        Module1.s_PartProgramManagers.Remove((long)i_pPartProgram);
        if (partProgramManager != null && ToolkitFactory.GetInstance().GetObject(Module1.hToolkitFactory) == partProgramManager.CADManager)
        {
            // The CAD callbacks go on with the CAD manager of a part program that is still started.
            IPartProgramManager other = Module1.s_PartProgramManagers.Values.FirstOrDefault();
            Module1.hToolkitFactory = other != null ? ((ToolkitFactory)ToolkitFactory.GetInstance()).AddObject(other.CADManager) : 0;
        }
        partProgramManager?.Dispose();
    }
}

static internal partial class Module1
{
    internal static readonly Dictionary<long, IPartProgramManager> s_PartProgramManagers = new Dictionary<long, IPartProgramManager>();

    internal static unsafe IPartProgramManager GetIPartProgramManager(CPCDpart_program* i_pPartProgram)
    {
        return GetIPartProgramManager((long)i_pPartProgram);
    }

    internal static IPartProgramManager GetIPartProgramManager(long i_PartProgram)
    {
        IPartProgramManager partProgramManager;
        s_PartProgramManagers.TryGetValue(i_PartProgram, out partProgramManager);
        return partProgramManager;
    }

    internal static IToolkitFactory GetIToolkitFactory()
    {
        return ToolkitFactory.GetInstance();
    }

    /// <summary>
    /// The toolkit factory's handle of the CAD manager; the CAD callbacks fetch the manager with
    /// it. 0 until the manager is registered.
    /// </summary>
    internal static long hToolkitFactory;

    /// <summary>
    /// Copies the 16 bytes of a managed Guid into the host's GUID record.
    /// </summary>
    internal static unsafe void SetGuid(PCDMISGuid* o_pGuid, System.Guid i_Guid)
    {
        *(System.Guid*)o_pGuid = i_Guid;
    }

    /// <summary>
    /// Reads a native CPoint3 (x, y and z as doubles at +0, +8 and +16) into a toolkit Point3.
    /// </summary>
    internal static unsafe CytaVik.Toolkit.MathTools.Point3 ToPoint3(CPoint3* i_pPoint)
    {
        double* xyz = (double*)i_pPoint;
        return new CytaVik.Toolkit.MathTools.Point3(xyz[0], xyz[1], xyz[2]);
    }
}
