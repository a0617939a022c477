// Stand-in for the host program's functions of commands and dimensions (links, hidden flag, toggle strings).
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

    internal static void peb(CPCDbasic_dimension* i_pDimension, CPCDcommand* i_pFeature)
    {
        setNominalFeature(i_pDimension, i_pFeature);
    }

    internal static void pea(CPCDbasic_dimension* i_pDimension, CPCDcommand* i_pFeature)
    {
        setFeat1Measured(i_pDimension, i_pFeature);
    }

    internal static void pdz(CPCDbasic_dimension* i_pDimension, CPCDcommand* i_pFeature)
    {
        setFeat2Measured(i_pDimension, i_pFeature);
    }

    internal static void pdy(CPCDbasic_dimension* i_pDimension, CPCDcommand* i_pFeature)
    {
        setFeat3Measured(i_pDimension, i_pFeature);
    }

    // ---- CPCDcommand ----

    /// <summary>Marks the command hidden or visible.</summary>
    internal static void set_HiddenCommand(CPCDcommand* i_pCommand, bool i_bHidden)
    {
        HostCommand.Of(i_pCommand).Hidden = i_bHidden;
    }

    internal static void pdx(CPCDcommand* i_pCommand, bool i_bHidden)
    {
        set_HiddenCommand(i_pCommand, i_bHidden);
    }

    /// <summary>Sets the toggle value of the command's toggle field (dtype, typeindex).</summary>
    internal static void SetCommandToggleString(CPCDcommand* i_pCommand, int i_Value, int i_DType, int i_TypeIndex)
    {
        HostCommand.Of(i_pCommand).ToggleValues[HostCommand.FieldKey(i_DType, i_TypeIndex)] = i_Value;
    }
}
