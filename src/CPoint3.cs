/*
 * Opaque 32-byte native value; the declared Size reserves all 32 bytes though only one long is
 * named, and Module1 copies and releases it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass, UnsafeValueType]
internal struct CPoint3
{
    [SpecialName]
    public static unsafe void CopyFrom(CPoint3* target, CPoint3* source)
    {
        Module1.CopyPoint3(target, source);
    }
    [SpecialName]
    public static unsafe void Release(CPoint3* target)
    {
        Module1.ReleasePoint3(target);
    }
    private long _data;
}
