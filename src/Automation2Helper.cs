using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Eight-byte native logging helper. Its first (and only) member is the LogHandle at offset
/// zero, so the Log and Is*LogEnabled helpers read it as a LogHandle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, UnsafeValueType]
internal struct Automation2Helper
{
    private long _handle;
}
