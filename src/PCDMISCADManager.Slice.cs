using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.MathTools;

// The other half of the CAD manager: slicing the CAD and what the CAD holds
internal partial class PCDMISCADManager
{
	/// <summary>
	/// CAD slice all CAD bodies, with the slice options given
	/// </summary>
	public bool CADSliceAll(Point3 in_PlaneAnchor, Point3 in_PlaneVector, ref List<Point3> out_Points, ref List<Point3> out_Vectors,
		ref List<ICADObject> o_CADObjects, bool i_bFirstOption, bool i_bSecondOption, int i_Option)
	{
		throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
	}

	/// <summary>
	/// Determines if the CAD has surfaces
	/// </summary>
	public bool HasSurfaces()
	{
		throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
	}

	/// <summary>
	/// Determines if the CAD has wireframe
	/// </summary>
	public bool HasWireframe()
	{
		throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
	}

	/// <summary>
	/// Removes the graphic elements that this code drew
	/// </summary>
	public void RemoveSphereGraphElems()
	{
		throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
	}
}
