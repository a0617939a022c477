// Stand-in for the host's generic array of fixed-size items: the item buffer, the item count and the size of one item.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct CPCDGenArray
{
    internal byte* data;
    internal int count;
    internal int itemSize;
}
