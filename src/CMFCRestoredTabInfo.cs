/*
 * Opaque 32-byte native value that Module1.CopyTabInfo copies and Module1.ReleaseTabInfo releases;
 * callers pass raw pointers, and the struct holds no logic.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct CMFCRestoredTabInfo
{
    [SpecialName]
    public static unsafe void CopyFrom(CMFCRestoredTabInfo* target, CMFCRestoredTabInfo* source)
    {
        Module1.CopyTabInfo(target, source);
    }
    [SpecialName]
    public static unsafe void Release(CMFCRestoredTabInfo* target)
    {
        Module1.ReleaseTabInfo(target);
    }
    private long _data;
}
