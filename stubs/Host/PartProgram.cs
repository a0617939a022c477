// Stand-in for the host program's native part program and the host's way of making one.
using System.Runtime.InteropServices;

public struct CPCDpart_program
{
    /// <summary>The part program's first record: bStandardUnits is nonzero for inch (standard) units, 0 for millimetre.</summary>
    public struct Record1
    {
        public byte bStandardUnits;
    }

    // Unit setting of the part program (read by LAPI.func_metric and the current settings).
    public Record1 REC_1;
    // The file schema version that the part program was saved with (program_version).
    public int Version;
}

public static unsafe class HostProgram
{
    public static CPCDpart_program* NewPartProgram()
    {
        CPCDpart_program* pPartProgram = (CPCDpart_program*)Marshal.AllocHGlobal(sizeof(CPCDpart_program));
        *pPartProgram = default(CPCDpart_program);
        return pPartProgram;
    }

    public static void DeletePartProgram(CPCDpart_program* i_pPartProgram)
    {
        Marshal.FreeHGlobal((System.IntPtr)i_pPartProgram);
    }
}
