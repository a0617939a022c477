/*
 * Builds the filtered point list lazily, only when FilterPoints is read while the dirty flag is
 * set. Input contact points are copied into the filtered list, skipping any that the optional
 * outlier remover flags. If the filter is active, the ball centers of those copies are run through
 * the math manager's KernelFilter, and the smoothed centers are written back onto the copies. The
 * PolarFilter, FilterWidth and SmoothingParameter setters set the dirty flag only when the value
 * really changes, so repeated reads reuse the last result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

/**
  This extends the default filter in toolkit to compute the filter,
  optionally based on the Polar Coordinate Plane System.
*/
internal class PCDMISFilterUniformObj : PCDMISFilterObj, IFilterUniform, IFilterOutlierRemoval
{
	#region Member Variables
	/// <summary>
	/// Optional outlier remover; when null, every input point is copied unchanged.
	/// </summary>
	private IOutlierRemoval m_OutlierRemoval = null;
	/// <summary>
	/// Passed as the final argument of KernelFilter.
	/// </summary>
	private bool m_bIsPolarFilter;
	/// <summary>
	/// Defaults to 3.0; it is truncated to an integer before filtering, and afterwards replaced by
	/// the integer KernelFilter hands back, so 3.7 becomes 3.
	/// </summary>
	private double m_dFilterWidth;
	/// <summary>
	/// Only its absolute value reaches KernelFilter, so -0.5 and 0.5 filter alike.
	/// </summary>
	private double m_dSmoothParm;
	#endregion

	public PCDMISFilterUniformObj(PCDMISMathToolsManager i_MathToolsMgr,
	                       IOutlierRemoval i_OutlierRemoval,
	                       SerializableList<IPoint> i_RawPoints,
	                       SerializableList<IPoint> i_FilteredPoints)
	:	base(i_MathToolsMgr, i_RawPoints, i_FilteredPoints)
	{
		m_OutlierRemoval = i_OutlierRemoval;
        m_dFilterWidth = 3.0;
        m_dSmoothParm = 0.0;
	}

    #region Properties
    public override SerializableList<IPoint> FilterPoints
    {
        get
        {
            SerializableList<IPoint> returnvar = null;
            IContactPoint oCopiedPoint = null, oInputPoint = null;
            List<Point3> rawPoints = null, filteredPoints = null;
            IContactPoint oCurPoint = null;
            int iOutlierCount, iIntPolarFilter, iIndex1, iFilterPointCount;
            double dFloatPolarWidth, dSmoothParm;
            bool bOkToCopyPoint, bHasOutliers;

            // Despite its name, this is simply the number of input points (0 when the list is
            // null); it only decides whether anything is computed.
            iOutlierCount = (m_InputPoints != null) ? m_InputPoints.Count : 0;

            iIndex1 = -1;

            // only compute the filter points if this filter is dirty
            if (m_bIsDirty)
            {
                // The dirty flag is cleared before computing, so later reads return the cached
                // list until a setter changes a parameter.
                m_bIsDirty = false;
                // The same list instance is cleared and refilled, so callers holding an earlier
                // result see the new contents.
                m_FilterPoints.Clear();

                if (iOutlierCount > 0)
                {
                    int iResult;

                    bHasOutliers = false;
                    iResult = -1;

                    // see if this filter has a outlier remover
                    if (m_OutlierRemoval != null)
                    {
                        // Only a result of 1 counts as outliers found; any other value copies all
                        // points.
                        iResult = m_OutlierRemoval.RemoveOutliers(this, m_MathToolsMgr);

                        bHasOutliers = (iResult == 1);
                    }

                    iIndex1 = -1;

                    foreach (IPoint oPoint in m_InputPoints)
                    {
                        // Every input point must be an IContactPoint, or this cast throws
                        // InvalidCastException.
                        oInputPoint = (IContactPoint) oPoint;

                        if (bHasOutliers)
                        {
                            // Walks OutlierIndex in step with the input list, one entry per input
                            // point; a true entry drops that point.
                            iIndex1++;
                            bOkToCopyPoint = !m_OutlierRemoval.OutlierIndex[iIndex1];
                        }
                        else
                        {
                            bOkToCopyPoint = true;
                        }

                        if (bOkToCopyPoint)
                        {
                            // A new CONTACT point is created and filled from the input, and that
                            // new object is what goes into the filtered list.
                            oCopiedPoint = (IContactPoint) ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
                            oCopiedPoint.Copy(oInputPoint);
                            m_FilterPoints.Add(oCopiedPoint);
                        }
                    }

                    // if the filter is active, apply filter to points
                    if (m_bIsFilterActive)
                    {
                        rawPoints = new List<Point3>();
                        filteredPoints = new List<Point3>();
                        iFilterPointCount = m_FilterPoints.Count;

                        foreach (IContactPoint oPoint in m_FilterPoints)
                        {
                            oCurPoint = oPoint;
                            rawPoints.Add(new Point3(oCurPoint.MeasBallCenter));
                        }

                        // A negative width is clamped to 0.
                        dFloatPolarWidth = (m_dFilterWidth > 0.0) ? m_dFilterWidth : 0.0;

                        // The cast truncates toward zero, e.g. 3.7 becomes 3.
                        iIntPolarFilter = (int)dFloatPolarWidth;

                        dSmoothParm = Math.Abs(m_dSmoothParm);

                        // The return value isn't used below; the write-back depends instead on the
                        // output having one point per filtered point.
                        iResult = m_MathToolsMgr.KernelFilter(
                                                    ref iFilterPointCount,
                                                    ref iIntPolarFilter,
                                                    0.0,
                                                    ref dSmoothParm,
                                                    rawPoints,
                                                    ref filteredPoints,
                                                    0,
                                                    m_bIsPolarFilter
                                                    );

                        // The width is written back without setting the dirty flag, so FilterWidth
                        // then reads the integer that the kernel left.
                        m_dFilterWidth = iIntPolarFilter;

                        iIndex1 = 0;

                        // If the counts differ, the copies keep their unsmoothed centers.
                        if (m_FilterPoints.Count == filteredPoints.Count)
                        {
                            foreach (IContactPoint oFilterPt in m_FilterPoints)
                            {
                                iIndex1++;
                                // Because iIndex1 is incremented first, iIndex1 - 1 is the
                                // zero-based position in filteredPoints.
                                oFilterPt.MeasBallCenter.Copy(filteredPoints[iIndex1 - 1]);
                            }
                        }
                    }

                    returnvar = m_FilterPoints;
                }
                else
                {
                    // With no input points null is returned, but the dirty flag is already clear,
                    // so the next read returns the empty m_FilterPoints instead.
                    returnvar = null;
                }

            }
            else
            {
                returnvar = m_FilterPoints;
            }

            return returnvar;
        }
    }

    public virtual bool PolarFilter
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return m_bIsPolarFilter;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            // Assigning an equal value leaves the cached result valid.
            if (m_bIsPolarFilter != value) {
                m_bIsDirty = true;
            }
            m_bIsPolarFilter = value;
        }
    }
    #endregion

    #region Methods
    public virtual IOutlierRemoval OutlierRemoval
    {
        get
        {
            return m_OutlierRemoval;
        }
    }

    #endregion

    #region IFilterUniform Members
    public virtual double FilterWidth
    {
        get
        {
            return m_dFilterWidth;
        }
        set
        {
            // An exact double comparison: any different value, however tiny the difference, forces
            // a recompute.
            if (m_dFilterWidth != value) {
                m_bIsDirty = true;
            }
            m_dFilterWidth = value;
        }
    }
    public virtual double SmoothingParameter
    {
        get
        {
            return m_dSmoothParm;
        }
        set
        {
            if (m_dSmoothParm != value) {
                m_bIsDirty = true;
            }
            m_dSmoothParm = value;
        }
    }
    #endregion
}
