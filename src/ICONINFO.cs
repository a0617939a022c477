/*
 * Native 24-byte struct whose values are copied and released by pointer through Module1 helpers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct IconInfo
{
    [SpecialName]
    public static unsafe void CopyValue(IconInfo* target, IconInfo* source)
    {
        Module1.CopyIconInfo(target, source);
    }

    [SpecialName]
    public static unsafe void ReleaseValue(IconInfo* target)
    {
        Module1.ReleaseIconInfo(target);
    }

    /// <summary>
    /// Only eight bytes are declared; Size still fixes the struct at 24.
    /// </summary>
    private long value;
}
