// Stand-in for the host's copy and release routines of small native values (points, transforms, bit vectors, ...).
static internal unsafe partial class Module1
{
    // The values below hold plain data only: a copy is a copy of their bytes and the release has
    // nothing to free.

    internal static void CopyPoint3(CPoint3* target, CPoint3* source)
    {
        memcpy(target, source, (ulong)sizeof(CPoint3));
    }

    internal static void ReleasePoint3(CPoint3* target)
    {
    }

    internal static void CopyTransform(CTransform* target, CTransform* source)
    {
        memcpy(target, source, (ulong)sizeof(CTransform));
    }

    internal static void ReleaseTransform(CTransform* target)
    {
    }

    internal static void CopyBitVector(CBitVector* target, CBitVector* source)
    {
        memcpy(target, source, (ulong)sizeof(CBitVector));
    }

    internal static void CopyConfiguration(CConfiguration* target, CConfiguration* source)
    {
        memcpy(target, source, (ulong)sizeof(CConfiguration));
    }

    internal static void ReleaseConfiguration(CConfiguration* target)
    {
    }

    internal static void CopyIconInfo(IconInfo* target, IconInfo* source)
    {
        memcpy(target, source, (ulong)sizeof(IconInfo));
    }

    internal static void ReleaseIconInfo(IconInfo* target)
    {
    }

    // The restored tab information: its name (a CString) at +0, plain data after it.
    internal static void CopyTabInfo(CMFCRestoredTabInfo* target, CMFCRestoredTabInfo* source)
    {
        memcpy(target, source, (ulong)sizeof(CMFCRestoredTabInfo));
        CopyHandleWrapper((ATL.HandleWrapper*)target, (ATL.HandleWrapper*)source);
    }

    // Point and VectorBase3 keep their x, y and z as consecutive doubles from +0.
    internal static double* GetPointComponent(Point* @this, int index)
    {
        return &@this->x + index;
    }

    internal static double* GetVectorComponent(VectorBase3* @this, int index)
    {
        return &@this->x + index;
    }
}
