using System;

// The callbacks that InitializeAliases registers for the current settings.
internal partial class CurrentSettingsHelper
{
    object GetSettingsWorkplane()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsActiveClearplane()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsClearplane()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsPolarVectorComp()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsProbeComp()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsIgnoreMotionErrors()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsTriggerTol()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsUseTriggerPlane()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsAutoBeep()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsAutoTrigger()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsFlyMode()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsFlyRadius()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsPrehit()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    void SetSettingsPrehit(object i_Value)
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsRetract()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    void SetSettingsRetract(object i_Value)
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsCheck()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    void SetSettingsCheck(object i_Value)
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsManualRetract()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingUsesAbsoluteSpeeds()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    void SetSettingsUsesAbsoluteSpeeds(object i_Value)
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsTouchSpeed()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsMoveSpeed()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsScanSpeed()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsDisplayPrecision()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsTip()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetActiveProbeComponent()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetParameterSet()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    void SetParameterSet(object i_Value)
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsRotaryTableAxis()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsRotaryTableClockwise()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSettingsOnlineFlag()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetPartProgramName()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSpecificCulture()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetManualMode()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetMainFrame_hWnd()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetUserHiddenDataPath()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetUserVisibleDataPath()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSystemHiddenDataPath()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSystemVisibleDataPath()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetSystemReportingPath()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetBladeScanDirectory()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    void SetBladeScanDirectory(object i_Value)
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetProductRegistryKey()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetMachineDriverVersion()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetBaseHelpFileDirectory()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    void SetStatusMessage(object i_Value)
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetKeysFromTraceField()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    void SetDebugMessage(object i_Value)
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object GetPointIDPrefix()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }

    object UseDMISPolarConvension()
    {
        throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
    }
}
