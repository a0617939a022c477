// Stand-in for the host's CAD engine functions (points and polylines on surfaces and their arrays, what a part program's CAD holds, slicing it).
using System.Collections.Generic;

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
            delete(points->data[i]);
        }
        delete(points->data);
        points->data = null;
        points->count = 0;
        i_pPolyline->closed = 0;
    }

    internal static bool CadHasSurfaces(CPCDpart_program* i_pPartProgram)
    {
        CadModel model = CadModel.Find(i_pPartProgram);
        return model != null && model.Entities.Exists(e => e.IsSurface);
    }

    internal static bool CadHasWireframe(CPCDpart_program* i_pPartProgram)
    {
        CadModel model = CadModel.Find(i_pPartProgram);
        return model != null && model.Entities.Exists(e => !e.IsSurface);
    }

    /// <summary>
    /// Slices the part program's CAD with the plane through the anchor with the normal: where each
    /// entity's edges cross the plane, entity by entity in the order they were added.
    /// </summary>
    internal static List<CadCut> SliceCad(CPCDpart_program* i_pPartProgram, Point32* i_pAnchor, Vector3* i_pNormal)
    {
        List<CadCut> cuts = new List<CadCut>();
        CadModel model = CadModel.Find(i_pPartProgram);
        CadVector anchor = new CadVector(i_pAnchor->point.x, i_pAnchor->point.y, i_pAnchor->point.z);
        CadVector normal = new CadVector(i_pNormal->vector.x, i_pNormal->vector.y, i_pNormal->vector.z).Unit;
        foreach (CadEntity entity in model != null ? model.Entities : new List<CadEntity>())
        {
            foreach (CadEdge edge in entity.Edges)
            {
                foreach (CadVector point in edge.Cut(anchor, normal))
                {
                    CadVector vector = edge.VectorAt(point);
                    CadCut cut = new CadCut { Entity = entity };
                    cut.Point.point = new Point { x = point.X, y = point.Y, z = point.Z };
                    cut.Vector.vector = new VectorBase3 { x = vector.X, y = vector.Y, z = vector.Z };
                    cuts.Add(cut);
                }
            }
        }
        return cuts;
    }
}
