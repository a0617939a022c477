// Stand-in for the host's point value built on Point: the Point at offset zero.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct Point32
{
    internal Point point;
}
