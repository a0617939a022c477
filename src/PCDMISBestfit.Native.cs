using System;
using CytaVik.Toolkit.MathTools;
using CytaVik.LegacyPlugin;

/// <summary>
/// The native side of the solvers: getting the native fit, reading the fit's items, handing points
/// to the native fit and releasing it.
/// </summary>
internal unsafe partial class PCDMISBestfit
{
	private CPCDbest_fit* m_pFit;

	private bool m_bFitFetched;

	/// <summary>
	/// The host's native fit of this solver's shape for its part program's measured feature (what
	/// m_pBestfit reads): got from the host the first time it is needed, null once released.
	/// </summary>
	private CPCDbest_fit* GetBestfit()
	{
		if (!m_bFitFetched)
		{
			m_bFitFetched = true;
			m_pFit = Module1.GetMeasuredFeatureBestfit(m_pPartProgram, Shape());
		}
		return m_pFit;
	}

	private BestfitShape Shape()
	{
		switch (this)
		{
			case PCDMISBestfitCircle _: return BestfitShape.Circle;
			case PCDMISBestfitCone _: return BestfitShape.Cone;
			case PCDMISBestfitCylinder _: return BestfitShape.Cylinder;
			case PCDMISBestfitEllipse _: return BestfitShape.Ellipse;
			case PCDMISBestfitLine _: return BestfitShape.Line;
			case PCDMISBestfitPlane _: return BestfitShape.Plane;
			case PCDMISBestfitPolygon _: return BestfitShape.Polygon;
			case PCDMISBestfitSlot _: return BestfitShape.Slot;
			case PCDMISBestfitSphere _: return BestfitShape.Sphere;
			default: return BestfitShape.Generic;
		}
	}

	/// <summary>
	/// Reads an item (0 centre, 1 vector, 7 start, 8 mid, 9 end, 16 angles, 19 surface/length/major
	/// axis, 29 zero vector, 71 vertex) of the theoretical (2) or measured (3) set of the native fit;
	/// (0, 0, 0) when there is no fit or no such item.
	/// </summary>
	protected Point3 gp_helper_point3(int i_nItem, int i_nSet)
	{
		double* xyz = stackalloc double[3] { 0.0, 0.0, 0.0 };
		CPCDbest_fit* pFit = m_pBestfit;
		if (pFit != null)
		{
			Module1.CPCDbest_fit_dot_Get_Item(pFit, i_nItem, i_nSet, xyz);
		}
		return new Point3(xyz[0], xyz[1], xyz[2]);
	}

	/// <summary>
	/// The one-argument form reads the measured set: its callers want the fit's vectors as measured.
	/// </summary>
	protected Point3 gp_helper_point3(int i_nItem)
	{
		return gp_helper_point3(i_nItem, 3);
	}

	/// <summary>
	/// Native copy of the point's three coordinates, freed with Delete; null gives null.
	/// </summary>
	protected double* Point3ToArray(Point3 i_Point)
	{
		if (i_Point == null)
		{
			return null;
		}
		double* pArray = (double*)Module1.@new(3 * sizeof(double));
		pArray[0] = i_Point.X;
		pArray[1] = i_Point.Y;
		pArray[2] = i_Point.Z;
		return pArray;
	}

	protected void Delete(double* i_pArray)
	{
		Module1.delete(i_pArray);
	}

	/// <summary>
	/// Frees the native fit; a released solver gets no new one.
	/// </summary>
	protected void Release()
	{
		m_bFitFetched = true;
		if (m_pFit != null)
		{
			Module1.DeleteBestfit(m_pFit);
			m_pFit = null;
		}
	}

	protected void ReleaseManaged()
	{
		ReleaseManagedResources();
	}

	protected void ReleaseNativeResources()
	{
		Release();
	}

	protected void ReleaseManagedResources()
	{
		m_Transform = null;
		ReleaseNativeResources();
	}

	protected void Destroy()
	{
		Release();
	}
}
