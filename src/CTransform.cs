/*
 * Opaque 104-byte native value; Module1.CopyTransform and Module1.ReleaseTransform copy and
 * release it through raw pointers, and the struct carries no logic.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 104), NativeCppClass, UnsafeValueType]
internal struct CTransform
{
    [SpecialName]
    public static unsafe void CopyFrom(CTransform* target, CTransform* source)
    {
        Module1.CopyTransform(target, source);
    }
    [SpecialName]
    public static unsafe void Release(CTransform* target)
    {
        Module1.ReleaseTransform(target);
    }
    private long _data;
}
