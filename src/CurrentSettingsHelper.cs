/*
 * Exposes a native part program's current settings to toolkit clients as named aliases. The
 * constructor stores the part-program pointer, gets the part program manager for it from Module1,
 * keeps that manager's CurrentSettings collection and command manager, and then registers the
 * aliases. Each alias pairs a metadata name with a getter delegate, a getter plus a setter, or,
 * for StatusMessage and DebugMessage, a setter alone. Reads and writes through the collection call
 * back into this instance, and some of those callbacks dereference the stored pointer.
 * PrepareForDeletion clears that pointer, and Dispose follows the standard dispose pattern.
 */
using System;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.PartProgram;
using CommandData = CytaVik.Toolkit.Command.CommandData;

internal partial class CurrentSettingsHelper : IDisposable
{
    /// <summary>
    /// Native part program this helper reads from. The constructor assigns it, GetPartProgramUnits
    /// dereferences it, and it is passed to Module1 calls. PrepareForDeletion sets it back to null,
    /// and nothing in the disposal path frees it.
    /// </summary>
    unsafe CPCDpart_program* m_pPartProgram = null;
    /// <summary>
    /// Command manager taken from the same part program manager as the settings collection, in the
    /// constructor.
    /// </summary>
    ICommandManager m_CmdMgr = null;
    /// <summary>
    /// Alias collection taken from the part program manager. InitializeAliases adds every entry to
    /// it, so it must be assigned before that call.
    /// </summary>
    CurrentSettings m_CurrentSettings = null;

    #region Callback Function Assignments
    void SetSettingsActiveClearplane(object i_Clearplane)
    {
    }

    void SetSettingsClearplane(object i_Clearplane)
    {
    }
    #region SAFE

    /// <summary>
    /// Maps the part program's unit flag to an enum: any nonzero bStandardUnits, for example 1,
    /// gives STANDARD, and 0 gives METRIC. The result is boxed as object to match the alias getter
    /// signature. This reads through the pointer, so it must not run after PrepareForDeletion has
    /// set the pointer to null.
    /// </summary>
    unsafe object GetPartProgramUnits()
    {
        return(m_pPartProgram->REC_1.bStandardUnits != 0 ? 
               MEASUREMENT_UNITS.STANDARD : MEASUREMENT_UNITS.METRIC);
    }

    /// <summary>
    /// Returns the static Module1.global_ToolkitForm, so every instance reads the same shared
    /// value, not a per-part-program value.
    /// </summary>
    object GetToolkitForm_hWnd()
    {
        return Module1.global_ToolkitForm;
    }

    /// <summary>
    /// Unboxes with an int cast, so the incoming object must be a boxed int. A boxed long or a
    /// string throws InvalidCastException, and null throws NullReferenceException. The write goes
    /// to a shared static, so it changes what every instance's getter returns.
    /// </summary>
    void SetToolkitForm_hWnd(object i_ToolkitForm_hWnd)
    {
        Module1.global_ToolkitForm = (int)i_ToolkitForm_hWnd;
    }

    /// <summary>
    /// Appends the file name directly to the base help directory with no separator, so that
    /// directory value must end with one. For example, a base of "Help\" gives
    /// "Help\toolkitmodules.CHM". If the base is null, the concatenation yields just the file name.
    /// </summary>
    object GetHelpToolkitModules()
    {
        return GetBaseHelpFileDirectory() + "toolkitmodules.CHM";
    }
    /// <summary>
    /// Builds the path by the same plain concatenation as GetHelpToolkitModules, but with the blade
    /// help file name.
    /// </summary>
    object GetHelpToolkitModulesBlade()
    {
        return this.GetBaseHelpFileDirectory() + "toolkitmodulesblade.CHM";
    }
    /// <summary>
    /// Resolves to the same file name as GetHelpToolkitModules, so both aliases return identical
    /// paths.
    /// </summary>
    object GetHelpToolkitModulesVWMP()
    {
        return this.GetBaseHelpFileDirectory() + "toolkitmodules.CHM";
    }
    /// <summary>
    /// Asks Module1 for the program version of the current part program and returns that int boxed
    /// as object.
    /// </summary>
    unsafe object GetPartProgramSchema()
    {
        object oSchema;
        int pProgramSchema = Module1.program_version(m_pPartProgram);
        oSchema = pProgramSchema;
        return oSchema;
    }
    #endregion

    #endregion

    /// <summary>
    /// The order of steps matters. The pointer is stored first because it is the argument that
    /// looks up the manager. CurrentSettings must be taken before InitializeAliases, which adds to
    /// it. If GetIPartProgramManager returns null, the read of CurrentSettings throws
    /// NullReferenceException.
    /// </summary>
    public unsafe CurrentSettingsHelper(CPCDpart_program* i_pPartProg)
    {
        IPartProgramManager PPMgr = null;
        m_pPartProgram = i_pPartProg;
        PPMgr = Module1.GetIPartProgramManager(m_pPartProgram);
        m_CurrentSettings = PPMgr.CurrentSettings;
        m_CmdMgr = PPMgr.CommandManager;
        InitializeAliases();
    }

    void ReleaseManagedResources()
    {
    }

    #region Disposal
    /// <summary>
    /// Registers each alias with metadata built by the toolkit factory from the alias name and two
    /// false flags. The variables del and del2 are reused, but each Add receives the delegate
    /// instance created just before it, so later reassignment does not change earlier entries. The
    /// method is public and adds unconditionally, so a second call repeats every Add on the same
    /// collection.
    /// </summary>
    public void InitializeAliases()
    {
        CommandData.AliasDelegateGet del = null;
        IToolkitFactory toolkitFactory = null;
        CommandData.AliasDelegateSet del2 = null;

        toolkitFactory = ToolkitFactory.GetInstance();
        // The getter-only entries created from here on give clients read access alone for those
        // names.
        del = new CommandData.AliasDelegateGet(GetSettingsWorkplane);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("Workplane", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsActiveClearplane);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("ActiveClearancePlane", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsClearplane);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("ClearancePlane", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsPolarVectorComp);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("PolarVectorCompensation", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsProbeComp);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("ProbeCompensation", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsIgnoreMotionErrors);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("IgnoreMotionError", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsTriggerTol);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("TriggerTolerance", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsUseTriggerPlane);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("TriggerPlane", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsAutoBeep);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("AutoBeeping", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsAutoTrigger);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("AutoTrigger", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsFlyMode);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("FlyMode", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsFlyRadius);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("FlyRadius", false, false));
        // PrehitDistance is the first entry with both a getter and a setter. The same two-delegate
        // form is used for RetractDistance, CheckDistance, AbsoluteSpeeds, ParameterSet,
        // ToolkitForm_hWnd and BladeScanDirectory.
        del = new CommandData.AliasDelegateGet(GetSettingsPrehit);
        del2 = new CommandData.AliasDelegateSet(SetSettingsPrehit);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del, del2), toolkitFactory.CreateIMetaData("PrehitDistance", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsRetract);
        del2 = new CommandData.AliasDelegateSet(SetSettingsRetract);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del, del2), toolkitFactory.CreateIMetaData("RetractDistance", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsCheck);
        del2 = new CommandData.AliasDelegateSet(SetSettingsCheck);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del, del2), toolkitFactory.CreateIMetaData("CheckDistance", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsManualRetract);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("ManualRetract", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingUsesAbsoluteSpeeds);
        del2 = new CommandData.AliasDelegateSet(SetSettingsUsesAbsoluteSpeeds);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del, del2), toolkitFactory.CreateIMetaData("AbsoluteSpeeds", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsTouchSpeed);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("TouchSpeed", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsMoveSpeed);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("MoveSpeed", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsScanSpeed);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("ScanSpeed", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsDisplayPrecision);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("DisplayPrecision", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsTip);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("Tip", false, false));
        del = new CommandData.AliasDelegateGet(GetActiveProbeComponent);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("ActiveProbeComponent", false, false));
        del = new CommandData.AliasDelegateGet(GetParameterSet);
        del2 = new CommandData.AliasDelegateSet(SetParameterSet);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del, del2), toolkitFactory.CreateIMetaData("ParameterSet", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsRotaryTableAxis);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("RotaryTableAxis", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsRotaryTableClockwise);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("RotaryTableClockwise", false, false));
        del = new CommandData.AliasDelegateGet(GetSettingsOnlineFlag);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("Online", false, false));
        del = new CommandData.AliasDelegateGet(GetPartProgramName);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("PartProgramName", false, false));
        // Binds the unit getter above. Reading PartProgramUnits therefore dereferences the stored
        // part-program pointer.
        del = new CommandData.AliasDelegateGet(GetPartProgramUnits);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("PartProgramUnits", false, false));
        del = new CommandData.AliasDelegateGet(GetSpecificCulture);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("SpecificCulture", false, false));
        del = new CommandData.AliasDelegateGet(GetManualMode);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("ManualMode", false, false));
        del = new CommandData.AliasDelegateGet(GetMainFrame_hWnd);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("MainFrame_hWnd", false, false));
        // Pairs the shared-static getter and setter, so writing this alias from any part program's
        // settings changes the value seen by all instances.
        del = new CommandData.AliasDelegateGet(GetToolkitForm_hWnd);
        del2 = new CommandData.AliasDelegateSet(SetToolkitForm_hWnd);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del, del2), toolkitFactory.CreateIMetaData("ToolkitForm_hWnd", false, false));
        del = new CommandData.AliasDelegateGet(GetUserHiddenDataPath);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("UserHiddenDataPath", false, false));
        del = new CommandData.AliasDelegateGet(GetUserVisibleDataPath);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("UserVisibleDataPath", false, false));
        del = new CommandData.AliasDelegateGet(GetSystemHiddenDataPath);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("SystemHiddenDataPath", false, false));
        del = new CommandData.AliasDelegateGet(GetSystemVisibleDataPath);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("SystemVisibleDataPath", false, false));
        del = new CommandData.AliasDelegateGet(GetSystemReportingPath);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("SystemReportingPath", false, false));
        del = new CommandData.AliasDelegateGet(GetBladeScanDirectory);
        del2 = new CommandData.AliasDelegateSet(SetBladeScanDirectory);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del, del2), toolkitFactory.CreateIMetaData("BladeScanDirectory", false, false));
        del = new CommandData.AliasDelegateGet(GetProductRegistryKey);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("ProductRegistryKey", false, false));
        del = new CommandData.AliasDelegateGet(GetMachineDriverVersion);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("MachineDriverVersion", false, false));
        del = new CommandData.AliasDelegateGet(GetBaseHelpFileDirectory);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("BaseHelpFileDirectory", false, false));
        del = new CommandData.AliasDelegateGet(GetHelpToolkitModules);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("HelpToolkitModules", false, false));
        del = new CommandData.AliasDelegateGet(GetHelpToolkitModulesBlade);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("HelpToolkitModulesBlade", false, false));
        del = new CommandData.AliasDelegateGet(GetHelpToolkitModulesVWMP);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("HelpToolkitModulesVWMP", false, false));
        // A setter-only entry: del2 is reassigned here and passed alone to the single-delegate
        // constructor, while del still holds the previous getter and is not included.
        del2 = new CommandData.AliasDelegateSet(SetStatusMessage);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del2), toolkitFactory.CreateIMetaData("StatusMessage", false, false));
        del = new CommandData.AliasDelegateGet(GetKeysFromTraceField);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("CurrentTraceFieldKeys", false, false));
        // DebugMessage is registered setter-only, in the same way as StatusMessage.
        del2 = new CommandData.AliasDelegateSet(SetDebugMessage);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del2), toolkitFactory.CreateIMetaData("DebugMessage", false, false));
        del = new CommandData.AliasDelegateGet(GetPointIDPrefix);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("PointIDPrefix", false, false));
        // Exposes the value from GetPartProgramSchema, so reading this alias calls into Module1
        // with the stored pointer.
        del = new CommandData.AliasDelegateGet(GetPartProgramSchema);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("PartProgramSchema", false, false));
        del = new CommandData.AliasDelegateGet(UseDMISPolarConvension);
        m_CurrentSettings.Add(new CommandData.DictionaryAliasDelegate(del), toolkitFactory.CreateIMetaData("UseDMISPolarConvension", false, false));        
    }

    /// <summary>
    /// Clears only the pointer. The aliases stay registered, so any later read of an alias whose
    /// getter dereferences m_pPartProgram, such as PartProgramUnits, would touch a null pointer.
    /// Callers must stop reading such aliases after this call.
    /// </summary>
    public unsafe void PrepareForDeletion()
    {
        m_pPartProgram = null;
    }

    #region IDisposable Members

    /// <summary>
    /// With i_Disposing true, it runs the managed release step. With false, it does nothing.
    /// </summary>
    protected virtual void Dispose(bool i_Disposing)
    {
        if (i_Disposing)
        {
            ReleaseManagedResources();
        }
    }

    /// <summary>
    /// Runs the managed-release path, then tells the garbage collector not to call a finalizer for
    /// this object, since cleanup has already happened.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
    #endregion
}
