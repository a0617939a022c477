// Stand-in for the host program's 16-byte GUID record.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct PCDMISGuid
{
    private long _low;
    private long _high;
}
