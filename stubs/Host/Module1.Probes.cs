// Stand-in for the host's probe functions: parameter slots, probe properties, tip data, qualification tools.

static internal unsafe partial class Module1
{
    /// <summary>Reads parameter slot i_Index of the loaded probe.</summary>
    internal static double GetParameter(CPCDload_probes* i_pLoadProbe, int i_Index)
    {
        return i_pLoadProbe->m_Parameters[i_Index];
    }

    /// <summary>Writes parameter slot i_Index of the loaded probe.</summary>
    internal static void SetParameter(CPCDload_probes* i_pLoadProbe, int i_Index, double i_Value)
    {
        i_pLoadProbe->m_Parameters[i_Index] = i_Value;
    }

    /// <summary>The probe's properties, or null.</summary>
    internal static CPCDprobe_props* GetProbeProps(CPCDload_probes* i_pLoadProbe)
    {
        return i_pLoadProbe->m_pProps;
    }

    /// <summary>The subtype of component i_Index.</summary>
    internal static int GetSubType(CPCDprobe_props* i_pProps, int i_Index)
    {
        return i_pProps->m_SubTypes[i_Index];
    }

    /// <summary>The property bits.</summary>
    internal static int GetProperties(CPCDprobe_props* i_pProps)
    {
        return i_pProps->m_Properties;
    }

    /// <summary>The sub-probe, or null.</summary>
    internal static CPCDsub_probe* GetSubProbe(CPCDload_probes* i_pLoadProbe)
    {
        return i_pLoadProbe->m_pSubProbe;
    }

    /// <summary>The analog probe under a sub-probe, or null.</summary>
    internal static CPCDanalog_probe* GetAnalogProbe(CPCDsub_probe* i_pSubProbe)
    {
        return i_pSubProbe->m_pAnalogProbe;
    }

    internal static void SaveProbeFile(CPCDload_probes* i_pLoadProbe)
    {
        i_pLoadProbe->m_SaveCount++;
    }

    internal static CPoint3* GetCenter(CPCDtool_data* i_pToolData, CPCDpart_program* i_pPartProgram)
    {
        return &i_pToolData->m_Center;
    }

    internal static CPoint3* GetShankVector(CPCDtool_data* i_pToolData, CPCDpart_program* i_pPartProgram)
    {
        return &i_pToolData->m_ShankVector;
    }

    internal static double GetDiameter(CPCDtool_data* i_pToolData, CPCDpart_program* i_pPartProgram)
    {
        return i_pToolData->m_Diameter;
    }

    internal static void SetDiameter(CPCDtool_data* i_pToolData, CPCDpart_program* i_pPartProgram, double i_Diameter)
    {
        i_pToolData->m_Diameter = i_Diameter;
    }

    internal static char* GetTipId(CPCDtip_data* i_pTip, uint i_Flags)
    {
        return i_pTip->m_Id;
    }

    internal static CPoint3* GetTipOffset(CPCDtip_data* i_pTip)
    {
        return &i_pTip->m_TipOffset;
    }

    internal static CPoint3* GetTipOrientation(CPCDtip_data* i_pTip, int i_Flags)
    {
        return &i_pTip->m_TipOrientation;
    }

    internal static CPoint3* GetMeasTipOffset(CPCDtip_data* i_pTip, uint i_Flags1, uint i_Flags2)
    {
        return &i_pTip->m_MeasTipOffset;
    }

    internal static CPoint3* GetWristOffset(CPCDtip_data* i_pTip)
    {
        return &i_pTip->m_WristOffset;
    }

    internal static CPoint3* GetWristOrientation(CPCDtip_data* i_pTip)
    {
        return &i_pTip->m_WristOrientation;
    }

    internal static double GetAngleA(CPCDtip_data* i_pTip)
    {
        return i_pTip->m_AngleA;
    }

    internal static void SetAngleA(CPCDtip_data* i_pTip, double i_Angle)
    {
        i_pTip->m_AngleA = i_Angle;
    }

    internal static double GetAngleB(CPCDtip_data* i_pTip)
    {
        return i_pTip->m_AngleB;
    }

    internal static void SetAngleB(CPCDtip_data* i_pTip, double i_Angle)
    {
        i_pTip->m_AngleB = i_Angle;
    }

    internal static double GetAngleC(CPCDtip_data* i_pTip)
    {
        return i_pTip->m_AngleC;
    }

    internal static void SetAngleC(CPCDtip_data* i_pTip, double i_Angle)
    {
        i_pTip->m_AngleC = i_Angle;
    }

    internal static double GetTipDiameter(CPCDtip_data* i_pTip)
    {
        return i_pTip->m_Diameter;
    }

    internal static double GetMeasDiameter(CPCDtip_data* i_pTip, uint i_Flags1, uint i_Flags2)
    {
        return i_pTip->m_MeasDiameter;
    }

    internal static void SetMeasDiameter(CPCDtip_data* i_pTip, double i_Diameter)
    {
        i_pTip->m_MeasDiameter = i_Diameter;
    }

    /// <summary>i_Which: 0 the OD filter, 1 the ID filter.</summary>
    internal static bool HasRingGageFilter(CPCDtip_data* i_pTip, int i_Which)
    {
        return i_pTip->m_HasRingGageFilter[i_Which] != 0;
    }

    internal static double GetRingGageDiameter(CPCDtip_data* i_pTip, int i_Which)
    {
        return i_pTip->m_RingGageDiameter[i_Which];
    }

    internal static uint GetTipTypeHigh(CPCDtip_data* i_pTip)
    {
        return (uint)(i_pTip->m_TipType >> 32);
    }

    internal static uint GetTipTypeLow(CPCDtip_data* i_pTip, int i_Flags)
    {
        return (uint)i_pTip->m_TipType;
    }
}
