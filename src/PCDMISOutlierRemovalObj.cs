/*
 * Flags outlier points among a filter's measured contact points with a least-squares circle or
 * line fit run through the math tools manager. RemoveOutliers gathers its working state into an
 * OutlierData and picks the fit by the filter's type. For the types it handles, it then stores the
 * deviation statistics and replaces InitialCenter with the fitted center mapped back to the
 * original frame. The flags it fills go into the same list that OutlierIndex exposes: one flag per
 * input point, in input order, with true meaning outlier.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

internal class PCDMISOutlierRemovalObj : IOutlierRemoval
{
	Point3 m_Center;
	Point3 m_Vector;
	/// <summary>
	/// Shared by reference with OutlierData and cleared at the start of every RemoveOutliers call,
	/// so flags from an earlier run never mix with new ones.
	/// </summary>
	List<Boolean> m_bOutlierIndex;
	double m_dDiameter;
	double m_dStdDevOutlierMultiple;
	double m_dMaxDev;
	double m_dMinDev;
	double m_dStdDev;
	int m_nNumberOutliersRemoved;
	SerializableList<IPoint> m_InputPoints;
	SerializableList<IPoint> m_FilterPoints;
	/// <summary>
	/// The fits run on this manager, which is set at construction.
	/// </summary>
	IPCDMISMathToolsManager mathToolsManager;

	public PCDMISOutlierRemovalObj(Point3 i_Center, Point3 i_Vector, double i_dDiameter, double i_dStdDevOutlierMultiple, SerializableList<IPoint> i_InputPoints, IPCDMISMathToolsManager mathToolsManager) :
		base()
	{
		m_Center = i_Center;
		m_Vector = i_Vector;
		m_dDiameter = i_dDiameter;
		m_dStdDevOutlierMultiple = i_dStdDevOutlierMultiple;
		m_dMaxDev = 0.0;
		m_dMinDev = 0.0;
		m_dStdDev = 0.0;
		m_nNumberOutliersRemoved = 0;
		m_bOutlierIndex = new List<Boolean>();
		// A null input list is replaced with an empty one, so InputPoints never returns null.
		m_InputPoints = i_InputPoints ?? new SerializableList<IPoint>();
		m_FilterPoints = new SerializableList<IPoint>();
		this.mathToolsManager = mathToolsManager;
	}

	public void PrepareForDeletion()
	{
	}

	public virtual Point3 InitialCenter
	{
		get
		{
			return m_Center;
		}

		set
		{
			m_Center = value;
		}
	}

	public virtual Point3 InitialVector
	{
		get
		{
			return m_Vector;
		}

		set
		{
			m_Vector = value;
		}
	}

	/// <summary>
	/// Holds one entry per input point from the last run that had a fit, and none after a run for a
	/// filter type without one.
	/// </summary>
	public virtual List<Boolean> OutlierIndex
	{
		get
		{
			return m_bOutlierIndex;
		}
	}

	public virtual double InitialDiameter
	{
		get
		{
			return m_dDiameter;
		}

		set
		{
			m_dDiameter = value;
		}
	}

	public virtual double StdDevOutlierMultiple
	{
		get
		{
			return m_dStdDevOutlierMultiple;
		}

		set
		{
			m_dStdDevOutlierMultiple = value;
		}
	}

	public virtual double MaximumDeviation
	{
		get
		{
			return m_dMaxDev;
		}
	}

	public virtual double MinimumDeviation
	{
		get
		{
			return m_dMinDev;
		}
	}

	public virtual double StandardDeviation
	{
		get
		{
			return m_dStdDev;
		}
	}

	public virtual int NumberOutliersRemoved
	{
		get
		{
			return m_nNumberOutliersRemoved;
		}
	}

	public virtual SerializableList<IPoint> InputPoints
	{
		get
		{
			return m_InputPoints;
		}
	}

	public virtual SerializableList<IPoint> FilterPoints
	{
		get
		{
			return m_FilterPoints;
		}
	}

	/// <summary>
	/// Picks the removal by filter type: polar Gauss and ENH use a circle fit, plain Gauss uses a
	/// line fit with a compensation vector, spline and polynomial use a line fit without one. Any
	/// other filter type returns 0 and keeps its center as it is.
	/// </summary>
	public virtual int RemoveOutliers(IFilter i_Filter, IMathToolsManager __unnamed001)
	{
		OutlierData outlierData = null;
		int result = 0;
		outlierData = PrepareOutlierData(i_Filter);

		if (IsPolarGaussFilter(i_Filter))
		{
			result = ApplyPolarRemoval(outlierData);
		}
		else if (i_Filter is IFilterGauss)
		{
			result = ApplyLinearRemoval(outlierData);
		}
		else if (i_Filter is IFilterSpline)
		{
			result = ApplyLinearRemovalWithoutCompVector(outlierData);
		}
		else if (i_Filter is IFilterPolynomial)
		{
			result = ApplyLinearRemovalWithoutCompVector(outlierData);
		}

		// Statistics and the new center are stored only for types that have a fit; other types
		// leave the earlier values in place.
		if (IsTransformableFilter(i_Filter))
		{
			FinalizeOutlierData(outlierData);
		}
		// E.g. 120 inputs with 115 reported valid gives 5; when no fit ran, numValidInputs is
		// still the full count and this gives 0.
		m_nNumberOutliersRemoved = i_Filter.InputPoints.Count - outlierData.numValidInputs;
		return result;
	}

	#region Helpers

	private OutlierData PrepareOutlierData(IFilter i_Filter)
	{
		OutlierData outlierData = null;
		outlierData = new OutlierData();
		outlierData.xyzs = new List<Point3>();
		outlierData.ijks = new List<Point3>();
		outlierData.tipRads = new List<double>();
		outlierData.center = InitialCenter;
		outlierData.vector = InitialVector;
		// The fits work on a radius, e.g. a diameter of 20 gives 10.
		outlierData.radius = m_dDiameter / 2.0;
		outlierData.maxDev = m_dMaxDev;
		outlierData.minDev = m_dMinDev;
		outlierData.stdDev = m_dStdDev;
		// Starts at the full input count; the fit can change it through its ref parameter.
		outlierData.numValidInputs = i_Filter.InputPoints.Count;
		outlierData.compRefVector = null;
		outlierData.outlierIndices = m_bOutlierIndex;
		outlierData.outlierIndices.Clear();

		if (IsTransformableFilter(i_Filter))
		{
			ApplyFilterTransform(i_Filter, outlierData);
		}

		return outlierData;
	}

	private Boolean IsTransformableFilter(IFilter i_Filter)
	{
		// Exactly the types RemoveOutliers can fit; for any other type no points are loaded and
		// the result stays 0.
		return i_Filter is IFilterGauss || i_Filter is IFilterENH || i_Filter is IFilterSpline || i_Filter is IFilterPolynomial ? true : false;
	}

	private Boolean IsPolarGaussFilter(IFilter i_Filter)
	{
		bool isPolarGauss = false;

		// A Gauss filter counts as polar only with PolarFilter set; an ENH filter always takes the
		// circle fit.
		if (i_Filter is IFilterGauss && ((IFilterGauss)i_Filter).PolarFilter)
			isPolarGauss = true;
		else if (i_Filter is IFilterENH)
			isPolarGauss = true;

		return isPolarGauss;
	}

	private void ApplyFilterTransform(IFilter filter, OutlierData outlierData)
	{
		IContactPoint Point = null;
		ITransform Trans = null;

		Point = null;
		// The working frame puts the initial axis at the origin along +Z, which is why the fit
		// starts from the origin and (0,0,1).
		Trans = new Transform(this.InitialVector, this.InitialCenter, Transform.WorkPlanes.None);
		outlierData.center = new Point3();
		outlierData.vector = new Point3(0, 0, 1);

		foreach (IPoint point in filter.InputPoints)
		{
			Point = (IContactPoint)point;
			outlierData.xyzs.Add(Trans.TransformPointForward(Transform.TransformOptions.Position, Point.MeasBallCenter));
			outlierData.ijks.Add(Trans.TransformPointForward(Transform.TransformOptions.Vector, (Point as IPoint).MeasVector));
			outlierData.tipRads.Add(Point.ProbeRadius);
			// Each point starts as an inlier, so the flags follow the input order before the fit
			// runs.
			outlierData.outlierIndices.Add(false);
		}

		Point3 compVector = null;
		// The first point's transformed vector becomes the compensation reference; with no points
		// a new Point3 is used.
		if (outlierData.ijks.Count > 0)
			compVector = outlierData.ijks[0];
		else
			compVector = new Point3();

		outlierData.compRefVector = compVector;
	}

	private int ApplyPolarRemoval(OutlierData outlierData)
	{
		int result = 0;

		// The circle fit gets no vectors and can update the center and radius, in the axis frame,
		// through their ref parameters.
		result = mathToolsManager.LeastSquareRemoveCircularOutliers(outlierData.xyzs, null, outlierData.tipRads, ref outlierData.numValidInputs, ref outlierData.outlierIndices, ref outlierData.center, ref outlierData.radius, m_dStdDevOutlierMultiple, ref outlierData.maxDev, ref outlierData.minDev, ref outlierData.stdDev);

		return result;
	}

	private int ApplyLinearRemoval(OutlierData outlierData)
	{
		int result = 0;

		// Center and vector go in by value, unlike in the circle fit; the compensation vector is
		// null when reached through the spline and polynomial path.
		result = mathToolsManager.LeastSquareRemoveLineOutliers(outlierData.xyzs, outlierData.ijks, outlierData.tipRads, ref outlierData.numValidInputs, outlierData.compRefVector, ref outlierData.outlierIndices, outlierData.center, outlierData.vector, ref outlierData.radius, m_dStdDevOutlierMultiple, ref outlierData.maxDev, ref outlierData.minDev, ref outlierData.stdDev);

		return result;
	}

	private int ApplyLinearRemovalWithoutCompVector(OutlierData outlierData)
	{
		int result = 0;
		outlierData.compRefVector = null;
		result = ApplyLinearRemoval(outlierData);
		return result;
	}

	private void FinalizeOutlierData(OutlierData outlierData)
	{
		ITransform trans = null;

		m_dMaxDev = outlierData.maxDev;
		m_dMinDev = outlierData.minDev;
		m_dStdDev = outlierData.stdDev;
		// The transform is built from InitialCenter before it is overwritten, so the fitted center
		// goes back through the same frame the points went forward through.
		trans = new Transform(this.InitialVector, this.InitialCenter, Transform.WorkPlanes.None);
		this.InitialCenter = trans.TransformPointBack(Transform.TransformOptions.Position, outlierData.center);
	}
	#endregion
}
