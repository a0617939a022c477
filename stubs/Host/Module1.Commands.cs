// Stand-in for the host program's functions of commands and dimensions (type, data by key, flags, links, results, hidden flag, toggle strings).
using System.Collections.Generic;
static internal unsafe partial class Module1
{
    // ---- CPCDbasic_dimension ----

    /// <summary>Links the dimension's nominal feature.</summary>
    internal static void setNominalFeature(CPCDbasic_dimension* i_pDimension, CPCDcommand* i_pFeature)
    {
        HostCommand.Of(i_pDimension).NominalFeature = (long)i_pFeature;
    }

    /// <summary>Links the dimension's first measured feature.</summary>
    internal static void setFeat1Measured(CPCDbasic_dimension* i_pDimension, CPCDcommand* i_pFeature)
    {
        HostCommand.Of(i_pDimension).MeasuredFeatures[0] = (long)i_pFeature;
    }

    /// <summary>Links the dimension's second measured feature.</summary>
    internal static void setFeat2Measured(CPCDbasic_dimension* i_pDimension, CPCDcommand* i_pFeature)
    {
        HostCommand.Of(i_pDimension).MeasuredFeatures[1] = (long)i_pFeature;
    }

    /// <summary>Links the dimension's third measured feature.</summary>
    internal static void setFeat3Measured(CPCDbasic_dimension* i_pDimension, CPCDcommand* i_pFeature)
    {
        HostCommand.Of(i_pDimension).MeasuredFeatures[2] = (long)i_pFeature;
    }

    // ---- CPCDcommand ----

    /// <summary>Marks the command hidden or visible.</summary>
    internal static void set_HiddenCommand(CPCDcommand* i_pCommand, bool i_bHidden)
    {
        HostCommand.Of(i_pCommand).Hidden = i_bHidden;
    }

    /// <summary>The command's type; a plain command when the host has none.</summary>
    internal static HostCommandType GetCommandType(CPCDcommand* i_pCommand)
    {
        HostCommand command = HostCommand.Find(i_pCommand);
        return command != null ? command.Type : HostCommandType.Command;
    }

    /// <summary>The value of the command's field (a point as three doubles); null when it was never set.</summary>
    internal static object GetCommandField(CPCDcommand* i_pCommand, string i_Key)
    {
        HostCommand command = HostCommand.Find(i_pCommand);
        object value = null;
        if (command != null && command.Data.TryGetValue(i_Key, out value))
        {
            return value;
        }
        // A field never set holds its native default: false, 0.0 or the origin by the key's kind.
        if (i_Key.EndsWith("Flag") || i_Key.StartsWith("Is") || i_Key == "Inner" || i_Key == "Clockwise")
        {
            return false;
        }
        if (i_Key.EndsWith("Center") || i_Key.EndsWith("Vector") || i_Key.EndsWith("Point") || i_Key.EndsWith("Position"))
        {
            return new double[3];
        }
        return s_DoubleKeys.Contains(i_Key) || i_Key.EndsWith("Diameter") || i_Key.EndsWith("Length") || i_Key.Contains("Angle") ? 0.0 : null;
    }

    /// <summary>The result keys of a dimension that the native command holds as doubles.</summary>
    private static readonly HashSet<string> s_DoubleKeys = new HashSet<string> { "Bonus", "Max", "Mean", "Measured", "Min", "MinusTolerance", "Nominal", "PlusTolerance", "StandardDeviation" };

    internal static void SetCommandField(CPCDcommand* i_pCommand, string i_Key, object i_Value)
    {
        HostCommand.Of(i_pCommand).Data[i_Key] = i_Value;
    }

    /// <summary>Features measure: they move the machine.</summary>
    internal static bool generates_motion(CPCDcommand* i_pCommand)
    {
        HostCommandType type = GetCommandType(i_pCommand);
        return type >= HostCommandType.Feature && type <= HostCommandType.PointCloud;
    }

    internal static bool changes_probe_tip(CPCDcommand* i_pCommand)
    {
        HostCommandType type = GetCommandType(i_pCommand);
        return type == HostCommandType.SetActiveTip || type == HostCommandType.LoadProbe;
    }

    /// <summary>The probe and tip commands stay marked: the machine must know its probe.</summary>
    internal static bool can_be_unmarked(CPCDcommand* i_pCommand)
    {
        return !changes_probe_tip(i_pCommand);
    }

    /// <summary>Only commands that neither move nor change the probe run on every arm.</summary>
    internal static bool can_execute_on_multiple_arms(CPCDcommand* i_pCommand)
    {
        return !generates_motion(i_pCommand) && !changes_probe_tip(i_pCommand);
    }

    /// <summary>A dimension is ready once its first measured feature is linked; other commands always are.</summary>
    internal static bool is_ready(CPCDcommand* i_pCommand)
    {
        HostCommandType type = GetCommandType(i_pCommand);
        return (type != HostCommandType.Dimension && type != HostCommandType.FcfDimension) || getFeatMeasured((CPCDbasic_dimension*)i_pCommand, 0) != null;
    }

    /// <summary>The dimension's first (0), second or third measured feature; null when none is linked.</summary>
    internal static CPCDcommand* getFeatMeasured(CPCDbasic_dimension* i_pDimension, int i_Index)
    {
        HostCommand command = HostCommand.Find(i_pDimension);
        return command != null ? (CPCDcommand*)command.MeasuredFeatures[i_Index] : null;
    }

    /// <summary>The dimension's measured value less its nominal.</summary>
    internal static double dimension_deviation(CPCDbasic_dimension* i_pDimension)
    {
        return DimensionValue(i_pDimension, "Measured") - DimensionValue(i_pDimension, "Nominal");
    }

    /// <summary>How far the deviation lies beyond the plus or the minus tolerance; 0 within them.</summary>
    internal static double dimension_out_tolerance(CPCDbasic_dimension* i_pDimension)
    {
        double deviation = dimension_deviation(i_pDimension);
        return System.Math.Max(0.0, System.Math.Max(deviation - DimensionValue(i_pDimension, "PlusTolerance"), -deviation - DimensionValue(i_pDimension, "MinusTolerance")));
    }

    private static double DimensionValue(CPCDbasic_dimension* i_pDimension, string i_Key)
    {
        object value = GetCommandField((CPCDcommand*)i_pDimension, i_Key);
        return value is double ? (double)value : 0.0;
    }

    /// <summary>Sets the toggle value of the command's toggle field (dtype, typeindex).</summary>
    internal static void SetCommandToggleString(CPCDcommand* i_pCommand, int i_Value, int i_DType, int i_TypeIndex)
    {
        HostCommand.Of(i_pCommand).ToggleValues[HostCommand.FieldKey(i_DType, i_TypeIndex)] = i_Value;
    }
}
