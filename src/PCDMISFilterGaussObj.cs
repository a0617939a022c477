/*
 * Produces a Gaussian-filtered copy of a set of contact points, built lazily: reading FilterPoints
 * rebuilds the output list only after a setter has marked the object dirty. Each rebuild copies
 * the input points and drops any that an attached outlier remover flags. When the filter is
 * active, it then moves the ball centers into a 2D working frame and runs either the polar or the
 * linear ISO filter from the math tools manager. Finally it writes the filtered centers back in
 * the original frame. The setters mark the object dirty only when a value changes, so repeated
 * reads between changes return the same list.
 */
using System;
using System.Collections.Generic;

using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

internal class PCDMISFilterGaussObj : PCDMISFilterObj, IFilterGauss, IFilterOutlierRemoval {
    // construction
    public PCDMISFilterGaussObj(PCDMISMathToolsManager i_MathToolsMgr, Point3 i_Center, Point3 i_Vector, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints) : base(i_MathToolsMgr, i_RawPoints, i_FilteredPoints) {
        // This constructor has no outlier remover, so the working frame for filtering is built
        // from this center and vector.
        m_FeatureCenter = i_Center;
        m_FeatureVector = i_Vector;
        m_OutlierRemoval = null;
        m_bIsPolarFilter = true;
        m_dCutoffFrequency = 50.0;
        m_dFilterWidth = 3.0;
    }

    /// <summary>
    /// With an outlier remover attached, the working frame comes from the remover's initial vector
    /// and center, so the feature center and vector stay null.
    /// </summary>
    public PCDMISFilterGaussObj(PCDMISMathToolsManager i_MathToolsMgr, IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints) : base(i_MathToolsMgr, i_RawPoints, i_FilteredPoints) {
        m_FeatureCenter = m_FeatureVector = null;
        m_OutlierRemoval = i_OutlierRemoval;
        // Both constructors default to polar filtering, a cutoff frequency of 50 and a width of 3,
        // which the getter truncates to the integer 3 passed to the filter.
        m_bIsPolarFilter = true;
        m_dCutoffFrequency = 50.0;
        m_dFilterWidth = 3.0;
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
                        // Only a status of 1 lets the outlier flags be used; with any other status
                        // every input point is kept.
                        status = m_OutlierRemoval.RemoveOutliers(this, m_MathToolsMgr);
                        bUseOutlierRemoval = (status == 1);
                    }
                    // Starting at -1 lets the pre-increment read flag 0 for the first point. The
                    // foreach casts each input entry to IContactPoint, so an entry of another
                    // point type throws InvalidCastException.
                    cIndex = -1;
                    // OutlierIndex holds one flag per input point, in input order, with true
                    // meaning removed. The index advances only while flags are in use.
                    foreach (IContactPoint point in m_InputPoints) {
                        // 012012 apply the CR conditionally, as belt-and-suspenders, in case it fails for some reason.
                        bool bNoOutlier = bUseOutlierRemoval ? !m_OutlierRemoval.OutlierIndex[++cIndex] : true;
                        if (bNoOutlier) {
                            IContactPoint goodPoint = ToolkitFactory.GetInstance().CreateIPoint("Contact") as IContactPoint;
                            goodPoint.Copy(point);
                            m_FilterPoints.Add(goodPoint);
                        }
                    }
                    {
                        // When the filter is inactive, the outlier-cleaned copies are returned
                        // with their centers unchanged.
                        if (m_bIsFilterActive) {
                            List<Point3> holepts = new List<Point3>();
                            List<Point3> circlepts = new List<Point3>();
                            List<Point3> pivvecs = new List<Point3>();
                            List<double> radii = new List<double>();
                            double dCutoffWavelength = 0.0;
                            double dWavelength = 0.0;
                            double dCutoffFrequency = 0.0;
                            double dWidth = 0.0;
                            int cnt_filtered = m_FilterPoints.Count;
                            int i_num = 0;
                            cIndex = -1;
                            // transform points for 2D process
                            Transform TforProc = null;
                            // The 2D frame is chosen in priority order. The outlier remover's
                            // initial vector and center win whenever a remover is attached, even
                            // if its removal did not return 1. Next come the feature vector and
                            // center, and otherwise an identity transform set by Reset.
                            if (m_OutlierRemoval != null) {
                                TforProc = new Transform(m_OutlierRemoval.InitialVector, m_OutlierRemoval.InitialCenter, Transform.WorkPlanes.PLANE_EITHER);
                            } else if (m_FeatureCenter != null && m_FeatureVector != null) {
                                TforProc = new Transform(m_FeatureVector, m_FeatureCenter, Transform.WorkPlanes.PLANE_EITHER);
                            } else {
                                TforProc = new Transform();
                                TforProc.Reset();
                            }

                            foreach (IContactPoint point in m_FilterPoints) {
                                // Ball centers are transformed as points and measured vectors as
                                // directions; only the transformed centers are handed to the
                                // filter.
                                holepts.Add(TforProc.TransformPointForward(Transform.TransformOptions.TRANSFORM_POINT, point.MeasBallCenter));
                                pivvecs.Add(TforProc.TransformPointForward(Transform.TransformOptions.TRANSFORM_VECTOR, point.MeasVector));
                                radii.Add(point.ProbeRadius);
                            }

                            // The width is clamped at zero and truncated toward zero, so 3.7 gives
                            // 3 and -2 gives 0.
                            double fWidth = (m_dFilterWidth > 0.0) ? m_dFilterWidth : 0.0;
                            i_num = (int)fWidth;
                            if (m_bIsPolarFilter) {
                                double fCutFreq = (m_dCutoffFrequency > 0.0) ? m_dCutoffFrequency : 0.0;
                                dCutoffFrequency = fCutFreq;
                                // The cutoff frequency becomes an angular wavelength of 2π divided
                                // by it: the default 50 gives about 0.1257, and zero or less gives
                                // 0.
                                dWavelength = (dCutoffFrequency > 0.0) ? 2 * Math.PI / dCutoffFrequency : 0.0;
                                // With both width and cutoff at zero the filter is skipped and
                                // circlepts stays empty. The count check below then fails, so the
                                // copies keep their unfiltered centers.
                                if (i_num > 0 || dCutoffFrequency > 0.0) {
                                    status = m_MathToolsMgr.ISOPolarFilter(ref cnt_filtered, ref i_num, dWidth, ref dWavelength, holepts, ref circlepts);
                                } else {
                                    status = 1;
                                }
                                // The width returned through i_num is written straight into the
                                // field, bypassing the setter, so it does not mark the object
                                // dirty. A width of 3.7 reads back as 3 after a rebuild unless the
                                // filter changes i_num.
                                m_dFilterWidth = i_num;

                            } else {
                                double fCutWave = (m_dCutoffWavelength > 0.0) ? m_dCutoffWavelength : 0.0;
                                dCutoffWavelength = fCutWave;
                                if (i_num > 0 || dCutoffWavelength > 0.0) {
                                    // The linear branch uses the stored cutoff wavelength as given
                                    // and ignores the cutoff frequency.
                                    status = m_MathToolsMgr.ISOLinearFilter(ref cnt_filtered, ref i_num, dWidth, ref dCutoffWavelength, holepts, ref circlepts);
                                } else {
                                    status = 1;
                                }
                                m_dFilterWidth = i_num;

                                // resize m_FilterPoints list
                                if (m_FilterPoints.Count == circlepts.Count + (i_num * 2)) {
                                    // When the filter returns i_num fewer points at each end, the
                                    // same number of copies is dropped from each end so that
                                    // indices line up: 100 points with i_num 3 and 94 results
                                    // leave 94 copies.
                                    for (int i = 0; i < i_num; ++i) {
                                        m_FilterPoints.RemoveAt(m_FilterPoints.Count - 1);
                                        m_FilterPoints.RemoveAt(0);
                                    }
                                }
                            }
                            // overwrite radius loop
                            cIndex = 0;
                            // Centers are replaced only when the counts match one for one;
                            // otherwise the copies keep their unfiltered centers.
                            if (m_FilterPoints.Count == circlepts.Count) {
                                foreach (IContactPoint point in m_FilterPoints) {
                                    int index = cIndex++;
                                    // overwrite measpt center (to apply circ offset from pivot tip to center)
                                    point.MeasBallCenter.Copy(TforProc.TransformPointBack(Transform.TransformOptions.TRANSFORM_POINT, circlepts[index]));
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

    public virtual bool PolarFilter {
        get {
            return m_bIsPolarFilter;
        }
        set {
            if (m_bIsPolarFilter != value) {
                // Each setter compares before assigning, so writing the current value keeps the
                // cached result.
                m_bIsDirty = true;
            }
            m_bIsPolarFilter = value;
        }
    }

    public virtual double CutoffFrequency {
        get {
            return m_dCutoffFrequency;
        }
        set {
            if (m_dCutoffFrequency != value) {
                m_bIsDirty = true;
            }
            m_dCutoffFrequency = value;
        }
    }

    public virtual double CutoffWavelength {
        get {
            return m_dCutoffWavelength;
        }
        set {
            // The wavelength is read only when PolarFilter is false, yet changing it still forces
            // a rebuild.
            if (m_dCutoffWavelength != value) {
                m_bIsDirty = true;
            }
            m_dCutoffWavelength = value;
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

    // data
    private IOutlierRemoval m_OutlierRemoval;                   // indices

    // filter vars
    private bool m_bIsPolarFilter;
    private double m_dCutoffFrequency;
    /// <summary>
    /// Neither constructor sets this field, so it starts at 0.0 and the linear branch skips
    /// filtering until a wavelength or width is set.
    /// </summary>
    private double m_dCutoffWavelength;
    private double m_dFilterWidth;

    // feature vars
    private Point3 m_FeatureCenter, m_FeatureVector;
}
