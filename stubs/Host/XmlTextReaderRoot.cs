// Stand-in for the host's rooted handle to a managed XmlTextReader: the GCHandle (as an integer) at +0.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct XmlTextReaderRoot
{
    private long _handle;
}
