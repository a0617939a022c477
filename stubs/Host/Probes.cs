// Stand-in for the host's native probe data: loaded probes, their properties, tips and qualification tools.

/// <summary>
/// The host's way of filling a loaded probe (the CPCDload_probes of a load-probe command) and of
/// making tip data.
/// </summary>
public static unsafe class HostProbes
{
    /// <summary>
    /// Gives the probe its subtype (component 0) and property bits, and an analog sub-probe when
    /// i_bAnalog is set.
    /// </summary>
    public static void SetProbeKind(CPCDcommand* i_pLoadProbe, int i_SubType, int i_Properties, bool i_bAnalog)
    {
        CPCDload_probes* probe = (CPCDload_probes*)i_pLoadProbe;
        probe->m_pProps = (CPCDprobe_props*)Module1.@new((ulong)sizeof(CPCDprobe_props));
        probe->m_pProps->m_SubTypes[0] = i_SubType;
        probe->m_pProps->m_Properties = i_Properties;
        probe->m_pSubProbe = (CPCDsub_probe*)Module1.@new((ulong)sizeof(CPCDsub_probe));
        probe->m_pSubProbe->m_pAnalogProbe = i_bAnalog ? (CPCDanalog_probe*)Module1.@new(1) : null;
    }

    public static double GetParameter(CPCDcommand* i_pLoadProbe, int i_Index)
    {
        return Module1.GetParameter((CPCDload_probes*)i_pLoadProbe, i_Index);
    }

    /// <summary>How many times the probe file was saved.</summary>
    public static int SaveCount(CPCDcommand* i_pLoadProbe)
    {
        return ((CPCDload_probes*)i_pLoadProbe)->m_SaveCount;
    }

    /// <summary>Tip data with the given ID and all else zero; Module1.free releases it.</summary>
    internal static CPCDtip_data* NewTip(string i_Id)
    {
        CPCDtip_data* tip = (CPCDtip_data*)Module1.@new((ulong)sizeof(CPCDtip_data));
        for (int i = 0; i < i_Id.Length && i < 31; i++)
        {
            tip->m_Id[i] = i_Id[i];
        }
        return tip;
    }
}

/// <summary>
/// A load-probe command of the host: the command part comes first, so the host's CPCDcommand* of
/// such a command is also its CPCDload_probes*.
/// </summary>
internal unsafe struct CPCDload_probes
{
    public CPCDcommand m_Command;
    /// <summary>The calibrated parameter slots of the probe (read by GetParameter, written by SetParameter).</summary>
    public fixed double m_Parameters[11];
    /// <summary>Subtype and property bits of the probe; null when the host has none.</summary>
    public CPCDprobe_props* m_pProps;
    /// <summary>The sub-probe; an analog probe has analog data under it. Null when none.</summary>
    public CPCDsub_probe* m_pSubProbe;
    /// <summary>How many times the host saved the probe file.</summary>
    public int m_SaveCount;
}

/// <summary>
/// Subtype per probe component (read by GetSubType) and the probe's property bits (read by GetProperties).
/// </summary>
internal unsafe struct CPCDprobe_props
{
    public fixed int m_SubTypes[4];
    public int m_Properties;
}

internal unsafe struct CPCDsub_probe
{
    public CPCDanalog_probe* m_pAnalogProbe;
}

internal struct CPCDanalog_probe
{
}

/// <summary>
/// One tip of a probe. Points are CPoint3 (x, y and z as doubles at +0, +8 and +16).
/// </summary>
internal unsafe struct CPCDtip_data
{
    public fixed char m_Id[32];
    public CPoint3 m_TipOffset;
    public CPoint3 m_TipOrientation;
    public CPoint3 m_MeasTipOffset;
    public CPoint3 m_WristOffset;
    public CPoint3 m_WristOrientation;
    public double m_AngleA;
    public double m_AngleB;
    public double m_AngleC;
    public double m_Diameter;
    public double m_MeasDiameter;
    /// <summary>Ring-gage filters: 0 the OD filter, 1 the ID filter (non-zero when present).</summary>
    public fixed int m_HasRingGageFilter[2];
    public fixed double m_RingGageDiameter[2];
    public ulong m_TipType;
}

/// <summary>
/// A qualification tool (a sphere): its center, shank vector and diameter.
/// </summary>
internal struct CPCDtool_data
{
    public CPoint3 m_Center;
    public CPoint3 m_ShankVector;
    public double m_Diameter;
}

/// <summary>
/// Property constants of the optical probe subtypes (bits of the subtype read by GetSubType).
/// </summary>
internal enum opt_prop_constants
{
    PROB_SUBTYPE_OPTFOCUS = 128,
}

/// <summary>
/// Property constants of probes (bits of the properties read by GetProperties).
/// </summary>
internal enum prob_prop_constants
{
    PROB_LASER_STYLI_BIT = 2,
}
