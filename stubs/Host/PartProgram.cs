// Stand-in for the host program's native part program and the host's way of making one.
using System.Runtime.InteropServices;

public struct CPCDpart_program
{
}

public static unsafe class HostProgram
{
    public static CPCDpart_program* NewPartProgram()
    {
        return (CPCDpart_program*)Marshal.AllocHGlobal(sizeof(CPCDpart_program));
    }

    public static void DeletePartProgram(CPCDpart_program* i_pPartProgram)
    {
        Marshal.FreeHGlobal((System.IntPtr)i_pPartProgram);
    }
}
