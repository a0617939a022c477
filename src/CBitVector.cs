/*
 * Holds a 56-byte native object opaquely; the declared Size sets its length, and
 * Module1.CopyBitVector does all copying.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 56), NativeCppClass, UnsafeValueType]
internal struct CBitVector
{
    [SpecialName]
    public static unsafe void CopyFrom(CBitVector* target, CBitVector* source)
    {
        Module1.CopyBitVector(target, source);
    }

    private long _data;
}
