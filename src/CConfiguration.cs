/*
 * Opaque 208-byte native value; the Size attribute, not the single long field, fixes its length,
 * and Module1 does both copying and release through raw pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 208), NativeCppClass]
internal struct CConfiguration
{
    [SpecialName]
    public static unsafe void CopyFrom(CConfiguration* target, CConfiguration* source)
    {
        Module1.CopyConfiguration(target, source);
    }
    [SpecialName]
    public static unsafe void Release(CConfiguration* target)
    {
        Module1.ReleaseConfiguration(target);
    }
    private long _data;
}
