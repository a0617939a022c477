/*
 * Opaque 128-byte native value; copying, its only operation, goes by pointer to
 * Module1.CopyCadTransform.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 128), NativeCppClass]
internal struct CCadTransform
{
    [SpecialName]
    public static unsafe void CopyFrom(CCadTransform* target, CCadTransform* source)
    {
        Module1.CopyCadTransform(target, source);
    }
    private long _data;
}
