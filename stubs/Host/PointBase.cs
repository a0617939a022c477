// Stand-in for the host's single-precision point: three floats from offset zero.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct PointBase
{
    internal float x;
    internal float y;
    internal float z;
}
