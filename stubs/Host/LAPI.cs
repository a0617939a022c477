// Stand-in for the host's LAPI functions that the back end calls.
internal static unsafe class LAPI
{
    /// <summary>
    /// The part program's unit setting: 0 when it measures in inches, otherwise metric.
    /// </summary>
    public static int func_metric(CPCDpart_program* i_pPartProgram)
    {
        return i_pPartProgram->REC_1.bStandardUnits != 0 ? 0 : 1;
    }
}
