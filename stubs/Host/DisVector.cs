// Stand-in for the host's display vector: three floats from offset zero.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct DisVector
{
    internal float x;
    internal float y;
    internal float z;
}
