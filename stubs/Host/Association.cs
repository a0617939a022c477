// Stand-in for the host's point association built on PointBase: the PointBase at offset zero.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct Association
{
    internal PointBase point;
}
