using System;
using CytaVik.Toolkit.MathTools;

/// <summary>
/// The native side of the solvers: reading the fit's items, handing points to the native fit and
/// releasing it.
/// </summary>
internal unsafe partial class PCDMISBestfit
{
	/// <summary>
	/// Reads an item (0 centre, 1 vector, 7 start, 8 mid, 9 end, 16 angles, 19 surface/length/major
	/// axis, 29 zero vector, 71 vertex) of the theoretical (2) or measured (3) set of the native fit.
	/// </summary>
	protected Point3 gp_helper_point3(int i_nItem, int i_nSet)
	{
		throw new NotImplementedException("Best-fit solvers work");
	}

	protected Point3 gp_helper_point3(int i_nItem)
	{
		throw new NotImplementedException("Best-fit solvers work");
	}

	/// <summary>
	/// Native copy of the point's three coordinates, freed with Delete; null gives null.
	/// </summary>
	protected double* Point3ToArray(Point3 i_Point)
	{
		throw new NotImplementedException("Best-fit solvers work");
	}

	protected void Delete(double* i_pArray)
	{
		throw new NotImplementedException("Best-fit solvers work");
	}

	protected void Release()
	{
		throw new NotImplementedException("Best-fit solvers work");
	}

	protected void ReleaseManaged()
	{
		throw new NotImplementedException("Best-fit solvers work");
	}

	protected void ReleaseNativeResources()
	{
		throw new NotImplementedException("Best-fit solvers work");
	}

	protected void ReleaseManagedResources()
	{
		throw new NotImplementedException("Best-fit solvers work");
	}

	protected void Destroy()
	{
		throw new NotImplementedException("Best-fit solvers work");
	}
}
