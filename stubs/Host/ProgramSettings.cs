// Stand-in for the host's settings of a part program (its settings dialogs, probe and rotary table, data paths, help, status bar and debug output), kept per part program address.
using System.Collections.Generic;

internal sealed unsafe class ProgramSettings
{
    private static readonly Dictionary<long, ProgramSettings> s_Settings = new Dictionary<long, ProgramSettings>();

    internal int Workplane;
    internal double ActiveClearancePlane;
    internal double ClearancePlane;
    internal bool PolarVectorComp;
    internal bool ProbeComp;
    internal bool IgnoreMotionErrors;
    internal double TriggerTolerance;
    internal bool UseTriggerPlane;
    internal bool AutoBeep;
    internal bool AutoTrigger;
    internal bool FlyMode;
    internal double FlyRadius;
    internal double Prehit;
    internal double Retract;
    internal double Check;
    internal double ManualRetract;
    internal bool AbsoluteSpeeds;
    internal double TouchSpeed;
    internal double MoveSpeed;
    internal double ScanSpeed;
    internal int DisplayPrecision;
    internal string Tip;
    internal string ActiveProbeComponent;
    internal string ParameterSet;
    internal int RotaryTableAxis;
    internal bool RotaryTableClockwise;
    internal bool Online;
    internal string Name;
    internal LanguageType Language;
    internal int MainFrameWindow;
    internal string UserHiddenDataPath;
    internal string UserVisibleDataPath;
    internal string SystemHiddenDataPath;
    internal string SystemVisibleDataPath;
    internal string SystemReportingPath;
    internal string BladeScanDirectory;
    internal string ProductRegistryKey;
    internal string MachineDriverVersion;
    internal string BaseHelpFileDirectory;
    /// <summary>What the status bar shows.</summary>
    internal string StatusMessage;
    /// <summary>The debug output written, in order.</summary>
    internal readonly List<string> DebugMessages = new List<string>();
    /// <summary>The names of the trace fields set in the part program.</summary>
    internal readonly List<string> TraceFields = new List<string>();
    internal string PointIDPrefix;
    internal bool DMISPolarConvention;

    /// <summary>The settings of the part program; a new part program has all zero, empty or null.</summary>
    internal static ProgramSettings Of(CPCDpart_program* i_pPartProgram)
    {
        lock (s_Settings)
        {
            ProgramSettings settings;
            if (!s_Settings.TryGetValue((long)i_pPartProgram, out settings))
            {
                settings = new ProgramSettings();
                s_Settings[(long)i_pPartProgram] = settings;
            }
            return settings;
        }
    }

    internal static void Remove(CPCDpart_program* i_pPartProgram)
    {
        lock (s_Settings)
        {
            s_Settings.Remove((long)i_pPartProgram);
        }
    }
}
