// Stand-in for the host's licence-library types (clm.activatable_t, LicenseServerTools, a.aqz), used through pointers.
using System.Runtime.InteropServices;

namespace clm
{
    // One activatable licence entry; the allocators size its arrays at 424 bytes an element.
    [StructLayout(LayoutKind.Sequential, Size = 424)]
    internal struct activatable_t
    {
    }
}

namespace a
{
    // A path buffer of 260 bytes (MAX_PATH), as CopyPath and AppendPath treat it.
    [StructLayout(LayoutKind.Sequential, Size = 260)]
    internal struct aqz
    {
    }
}

internal struct LicenseServerTools
{
}
