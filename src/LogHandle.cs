using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Eight-byte native slot that holds a GCHandle to the Auto2Helper logger. The handle value is
/// at offset zero; AllocateLogHandle, SetLogHandleTarget and FreeLogHandle manage it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, UnsafeValueType]
internal struct LogHandle
{
    private long _handle;
}
