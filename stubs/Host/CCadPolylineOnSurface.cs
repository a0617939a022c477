// Stand-in for the CAD engine's polyline on a surface: its points (owned, each made with new) and whether it is closed.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct CCadPolylineOnSurface
{
    internal CadPointOnSurfaceArray points;
    internal int closed;
}
