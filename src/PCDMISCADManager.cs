using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.MathTools;

// PCD Interface class to handle CAD functions
internal partial class PCDMISCADManager : BaseCADManager
{
	/// <summary>
	/// Raw pointer into the native part program. It is only reachable from unsafe code and is not
	/// freed by this class.
	/// </summary>
	unsafe CPCDpart_program* m_pPartProgram;
	private List<UInt64> m_CADIDs;
	private CADCollisionCallback m_CollisionCallback;

	/// <summary>
	/// Arc and direction state kept for arc-based operations; nothing in this file reads or writes
	/// these fields.
	/// </summary>
	private double m_StartArcLength;
	private double m_ArcLength;
	private bool m_ForwardDirection;
	private UInt32 m_GraphElem;

	/// <summary>
	/// CAD slice all CAD bodies
	/// </summary>
	/// <param name="in_PlaneAnchor">Anchor point for the slice plane</param>
	/// <param name="in_PlaneVector">Vector for the slice plane</param>
	/// <param name="out_Points">Returns the intersection points</param>
	/// <param name="out_Vectors">Returns the intersection vectors</param>
	/// <returns>Returns true/false for success/fail</returns>
	public override bool CADSliceAll(Point3 in_PlaneAnchor, Point3 in_PlaneVector, ref List<Point3> out_Points, ref List<Point3> out_Vectors)
	{
		// The full overload needs a list to fill, so a throwaway list is passed and whatever CAD
		// objects it returns are dropped; callers of this overload only get points and vectors.
		List<ICADObject> o_names = null;
		o_names = new List<ICADObject>(); //names are ignored
		return CADSliceAll(in_PlaneAnchor, in_PlaneVector, ref out_Points, ref out_Vectors, ref o_names);
	}

	/// <summary>
	/// CAD slice all CAD bodies
	/// </summary>
	/// <param name="in_PlaneAnchor">Anchor point for the slice plane</param>
	/// <param name="in_PlaneVector">Vector for the slice plane</param>
	/// <param name="out_Points">Returns the intersection points</param>
	/// <param name="out_Vectors">Returns the intersection vectors</param>
	/// <param name="o_CADObjects">Returns a list of CAD Objects</param>
	/// <returns>Returns true/false for success/fail</returns>
	public override bool CADSliceAll(Point3 in_PlaneAnchor, Point3 in_PlaneVector, ref List<Point3> out_Points, ref List<Point3> out_Vectors,
		ref List<ICADObject> o_CADObjects)
	{
		// The two flags and the trailing zero are fixed for this overload, so every slice that
		// comes through here uses the same options. Callers needing other values must call the
		// full overload directly.
		return CADSliceAll(in_PlaneAnchor, in_PlaneVector, ref out_Points, ref out_Vectors, ref o_CADObjects, true, true, 0);
	}

	/// <summary>
	/// PCD Interface class to handle CAD functions
	/// </summary>
	/// <param name="i_PartProg">pointer to the part program</param>
	public unsafe PCDMISCADManager(CPCDpart_program * i_PartProg )
	{
		// The pointer is stored as given, without a null check or a copy. Whatever owns the part
		// program must keep it alive for as long as this manager is in use.
		m_pPartProgram = i_PartProg;

		// Starts empty so that FilterCallback passes every CAD object until IDs are added to it.
		m_CADIDs = new List<UInt64>();
	}

	/// <summary>
	/// Determines if CAD is present
	/// </summary>
	/// <returns>True if CAD is present</returns>
	public override bool HasCAD()
	{
		// True when the model has surfaces, wireframe or both, so a wireframe-only model still
		// counts as loaded CAD.
		return (HasSurfaces() || HasWireframe());
	}

	/// <summary>
	/// Removes the CAD graphic items from the PCDMIS part program graphics window
	/// </summary>
	public override void RemoveCADGraphElements()
	{
		//remove any measurement graph elements from C# code..
		this.RemoveSphereGraphElems();
	}

	/// <summary>
	/// Finds a circle feature on the CAD
	/// </summary>
	/// <param name="in_Point">3 dim point, using PCD cad coordinate system</param>
	/// <param name="in_Vector">3 dim vector, using PCD cad coordinate system</param>
	/// <param name="io_Circle">PCD Circle feature</param>
	/// <param name="io_Plane">PCD Plane feature</param>
	/// <returns>Returns true/false for success/fail</returns>
	public override bool FindCircle(Point3 in_Point, Point3 in_Vector,
		ref  ICADCircle io_Circle, ref ICADPlane io_Plane)
	{
		// The find methods pass the point and vector straight through to CADFeatureFinder, which
		// fills the ref features. Both are expected in the PCD CAD coordinate system.
		return CADFeatureFinder.FindCircle(in_Point, in_Vector, ref io_Circle, ref io_Plane);
	}

	/// <summary>
	/// Finds a cylinder feature on the CAD
	/// </summary>
	/// <param name="in_Point">3 dim point, using PCD cad coordinate system</param>
	/// <param name="in_Vector">3 dim vector, using PCD cad coordinate system</param>
	/// <param name="io_Cyl">Returns the Cylinder feature</param>
	/// <param name="io_Plane">Returns the Plane feature</param>
	/// <returns>Returns true/false for success/fail</returns>
	public override bool FindCylinder(Point3 in_Point, Point3 in_Vector,
		ref  ICADCylinder io_Cyl, ref ICADPlane io_Plane)
	{
		return CADFeatureFinder.FindCylinder(in_Point, in_Vector, ref io_Cyl,
			ref io_Plane);
	}

	/// <summary>
	/// Finds a round slot feature on the CAD
	/// </summary>
	/// <param name="in_Point">3 dim point, using PCD cad coordinate system</param>
	/// <param name="in_Vector">3 dim vector, using PCD cad coordinate system</param>
	/// <param name="io_RoundSlot">Returns PCD Round Slot feature</param>
	/// <param name="io_Plane">Returns PCD Plane feature</param>
	/// <returns>Returns true/false for success/fail</returns>
	public override bool FindRoundSlot(Point3 in_Point, Point3 in_Vector,
		ref  ICADRoundSlot io_RoundSlot, ref ICADPlane io_Plane)
	{
		return CADFeatureFinder.FindRoundSlot(in_Point, in_Vector, ref io_RoundSlot,
			ref io_Plane);
	}

	/// <summary>
	/// Finds a square slot feature on the CAD
	/// </summary>
	/// <param name="in_Point">3 dim point, using PCD cad coordinate system</param>
	/// <param name="in_Vector">3 dim vector, using PCD cad coordinate system</param>
	/// <param name="io_RoundSlot">Returns PCD Square Slot feature</param>
	/// <param name="io_Plane">Returns PCD Plane feature</param>
	/// <returns>Returns true/false for success/fail</returns>
	public override bool FindSquareSlot(Point3 in_Point, Point3 in_Vector,
		ref  ICADSquareSlot io_RoundSlot, ref ICADPlane io_Plane)
	{
		return CADFeatureFinder.FindSquareSlot(in_Point, in_Vector, ref io_RoundSlot,
			ref io_Plane);
	}

	/// <summary>
	/// Finds a polygon feature on the CAD
	/// </summary>
	/// <param name="in_Point">3 dim point, using PCD cad coordinate system</param>
	/// <param name="in_Vector">3 dim vector, using PCD cad coordinate system</param>
	/// <param name="io_Polygon">Returns PCD Polygon feature</param>
	/// <param name="io_Plane">Returns PCD Plane feature</param>
	/// <returns>Returns true/false for success/fail</returns>
	public override bool FindPolygon(Point3 in_Point, Point3 in_Vector,
		ref  ICADPolygon io_Polygon, ref ICADPlane io_Plane)
	{
		return CADFeatureFinder.FindPolygon(in_Point, in_Vector, ref io_Polygon, ref io_Plane);
	}

	/// <summary>
	/// Stores whatever callback is assigned, including null, and hands back the same value. Nothing
	/// in this class invokes it.
	/// </summary>
	public virtual CADCollisionCallback CollisionCallback
	{
		get { return m_CollisionCallback; }
		set { m_CollisionCallback = value; }
	}

	/// <summary>
	/// Returns false when hCadObj matches any ID in m_CADIDs and true otherwise, so listed objects
	/// are the ones filtered out. An empty list lets every object through. Duplicate IDs give the
	/// same result as one, and each call walks the whole list.
	/// </summary>
	public virtual bool FilterCallback(UInt64 hCadObj)
	{
		foreach (UInt64 hCurrent in m_CADIDs)
		{
			if (hCurrent == hCadObj)
			{
				return false;
			}
		}
		return true;
	}
}
