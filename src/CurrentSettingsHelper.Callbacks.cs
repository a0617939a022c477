// The callbacks that InitializeAliases registers for the current settings: each reads or writes the
// part program's setting in the host. A setter's value must be a boxed value of the setting's type.
internal partial class CurrentSettingsHelper
{
    /// <summary>The host's settings of the part program.</summary>
    unsafe ProgramSettings Settings
    {
        // Each access calls ProgramSettings.Of on the stored part-program pointer, so every getter
        // and setter below looks the settings up again at call time.
        get { return ProgramSettings.Of(m_pPartProgram); }
    }

    object GetSettingsWorkplane()
    {
        // Each getter returns its value typed as object, so a value-type setting comes back boxed
        // and the caller must unbox it to that exact type.
        return Settings.Workplane;
    }

    object GetSettingsActiveClearplane()
    {
        return Settings.ActiveClearancePlane;
    }

    object GetSettingsClearplane()
    {
        return Settings.ClearancePlane;
    }

    object GetSettingsPolarVectorComp()
    {
        return Settings.PolarVectorComp;
    }

    object GetSettingsProbeComp()
    {
        return Settings.ProbeComp;
    }

    object GetSettingsIgnoreMotionErrors()
    {
        return Settings.IgnoreMotionErrors;
    }

    object GetSettingsTriggerTol()
    {
        return Settings.TriggerTolerance;
    }

    object GetSettingsUseTriggerPlane()
    {
        return Settings.UseTriggerPlane;
    }

    object GetSettingsAutoBeep()
    {
        return Settings.AutoBeep;
    }

    object GetSettingsAutoTrigger()
    {
        return Settings.AutoTrigger;
    }

    object GetSettingsFlyMode()
    {
        return Settings.FlyMode;
    }

    object GetSettingsFlyRadius()
    {
        return Settings.FlyRadius;
    }

    object GetSettingsPrehit()
    {
        return Settings.Prehit;
    }

    /// <summary>
    /// Prehit, Retract, Check, AbsoluteSpeeds, ParameterSet, BladeScanDirectory, StatusMessage and
    /// the debug message are the only settings in this file that take a setter callback.
    /// </summary>
    void SetSettingsPrehit(object i_Value)
    {
        // Unboxing needs a boxed double exactly. A boxed int 5 throws InvalidCastException instead
        // of becoming 5.0, and null throws NullReferenceException.
        Settings.Prehit = (double)i_Value;
    }

    object GetSettingsRetract()
    {
        return Settings.Retract;
    }

    void SetSettingsRetract(object i_Value)
    {
        Settings.Retract = (double)i_Value;
    }

    object GetSettingsCheck()
    {
        return Settings.Check;
    }

    void SetSettingsCheck(object i_Value)
    {
        // Check follows the same unboxing rule as Prehit and Retract, so a float or int value
        // throws before anything is written.
        Settings.Check = (double)i_Value;
    }

    object GetSettingsManualRetract()
    {
        return Settings.ManualRetract;
    }

    object GetSettingUsesAbsoluteSpeeds()
    {
        return Settings.AbsoluteSpeeds;
    }

    void SetSettingsUsesAbsoluteSpeeds(object i_Value)
    {
        // A boxed bool is required here. A null value, or a boxed int 1, throws before the setting
        // changes.
        Settings.AbsoluteSpeeds = (bool)i_Value;
    }

    object GetSettingsTouchSpeed()
    {
        return Settings.TouchSpeed;
    }

    object GetSettingsMoveSpeed()
    {
        return Settings.MoveSpeed;
    }

    object GetSettingsScanSpeed()
    {
        return Settings.ScanSpeed;
    }

    object GetSettingsDisplayPrecision()
    {
        return Settings.DisplayPrecision;
    }

    object GetSettingsTip()
    {
        return Settings.Tip;
    }

    object GetActiveProbeComponent()
    {
        return Settings.ActiveProbeComponent;
    }

    object GetParameterSet()
    {
        return Settings.ParameterSet;
    }

    void SetParameterSet(object i_Value)
    {
        // A null value passes the string cast and is written as null. A value that is not a string
        // throws InvalidCastException.
        Settings.ParameterSet = (string)i_Value;
    }

    object GetSettingsRotaryTableAxis()
    {
        return Settings.RotaryTableAxis;
    }

    object GetSettingsRotaryTableClockwise()
    {
        return Settings.RotaryTableClockwise;
    }

    object GetSettingsOnlineFlag()
    {
        return Settings.Online;
    }

    object GetPartProgramName()
    {
        return Settings.Name;
    }

    object GetSpecificCulture()
    {
        // The culture name is derived from the settings' Language through Module1.GetCultureName,
        // the same call the example program makes with clrGERMAN.
        return Module1.GetCultureName(Settings.Language);
    }

    unsafe object GetManualMode()
    {
        // This value comes from the machine record reached through the part-program pointer, not
        // from Settings. Any nonzero m_ManualMode, such as 2, is returned as a boxed true.
        return Module1.GetMachine(m_pPartProgram)->m_ManualMode != 0;
    }

    object GetMainFrame_hWnd()
    {
        return Settings.MainFrameWindow;
    }

    object GetUserHiddenDataPath()
    {
        return Settings.UserHiddenDataPath;
    }

    object GetUserVisibleDataPath()
    {
        return Settings.UserVisibleDataPath;
    }

    object GetSystemHiddenDataPath()
    {
        return Settings.SystemHiddenDataPath;
    }

    object GetSystemVisibleDataPath()
    {
        return Settings.SystemVisibleDataPath;
    }

    object GetSystemReportingPath()
    {
        return Settings.SystemReportingPath;
    }

    object GetBladeScanDirectory()
    {
        return Settings.BladeScanDirectory;
    }

    void SetBladeScanDirectory(object i_Value)
    {
        // Only a string or null is accepted, as with SetParameterSet.
        Settings.BladeScanDirectory = (string)i_Value;
    }

    object GetProductRegistryKey()
    {
        return Settings.ProductRegistryKey;
    }

    object GetMachineDriverVersion()
    {
        return Settings.MachineDriverVersion;
    }

    object GetBaseHelpFileDirectory()
    {
        return Settings.BaseHelpFileDirectory;
    }

    void SetStatusMessage(object i_Value)
    {
        // StatusMessage is write-only here, since this file defines no getter to read it back.
        Settings.StatusMessage = (string)i_Value;
    }

    object GetKeysFromTraceField()
    {
        // ToArray returns a new array, so entries added to TraceFields after this call do not show
        // up in the returned array.
        return Settings.TraceFields.ToArray();
    }

    void SetDebugMessage(object i_Value)
    {
        // Each call adds one entry to DebugMessages instead of replacing an earlier message.
        Settings.DebugMessages.Add((string)i_Value);
    }

    object GetPointIDPrefix()
    {
        return Settings.PointIDPrefix;
    }

    object UseDMISPolarConvension()
    {
        // The alias name is kept as written because InitializeAliases registers the callback under
        // it.
        return Settings.DMISPolarConvention;
    }
}
