using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Sensors;

internal partial class ManagedProbeHelper
{
    /// <summary>
    /// Wraps the loaded probe as the sensor of its kind: optical, analog (scanning) or touch-trigger.
    /// </summary>
    public unsafe static ISensor CreateNewManagedSensor(CPCDload_probes* i_pLoadProbe, IAlignment i_Alignment, IList<ISensorTip> i_TipList)
    {
        List<ISensorTip> tipList = (i_TipList == null) ? null : new List<ISensorTip>(i_TipList);
        if (ManagedCalibrationHelper.SensorIsOptical(i_pLoadProbe))
        {
            return new ToolkitOpticalProbeWrapper(i_pLoadProbe, false, tipList, i_Alignment);
        }
        if (IsAnalogProbe(i_pLoadProbe) != 0)
        {
            return new PCDMISScanningSensorWrapper(i_pLoadProbe, tipList, i_Alignment);
        }
        return new ToolkitTTPProbeWrapper(i_pLoadProbe, false, tipList, i_Alignment);
    }

    /// <summary>
    /// The nominal multi-axis geometry of a probe from its first tip: the stylus (tip orientation)
    /// is the primary direction and the wrist orientation the secondary one, both unit; the radius
    /// is half the tip diameter; the primary offset runs from the wrist centre to the tip centre,
    /// the wrist offset is the tip data's own. The tip data holds nothing ahead of the wrist, so
    /// the pre-wrist offset is zero. Without a tip everything is zero.
    /// </summary>
    public static void NominalMultiAxisGeometry(IList<ISensorTip> i_TipList, out Point3 o_PrimaryDirection, out double o_ProbeRadius,
        out Point3 o_SecondaryDirection, out Point3 o_PrimaryOffset, out Point3 o_WristOffset, out Point3 o_PreWristOffset)
    {
        ISensorTip tip = (i_TipList != null && i_TipList.Count > 0) ? i_TipList[0] : null;
        ITPSTipParams wrist = tip as ITPSTipParams;
        Point3 tipOffset = (tip == null) ? new Point3() : tip.TipOffset;
        o_WristOffset = (wrist == null) ? new Point3() : wrist.WristOffset;
        o_PrimaryDirection = Unit((tip == null) ? new Point3() : tip.TipOrientation);
        o_SecondaryDirection = Unit((wrist == null) ? new Point3() : wrist.WristOrientation);
        o_ProbeRadius = (tip is IContactTip) ? ((IContactTip)tip).Diameter / 2.0 : 0.0;
        o_PrimaryOffset = new Point3(tipOffset.X - o_WristOffset.X, tipOffset.Y - o_WristOffset.Y, tipOffset.Z - o_WristOffset.Z);
        o_PreWristOffset = new Point3();
    }

    /// <summary>
    /// The vector scaled to length 1; a zero vector stays zero.
    /// </summary>
    private static Point3 Unit(Point3 i_Vector)
    {
        double length = Math.Sqrt(i_Vector.X * i_Vector.X + i_Vector.Y * i_Vector.Y + i_Vector.Z * i_Vector.Z);
        return (length > 0.0) ? new Point3(i_Vector.X / length, i_Vector.Y / length, i_Vector.Z / length) : new Point3();
    }
}
