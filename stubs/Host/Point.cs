// Stand-in for the host's geometry point: three doubles from offset zero.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct Point
{
    internal double x;
    internal double y;
    internal double z;
}
