// Stand-in for the CAD engine's array of CCadPolylineOnSurface pointers: the pointer buffer and the element count.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct CadPolylineOnSurfaceArray
{
    internal CCadPolylineOnSurface** data;
    internal long count;
}
