// Stand-in for the host's three-component vector: three doubles from offset zero.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct VectorBase3
{
    internal double x;
    internal double y;
    internal double z;
}
