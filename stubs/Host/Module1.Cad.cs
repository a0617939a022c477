// Stand-in for the host's CAD engine functions (points and polylines on surfaces and their arrays).
static internal unsafe partial class Module1
{
    /// <summary>Element nIndex of the array; an index outside it throws, as the MFC array does.</summary>
    internal static CCadPointOnSurface* GetPointOnSurfaceItem(CadPointOnSurfaceArray* i_pArray, long nIndex)
    {
        if (nIndex < 0 || nIndex >= i_pArray->count)
        {
            AfxThrowInvalidArgException();
        }
        return i_pArray->data[nIndex];
    }

    /// <summary>Element nIndex of the array; an index outside it throws, as the MFC array does.</summary>
    internal static CCadPolylineOnSurface* GetPolylineOnSurfaceItem(CadPolylineOnSurfaceArray* i_pArray, long nIndex)
    {
        if (nIndex < 0 || nIndex >= i_pArray->count)
        {
            AfxThrowInvalidArgException();
        }
        return i_pArray->data[nIndex];
    }

    /// <summary>
    /// The end of the polyline's parameter range: t runs over the vertex indices from 0, one per
    /// segment, so a closed polyline has one segment more than an open one.
    /// </summary>
    internal static double GetPolylineMaxT(CCadPolylineOnSurface* i_pPolyline)
    {
        long segments = i_pPolyline->closed != 0 ? i_pPolyline->points.count : i_pPolyline->points.count - 1;
        return segments > 0 ? segments : 0.0;
    }

    internal static bool IsPolylineClosed(CCadPolylineOnSurface* i_pPolyline)
    {
        return i_pPolyline->closed != 0;
    }

    /// <summary>
    /// The polyline's destructor: deletes the points it owns and their pointer buffer, and leaves
    /// the polyline empty. The polyline's own memory is not freed here.
    /// </summary>
    internal static void DestroyCadPolylineOnSurface(CCadPolylineOnSurface* i_pPolyline)
    {
        CadPointOnSurfaceArray* points = &i_pPolyline->points;
        for (long i = 0; i < points->count; i++)
        {
            delete((void*)points->data[i]);
        }
        delete((void*)points->data);
        points->data = null;
        points->count = 0;
        i_pPolyline->closed = 0;
    }
}
