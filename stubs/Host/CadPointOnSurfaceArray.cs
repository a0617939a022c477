// Stand-in for the CAD engine's array of CCadPointOnSurface pointers: the pointer buffer and the element count.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct CadPointOnSurfaceArray
{
    internal CCadPointOnSurface** data;
    internal long count;
}
