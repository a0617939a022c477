/*
 * Produces a spline-smoothed copy of contact points, rebuilt lazily when FilterPoints is read
 * after a setting has changed. Each rebuild copies every input point. When the filter is active,
 * it passes the ball centers, in their own coordinates, to the math tools manager's spline filter
 * and writes the returned centers back onto the copies.
 */
using System;
using System.Collections.Generic;

using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

internal class PCDMISFilterSplineObj : PCDMISFilterObj, IFilterSpline, IFilterOutlierRemoval {
    // construction
    public PCDMISFilterSplineObj(PCDMISMathToolsManager i_MathToolsMgr, IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints) : base(i_MathToolsMgr, i_RawPoints, i_FilteredPoints) {
        m_OutlierRemoval = i_OutlierRemoval;
        m_dSmoothParm = 0.0;
    }
    // input

    public override SerializableList<IPoint> FilterPoints {
        get {
            int cIndex = -1;
            if (m_bIsDirty) {
                // The dirty flag is cleared before the work starts, so an empty input returns null
                // once and later reads return the emptied list.
                m_bIsDirty = false;
                m_FilterPoints.Clear();
                int cnt = (m_InputPoints != null) ? m_InputPoints.Count : 0;
                if (cnt > 0) {
                    int status = -1;

                    {
                        cIndex = -1;
                        // Every input point is kept, with no outlier flags applied; the foreach
                        // cast throws InvalidCastException for any entry that is not an
                        // IContactPoint.
                        foreach (IContactPoint point in m_InputPoints) {
                            IContactPoint goodPoint = ToolkitFactory.GetInstance().CreateIPoint("CONTACT") as IContactPoint;
                            goodPoint.Copy(point);
                            m_FilterPoints.Add(goodPoint);
                        }
                    }
                    {
                        if (m_bIsFilterActive) {
                            List<Point3> pivpts = new List<Point3>();
                            List<Point3> circpts = new List<Point3>();
                            int cnt_filtered = m_FilterPoints.Count;
                            cIndex = -1;
                            foreach (IContactPoint point in m_FilterPoints) {
                                pivpts.Add(new Point3(point.MeasBallCenter));
                            }

                            // Only the magnitude of the stored parameter is passed, so -0.4 goes
                            // to the filter as 0.4.
                            double dSmoothParm = Math.Abs(m_dSmoothParm);
                            status = m_MathToolsMgr.SplineFilter(cnt_filtered, pivpts, ref circpts, ref dSmoothParm);
                            if (status == 1) {
                                // On status 1 the parameter value returned by the filter is stored
                                // directly, bypassing the setter so that no rebuild is triggered;
                                // on any other status the stored value stays as it was.
                                m_dSmoothParm = dSmoothParm;
                            }
                            // overwrite radius loop
                            cIndex = 0;
                            // If the filter returns a different number of points, the copies keep
                            // their original centers.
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
                // With no change since the last rebuild, the stored list is returned as is.
                return m_FilterPoints;
            }
        } // end FilterPoints Get
    }
    // output
    // state

    public virtual IOutlierRemoval OutlierRemoval {
        get {
            return m_OutlierRemoval;
        }
    }

    public virtual double SmoothingParameter {
        get {
            return m_dSmoothParm;
        }
        set {
            // Only a real change marks the result for rebuild.
            if (m_dSmoothParm != value) {
                m_bIsDirty = true;
            }
            m_dSmoothParm = value;
        }
    }

    // data
    private IOutlierRemoval m_OutlierRemoval;                   // indices

    // filter vars
    private double m_dSmoothParm;                           // [0.0 - 1.0] smoothing parameter where 0.0 is min and 1.0 is max
}
