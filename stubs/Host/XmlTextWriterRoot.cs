// Stand-in for the host's rooted handle to a managed XmlTextWriter: the GCHandle (as an integer) at +0.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct XmlTextWriterRoot
{
    private long _handle;
}
