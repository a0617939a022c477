/*
 * Produces a kernel-smoothed copy of contact points, rebuilt lazily when FilterPoints is read
 * after a setting has changed. Each rebuild copies the input points, skipping those flagged by an
 * attached outlier remover whose RemoveOutliers call returned 1. When the filter is active, it
 * passes the ball centers, untransformed, to the math tools manager's KernelFilter together with
 * the width, smoothing parameter and polar flag. It then writes the returned centers back onto the
 * copies.
 */
using System;
using System.Collections.Generic;

using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

internal class PCDMISFilterTriangleObj : PCDMISFilterObj, IFilterTriangle, IFilterOutlierRemoval {
    // construction
    public PCDMISFilterTriangleObj(PCDMISMathToolsManager i_MathToolsMgr, IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints) : base(i_MathToolsMgr, i_RawPoints, i_FilteredPoints) {
        m_OutlierRemoval = i_OutlierRemoval;
        // Polar filtering starts as false, since m_bIsPolarFilter is not set here and bool fields
        // default to false.
        m_dFilterWidth = 3.0;
        m_dSmoothParm = 0.0;
    }
    // input

    public override SerializableList<IPoint> FilterPoints {
        get {
            int cIndex = -1;
            if (m_bIsDirty) {
                // Cleared before the work starts. An empty input returns null once, and later
                // reads return the emptied list until a setting changes.
                m_bIsDirty = false;
                m_FilterPoints.Clear();
                int cnt = (m_InputPoints != null) ? m_InputPoints.Count : 0;
                if (cnt > 0) {
                    bool bUseOutlierRemoval = false;
                    int status = -1;
                    if (m_OutlierRemoval != null) {
                        // Only status 1 enables the per-point flags; with any other status every
                        // input point is kept.
                        status = m_OutlierRemoval.RemoveOutliers(this, m_MathToolsMgr);
                        bUseOutlierRemoval = (status == 1);
                    }
                    // Starting at -1 lets the pre-increment read flag 0 for the first point. The
                    // index moves only while flags are in use, so it stays matched to input order.
                    cIndex = -1;
                    foreach (IContactPoint point in m_InputPoints) {
                        // 012012 apply the CR conditionally, as belt-and-suspenders, in case it fails for some reason.
                        bool bNoOutlier = bUseOutlierRemoval ? !m_OutlierRemoval.OutlierIndex[++cIndex] : true;
                        if (bNoOutlier) {
                            IContactPoint goodPoint = ToolkitFactory.GetInstance().CreateIPoint("CONTACT") as IContactPoint;
                            goodPoint.Copy(point);
                            m_FilterPoints.Add(goodPoint);
                        }
                    }
                    {
                        if (m_bIsFilterActive) {
                            List<Point3> pivpts = new List<Point3>();
                            List<Point3> circpts = new List<Point3>();
                            double dSmoothParm = 0.0;
                            // This local stays 0.0; the width reaches KernelFilter through i_num.
                            double dFilterWidth = 0.0;
                            int cnt_filtered = m_FilterPoints.Count;
                            int i_num = 0;
                            cIndex = -1;

                            foreach (IContactPoint point in m_FilterPoints) {
                                pivpts.Add(new Point3(point.MeasBallCenter));
                            }

                            // Negative widths clamp to 0 and fractions truncate, so 2.9 gives 2.
                            double fWidth = (m_dFilterWidth > 0.0) ? m_dFilterWidth : 0.0;
                            i_num = (int)fWidth;
                            // Only the magnitude is passed, so a stored -0.5 goes to the filter as
                            // 0.5.
                            dSmoothParm = Math.Abs(m_dSmoothParm);
                            // KernelFilter is called whenever the filter is active, even when
                            // width and smoothing are both zero; the polar flag is passed as
                            // stored.
                            status = m_MathToolsMgr.KernelFilter(ref cnt_filtered, ref i_num, dFilterWidth, ref dSmoothParm, pivpts, ref circpts, 1, m_bIsPolarFilter);
                            // The width returned through i_num goes straight into the field,
                            // bypassing the setter, so it does not trigger another rebuild; 2.9
                            // reads back as 2 unless the filter changes it.
                            m_dFilterWidth = i_num;
                            // overwrite radius loop
                            cIndex = 0;
                            // A count mismatch leaves the copies with their unfiltered centers.
                            if (m_FilterPoints.Count == circpts.Count) {
                                foreach (IContactPoint point in m_FilterPoints) {
                                    int index = cIndex++;
                                    // overwrite measpt center (to reflect circ offset)
                                    point.MeasBallCenter.Copy(circpts[index]);
                                }
                            }
                        }
                    }
                    return m_FilterPoints;
                }// end if(cnt>0)
                else {
                    return null;
                }
            } else {
                // Unchanged settings return the cached list without refiltering.
                return m_FilterPoints;
            }
        } // end FilterPoints Get
    }
    // output
    // state

    public virtual bool PolarFilter {
        get {
            return m_bIsPolarFilter;
        }
        set {
            // The setters flag a rebuild only when the value differs, so rewriting the current
            // value keeps the cached list.
            if (m_bIsPolarFilter != value) {
                m_bIsDirty = true;
            }
            m_bIsPolarFilter = value;
        }
    }

    public virtual IOutlierRemoval OutlierRemoval {
        get {
            return m_OutlierRemoval;
        }
    }

    public virtual double FilterWidth {
        get {
            return m_dFilterWidth;
        }
        set {
            if (m_dFilterWidth != value) {
                m_bIsDirty = true;
            }
            m_dFilterWidth = value;
        }
    }

    public virtual double SmoothingParameter {
        get {
            return m_dSmoothParm;
        }
        set {
            if (m_dSmoothParm != value) {
                m_bIsDirty = true;
            }
            m_dSmoothParm = value;
        }
    }

    // data
    private IOutlierRemoval m_OutlierRemoval;                   // indices

    // filter vars
    private bool m_bIsPolarFilter;
    private double m_dFilterWidth;
    private double m_dSmoothParm;                               // [0.0 - 1.0] smoothing parameter where 0.0 is min and 1.0 is max
}
