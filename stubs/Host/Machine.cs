// Stand-in for the host's measuring machine of a part program.
internal unsafe struct CPCDmachine
{
    public CPCDpart_program* m_pPartProgram;
    /// <summary>0 in DCC mode, else manual.</summary>
    public int m_ManualMode;
}
