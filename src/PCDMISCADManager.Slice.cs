using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.MathTools;

// The other half of the CAD manager: slicing the CAD and what the CAD holds
internal partial class PCDMISCADManager
{
	/// <summary>
	/// CAD slice all CAD bodies. Each cut passes the object filter (CADObjectFilter) when
	/// i_bFilterObjects is set and the collision test (CADFilterCallback) when i_bTestCollisions is
	/// set; i_Result is handed to both as their result. Each point kept adds its vector and CAD
	/// object at the same index. False, with the lists untouched, when there is no CAD.
	/// </summary>
	public unsafe bool CADSliceAll(Point3 in_PlaneAnchor, Point3 in_PlaneVector, ref List<Point3> out_Points, ref List<Point3> out_Vectors,
		ref List<ICADObject> o_CADObjects, bool i_bFilterObjects, bool i_bTestCollisions, int i_Result)
	{
		if (!HasCAD())
		{
			return false;
		}
		out_Points = out_Points ?? new List<Point3>();
		out_Vectors = out_Vectors ?? new List<Point3>();
		o_CADObjects = o_CADObjects ?? new List<ICADObject>();
		Point32 anchor = new Point32 { point = new Point { x = in_PlaneAnchor.X, y = in_PlaneAnchor.Y, z = in_PlaneAnchor.Z } };
		Vector3 vector = new Vector3 { vector = new VectorBase3 { x = in_PlaneVector.X, y = in_PlaneVector.Y, z = in_PlaneVector.Z } };
		foreach (CadCut cut in Module1.SliceCad(m_pPartProgram, &anchor, &vector))
		{
			Point32 point = cut.Point;
			Vector3 normal = cut.Vector;
			if ((i_bFilterObjects && !Module1.CADObjectFilter(cut.Entity.Handle, &anchor, &vector, &point, &normal, i_Result, null)) ||
				(i_bTestCollisions && !Module1.CADFilterCallback(cut.Entity.Handle, &anchor, &vector, &point, &normal, i_Result, null)))
			{
				continue;
			}
			out_Points.Add(new Point3(point.point.x, point.point.y, point.point.z));
			out_Vectors.Add(new Point3(normal.vector.x, normal.vector.y, normal.vector.z));
			o_CADObjects.Add(cut.Entity);
		}
		return true;
	}

	/// <summary>
	/// Determines if the CAD has surfaces
	/// </summary>
	public unsafe bool HasSurfaces()
	{
		return Module1.CadHasSurfaces(m_pPartProgram);
	}

	/// <summary>
	/// Determines if the CAD has wireframe
	/// </summary>
	public unsafe bool HasWireframe()
	{
		return Module1.CadHasWireframe(m_pPartProgram);
	}

	/// <summary>
	/// Removes the graphic elements that this code drew
	/// </summary>
	public unsafe void RemoveSphereGraphElems()
	{
		Module1.DeleteBackEndGraphElems(m_pPartProgram);
	}
}
