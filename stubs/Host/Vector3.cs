// Stand-in for the host's vector value built on VectorBase3: the VectorBase3 at offset zero.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct Vector3
{
    internal VectorBase3 vector;
}
