/*
 * Produces a smoothed copy of measured contact points about a cylinder axis, computed when a read
 * of FilterPoints finds the dirty flag set and cached otherwise. The getter first lets an attached
 * outlier remover flag points and copies only the unflagged ones. It then moves their ball centers
 * into an axis frame, runs the math tools' cylindrical filter and trims any unmatched end points.
 * Finally it maps the filtered positions back onto the copies. The parameter setters raise the
 * dirty flag only when a value actually changes.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

internal class PCDMISFilterCylindricalObj : PCDMISFilterObj, IFilterCylindrical, IFilterOutlierRemoval
{
	/// <summary>
	/// Null when the center-and-vector constructor is used; when set, it both flags outliers and
	/// supplies the axis frame used for filtering.
	/// </summary>
	IOutlierRemoval m_OutlierRemoval;
	double m_dCutoffFrequency;
	double m_dCutoffWavelength;
	double m_dFilterWidth;
	Point3 m_FeatureCenter;
	Point3 m_FeatureVector;

	/// <summary>
	/// Filters about a known axis with no outlier removal; cutoff starts at 50 and width at 3,
	/// while the cutoff wavelength stays 0.
	/// </summary>
	public PCDMISFilterCylindricalObj(PCDMISMathToolsManager i_MathToolsMgr, Point3 i_Center, Point3 i_Vector, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints) :
		base(i_MathToolsMgr, i_RawPoints, i_FilteredPoints)
	{
		m_FeatureCenter = i_Center;
		m_FeatureVector = i_Vector;
		m_OutlierRemoval = null;
		m_dCutoffFrequency = 50.0;
		m_dFilterWidth = 3.0;
	}

	/// <summary>
	/// Takes its axis from the outlier remover instead, so the feature center and vector stay null.
	/// </summary>
	public PCDMISFilterCylindricalObj(PCDMISMathToolsManager i_MathToolsMgr, IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints) :
		base(i_MathToolsMgr, i_RawPoints, i_FilteredPoints)
	{
		m_FeatureCenter = null;
		m_FeatureVector = null;
		m_OutlierRemoval = i_OutlierRemoval;
		m_dCutoffFrequency = 50.0;
		m_dFilterWidth = 3.0;
	}
	public override SerializableList<IPoint> FilterPoints
	{
		get
		{
			IContactPoint Point = null;
			List<Point3> arrTargetPts = null;
			List<Point3> arrFilteredTargetPts = null;
			ITransform Trans = null;
			IContactPoint InputPoint = null;
			IContactPoint FilterPoint = null;
			int Count = m_InputPoints != null ? m_InputPoints.Count : 0;
			int Index = -1;
			// When clean, the list from the last run is returned without filtering again.
			if (m_bIsDirty)
			{
				m_bIsDirty = false;
				m_FilterPoints.Clear();
				if (Count > 0)
				{
					bool isOutlierRemovalPerformed = false;
					if (m_OutlierRemoval != null)
					{
						int outlierExecutionResult = m_OutlierRemoval.RemoveOutliers(this, m_MathToolsMgr);
						// Only a result of 1 counts as done; any other code keeps every point,
						// because the flags are then not read.
						isOutlierRemovalPerformed = outlierExecutionResult == 1 ? true : false;
					}
					Index = -1;
					foreach (IPoint rawPoint in m_InputPoints)
					{
						Point = (IContactPoint)rawPoint;
						bool isPointInlierOrRemovalDisabled = false;
						if (isOutlierRemovalPerformed)
						{
							// Index walks in step with the input points, so the remover's flag
							// list needs one entry per input point in the same order; a true flag
							// marks an outlier.
							Index = Index + 1;
							int outlierValue = !(m_OutlierRemoval.OutlierIndex[Index]) ? 1 : 0;
							isPointInlierOrRemovalDisabled = outlierValue != 0 ? true : false;
						}
						else
							isPointInlierOrRemovalDisabled = true;
						if (isPointInlierOrRemovalDisabled)
						{
							// Kept points are copied into new contact points, so the filtering
							// below moves only the copies' ball centers, not the input points.
							FilterPoint = (IContactPoint)ToolkitFactory.GetInstance().CreateIPoint("Contact");
							FilterPoint.Copy(Point);
							m_FilterPoints.Add((IPoint)FilterPoint);
						}
					}
					if (m_bIsFilterActive)
					{
						arrTargetPts = new List<Point3>();
						arrFilteredTargetPts = new List<Point3>();
						double dNPW = 0.0;
						double dAlpha = 0.0;
						double dCutoffFrequency = 0.0;
						int numPtsToProcess = m_FilterPoints.Count;
						int nFilterWidth = 0;
						Index = -1;

						// The remover's InitialCenter may already have been moved to its fitted
						// center by RemoveOutliers; with neither source, an identity transform is
						// used.
						Trans = null;
						// The frame comes from the outlier remover's center when there is one.
						if (m_OutlierRemoval != null)
							Trans = new Transform(this.m_OutlierRemoval.InitialVector, this.m_OutlierRemoval.InitialCenter, Transform.WorkPlanes.None);
						else if (m_FeatureCenter != null && m_FeatureVector != null)
							Trans = new Transform(this.m_FeatureVector, this.m_FeatureCenter, Transform.WorkPlanes.None);
						else
						{
							Trans = new Transform();
							Trans.Reset();
						}
						foreach (IPoint keptPoint in m_FilterPoints)
						{
							InputPoint = (IContactPoint)keptPoint;
							arrTargetPts.Add(Trans.TransformPointForward(Transform.TransformOptions.Position, InputPoint.MeasBallCenter));
						}
						// Width is truncated to whole points and negatives clamp to 0, e.g. 3.7
						// becomes 3; the filter parameter is 2π over the cutoff, e.g. 50 gives
						// about 0.1257, or 0 for a non-positive cutoff.
						nFilterWidth = (int)(m_dFilterWidth > 0.0 ? m_dFilterWidth : 0);
						dCutoffFrequency = m_dCutoffFrequency > 0.0 ? m_dCutoffFrequency : 0.0;
						dNPW = dCutoffFrequency > 0.0 ? 2.0 * Math.PI / dCutoffFrequency : 0;
						dAlpha = dNPW;
						int nExecutionResult = 0;
						// With width and cutoff both 0 the filter is skipped and the output stays
						// empty, so the kept points come back unsmoothed.
						if (nFilterWidth > 0 || dCutoffFrequency > 0.0)
						{
							nExecutionResult = m_MathToolsMgr.CylindricalFilter(ref numPtsToProcess, ref nFilterWidth, dNPW, ref dAlpha, arrTargetPts, ref arrFilteredTargetPts);
						}
						else
						{
							nExecutionResult = 1;
						}
						// Stores the whole-number width the filter used without raising the dirty
						// flag, so FilterWidth reads 3 after 3.7 was set.
						m_dFilterWidth = nFilterWidth;
						// The filter may drop nFilterWidth points at each end; e.g. 100 kept
						// points, width 3 and 94 results remove the first and last 3, so the
						// points line up one to one.
						if (m_FilterPoints.Count == arrFilteredTargetPts.Count + nFilterWidth * 2)
						{
							for (int Jndex = 0; Jndex < nFilterWidth; Jndex++)
							{
								m_FilterPoints.RemoveAt(m_FilterPoints.Count - 1);
								m_FilterPoints.RemoveAt(0);
							}
						}
						Index = 0;
						// Positions are written back only on an exact count match; otherwise the
						// copies keep their unfiltered ball centers.
						if (m_FilterPoints.Count == arrFilteredTargetPts.Count)
						{
							foreach (IPoint filteredPoint in m_FilterPoints)
							{
								FilterPoint = (IContactPoint)filteredPoint;
								int index = Index;
								Index = Index + 1;
								(FilterPoint as IContactPoint).MeasBallCenter.Copy(Trans.TransformPointBack(Transform.TransformOptions.Position, arrFilteredTargetPts[index]));
							}
						}
					}
					return m_FilterPoints;
				}
				else
					return null;
			}
			else
				return m_FilterPoints;
		}
	}

	public virtual IOutlierRemoval OutlierRemoval
	{
		get
		{
			return m_OutlierRemoval;
		}
	}

	/// <summary>
	/// Setting the same value again keeps the cached result; any change forces the next
	/// FilterPoints read to recompute.
	/// </summary>
	public virtual double CutoffFrequency
	{
		get
		{
			return m_dCutoffFrequency;
		}

		set
		{
			if (m_dCutoffFrequency != value)
			{
				m_bIsDirty = true;
			}
			m_dCutoffFrequency = value;
		}
	}

	public virtual double CutoffWavelength
	{
		get
		{
			return m_dCutoffWavelength;
		}

		set
		{
			if (m_dCutoffWavelength != value)
			{
				m_bIsDirty = true;
			}
			m_dCutoffWavelength = value;
		}
	}

	public virtual double FilterWidth
	{
		get
		{
			return m_dFilterWidth;
		}

		set
		{
			if (m_dFilterWidth != value)
			{
				m_bIsDirty = true;
			}
			m_dFilterWidth = value;
		}
	}
}
