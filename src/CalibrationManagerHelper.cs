using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Eight-byte native helper for the wrist calibration. The CPCDpart_program* that
/// InitCalibrationHelper stores is at offset zero.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass, UnsafeValueType]
internal struct CalibrationManagerHelper
{
    private long _partProgram;
}
