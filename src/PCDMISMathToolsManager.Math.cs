using System;
using System.Collections.Generic;

using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

/// <summary>
/// The full forms that the shortcuts forward to, and the profile filters that the filter objects
/// call. Status 1 means success, 0 failure.
/// </summary>
internal partial class PCDMISMathToolsManager
{
    /// <summary>
    /// Projects the point onto the plane and the direction into it (unit length). The point is
    /// always projected (a null direction gives a null one); 0 when the plane vector is zero or the
    /// direction stands normal to the plane.
    /// The last argument has no meaning here.
    /// </summary>
    public virtual int ProjectObjectPlane(Point3 i_obj_ctr, Point3 i_obj_vec, Point3 i_pln_ctr, Point3 i_pln_vec, ref Point3 o_ctr, ref Point3 o_vec, int i_nOption)
    {
        Point3 n = Unit(i_pln_vec);
        if (n == null)
        {
            return 0;
        }
        o_ctr = Add(i_obj_ctr, n, -Dot(Sub(i_obj_ctr, i_pln_ctr), n));
        o_vec = (i_obj_vec != null) ? Unit(Add(i_obj_vec, n, -Dot(i_obj_vec, n))) : null;
        return (i_obj_vec == null || o_vec != null) ? 1 : 0;
    }

    /// <summary>
    /// Circle 2's centre is taken into the plane of circle 1 (normal i_CirVec). o_MidPnt is the
    /// midpoint of the common chord; o_IntPnt the intersection point on the side of
    /// i_CirVec x (c2 - c1), or the other one when the last argument is 1. 0 when they do not meet.
    /// </summary>
    public virtual int IntersectCircleCircle(List<Point3> i_Ctrs, Point3 i_CirVec, List<double> i_Diams, ref Point3 o_MidPnt, ref Point3 o_IntPnt, int i_nOption)
    {
        Point3 n = Unit(i_CirVec);
        if (n == null || i_Ctrs == null || i_Diams == null || i_Ctrs.Count < 2 || i_Diams.Count < 2)
        {
            return 0;
        }
        Point3 c2 = Sub(i_Ctrs[1], i_Ctrs[0]);
        c2 = Add(c2, n, -Dot(c2, n));
        double d = Norm(c2);
        double r1 = i_Diams[0] / 2.0;
        double r2 = i_Diams[1] / 2.0;
        if (d < 1e-12 || d > r1 + r2 || d < Math.Abs(r1 - r2))
        {
            return 0;
        }
        Point3 u = Scale(c2, 1.0 / d);
        double a = (d * d + r1 * r1 - r2 * r2) / (2.0 * d);
        double h = Math.Sqrt(Math.Max(0.0, r1 * r1 - a * a)) * (i_nOption == 1 ? -1.0 : 1.0);
        o_MidPnt = Add(i_Ctrs[0], u, a);
        o_IntPnt = Add(o_MidPnt, Cross(n, u), h);
        return 1;
    }

    /// <summary>
    /// Line 2 runs from i_ln2_start to i_ln2_end when the last argument is 1, else from
    /// i_ln2_start along i_ln2_vec. o_int_pnt is the meeting point, or for skew lines the midpoint
    /// of their common perpendicular; o_int_vec the unit line1 x line2. 0 for parallel lines.
    /// </summary>
    public virtual int IntersectLineLine(Point3 i_ln1_start, Point3 i_ln1_vec, Point3 i_ln2_start, Point3 i_ln2_end, Point3 i_ln2_vec, ref Point3 o_int_pnt, ref Point3 o_int_vec, int i_nOption)
    {
        Point3 u = Unit(i_ln1_vec);
        Point3 v = Unit(i_nOption != 1 ? i_ln2_vec : (i_ln2_end != null ? Sub(i_ln2_end, i_ln2_start) : null));
        Point3 n = (u != null && v != null) ? Unit(Cross(u, v)) : null;
        if (n == null)
        {
            return 0;
        }
        Point3 w = Sub(i_ln1_start, i_ln2_start);
        double b = Dot(u, v);
        double d = Dot(u, w);
        double e = Dot(v, w);
        double den = 1.0 - b * b;
        Point3 p1 = Add(i_ln1_start, u, (b * e - d) / den);
        Point3 p2 = Add(i_ln2_start, v, (e - b * d) / den);
        o_int_pnt = Scale(Add(p1, p2, 1.0), 0.5);
        o_int_vec = n;
        return 1;
    }

    /// <summary>
    /// Circle in the XY plane of the points (algebraic least squares), Z at the mean of the kept
    /// points. Deviation: distance from the centre minus the radius.
    /// </summary>
    public virtual int LeastSquareRemoveCircularOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr,
                                        ref double io_dRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_dInitXYZ,
                                        double i_dInitDiam, bool i_bUseInitialInfo, bool i_bUseVectors)
    {
        Point3 ctr = null;
        double rad = 0.0;
        int status = RemoveOutliers(Compensate(i_x, i_T, i_dTipRadii, null), 3, i_dStdDevMultiplier, ref o_bRemovedIndices, ref o_nNumValidInputs, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
            kept =>
            {
                double[] mean = Mean(kept);
                double[] s = LeastSquares(kept, p => new[] { p.X - mean[0], p.Y - mean[1], 1.0 }, p => -Sq(p.X - mean[0]) - Sq(p.Y - mean[1]));
                if (s == null)
                {
                    return null;
                }
                ctr = new Point3(mean[0] - s[0] / 2.0, mean[1] - s[1] / 2.0, mean[2]);
                rad = Math.Sqrt(Math.Max(0.0, Sq(s[0] / 2.0) + Sq(s[1] / 2.0) - s[2]));
                return p => Math.Sqrt(Sq(p.X - ctr.X) + Sq(p.Y - ctr.Y)) - rad;
            });
        if (status == 1)
        {
            io_dCntr = ctr;
            io_dRad = rad;
        }
        return status;
    }

    /// <summary>
    /// Ellipse in the XY plane (algebraic conic fit); io_dTheta is the major axis angle from X,
    /// io_dARad and io_dBRad the semi-axes (a >= b). Deviation: radial distance from the ellipse.
    /// </summary>
    public virtual int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs,
                                        ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad,
                                        double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                        Point3 i_dInitXYZ, double i_dInitTheta, double i_dInitDiam_a, double i_dInitDiam_b, bool i_bUseInitialInfo, bool i_bUseVectors)
    {
        Point3 ctr = null;
        double theta = 0.0;
        double ra = 0.0;
        double rb = 0.0;
        int status = RemoveOutliers(Compensate(i_x, i_T, i_dTipRadii, null), 5, i_dStdDevMultiplier, ref o_bRemovedIndices, ref o_nNumValidInputs, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
            kept =>
            {
                double[] m = Mean(kept);
                // A u^2 + B uv + C v^2 + D u + E v = 1 around the mean
                double[] s = LeastSquares(kept, p => new[] { Sq(p.X - m[0]), (p.X - m[0]) * (p.Y - m[1]), Sq(p.Y - m[1]), p.X - m[0], p.Y - m[1] }, p => 1.0);
                double det = (s != null) ? 4.0 * s[0] * s[2] - s[1] * s[1] : 0.0;
                if (det <= 0.0)
                {
                    return null;
                }
                double x0 = (s[1] * s[4] - 2.0 * s[2] * s[3]) / det;
                double y0 = (s[1] * s[3] - 2.0 * s[0] * s[4]) / det;
                double f0 = -1.0 + (s[3] * x0 + s[4] * y0) / 2.0;
                double t = 0.5 * Math.Atan2(s[1], s[0] - s[2]);
                double c = Math.Cos(t);
                double sn = Math.Sin(t);
                double l1 = s[0] * c * c + s[1] * c * sn + s[2] * sn * sn;
                double l2 = s[0] * sn * sn - s[1] * c * sn + s[2] * c * c;
                if (f0 >= 0.0 || l1 <= 0.0 || l2 <= 0.0)
                {
                    return null;
                }
                ra = Math.Sqrt(-f0 / l1);
                rb = Math.Sqrt(-f0 / l2);
                if (ra < rb)
                {
                    double r = ra; ra = rb; rb = r;
                    t += Math.PI / 2.0;
                }
                theta = t - Math.PI * Math.Round(t / Math.PI);
                ctr = new Point3(m[0] + x0, m[1] + y0, m[2]);
                return p =>
                {
                    double dx = p.X - ctr.X;
                    double dy = p.Y - ctr.Y;
                    double phi = Math.Atan2(dy, dx) - theta;
                    return Math.Sqrt(dx * dx + dy * dy) - ra * rb / Math.Sqrt(Sq(rb * Math.Cos(phi)) + Sq(ra * Math.Sin(phi)));
                };
            });
        if (status == 1)
        {
            io_dCntr = ctr;
            io_dTheta = theta;
            io_dARad = ra;
            io_dBRad = rb;
        }
        return status;
    }

    /// <summary>
    /// 3D least-squares line. Its centroid and unit direction are written into i_dCntr and i_dVect
    /// when they are given (turned to i_initVector with i_bUseInitialInfo); o_dLength is the extent
    /// of the kept points along it. Deviation: distance from the line, negative on the side opposite
    /// i_compRefVector when that is given. i_bUseCompRefVector compensates along i_compRefVector
    /// instead of the point vectors.
    /// </summary>
    public virtual int LeastSquareRemoveLineOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, Point3 i_compRefVector,
                                                ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect,
                                                ref double o_dLength, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                                Point3 i_initXYZ, Point3 i_initVector, bool i_bUseInitialInfo, bool i_bUseVectors, bool i_bUseCompRefVector)
    {
        Point3 ctr = null;
        Point3 dir = null;
        double length = 0.0;
        int status = RemoveOutliers(Compensate(i_x, i_v, i_dTipRadii, i_bUseCompRefVector ? i_compRefVector : null), 2, i_dStdDevMultiplier, ref o_bRemovedIndices, ref o_nNumValidInputs, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
            kept =>
            {
                dir = PrincipalAxis(kept, true, out ctr, i_bUseInitialInfo ? i_initVector : null);
                double lo = double.MaxValue;
                double hi = double.MinValue;
                foreach (Point3 p in kept)
                {
                    lo = Math.Min(lo, Dot(Sub(p, ctr), dir));
                    hi = Math.Max(hi, Dot(Sub(p, ctr), dir));
                }
                length = hi - lo;
                return p =>
                {
                    Point3 off = Sub(p, ctr);
                    off = Add(off, dir, -Dot(off, dir));
                    return (i_compRefVector != null && Dot(off, i_compRefVector) < 0.0) ? -Norm(off) : Norm(off);
                };
            });
        if (status == 1)
        {
            i_dCntr?.Copy(ctr);
            i_dVect?.Copy(dir);
            o_dLength = length;
        }
        return status;
    }

    /// <summary>
    /// Least-squares plane. Its centroid and unit normal are written into i_dCntr and i_dVect when
    /// they are given (the normal turned to i_initVector with i_bUseInitialInfo). Deviation: signed
    /// distance along the normal.
    /// </summary>
    public virtual int LeastSquareRemovePlaneOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices,
                                                Point3 i_dCntr, Point3 i_dVect,
                                                double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                                Point3 i_initXYZ, Point3 i_initVector, bool i_bUseInitialInfo, bool i_bUseVectors)
    {
        Point3 ctr = null;
        Point3 nrm = null;
        int status = RemoveOutliers(Compensate(i_x, i_v, i_dTipRadii, null), 3, i_dStdDevMultiplier, ref o_bRemovedIndices, ref o_nNumValidInputs, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
            kept =>
            {
                nrm = PrincipalAxis(kept, false, out ctr, i_bUseInitialInfo ? i_initVector : null);
                return p => Dot(Sub(p, ctr), nrm);
            });
        if (status == 1)
        {
            i_dCntr?.Copy(ctr);
            i_dVect?.Copy(nrm);
        }
        return status;
    }

    /// <summary>
    /// Gaussian profile filter of a closed profile: the radii around the Z axis are filtered over
    /// the angle (radians, wrapping) with the cutoff io_dWavelength; same count out. Without a
    /// cutoff it is (2 width + 1) point spacings and is handed back.
    /// </summary>
    public virtual int ISOPolarFilter(ref int io_nNumPnts, ref int io_nWidth, double i_dWidth, ref double io_dWavelength, List<Point3> i_Pnts, ref List<Point3> o_Pnts)
    {
        return RadialFilter(ref io_nNumPnts, ref io_nWidth, ref io_dWavelength, i_Pnts, ref o_Pnts, true);
    }

    /// <summary>
    /// Gaussian profile filter of an open profile: the offsets from the least-squares line are
    /// filtered along it with the cutoff io_dWavelength (length units); io_nWidth points are dropped
    /// at each end (none, and io_nWidth becomes 0, when too few points).
    /// </summary>
    public virtual int ISOLinearFilter(ref int io_nNumPnts, ref int io_nWidth, double i_dWidth, ref double io_dWavelength, List<Point3> i_Pnts, ref List<Point3> o_Pnts)
    {
        if (i_Pnts == null || i_Pnts.Count < 2)
        {
            return 0;
        }
        Point3 ctr;
        Point3 dir = PrincipalAxis(i_Pnts, true, out ctr, null);
        double[] t = new double[i_Pnts.Count];
        double[][] off = { new double[t.Length], new double[t.Length], new double[t.Length] };
        for (int i = 0; i < t.Length; i++)
        {
            Point3 d = Sub(i_Pnts[i], ctr);
            t[i] = Dot(d, dir);
            d = Add(d, dir, -Dot(d, dir));
            off[0][i] = d.X; off[1][i] = d.Y; off[2][i] = d.Z;
        }
        io_dWavelength = Cutoff(io_dWavelength, io_nWidth, Math.Abs(t[t.Length - 1] - t[0]) / (t.Length - 1));
        for (int k = 0; k < 3; k++)
        {
            off[k] = Gauss(t, off[k], io_dWavelength, 0.0);
        }
        List<Point3> result = new List<Point3>();
        for (int i = 0; i < t.Length; i++)
        {
            result.Add(Add(Add(ctr, dir, t[i]), new Point3(off[0][i], off[1][i], off[2][i]), 1.0));
        }
        return Output(result, ref io_nWidth, ref io_nNumPnts, ref o_Pnts);
    }

    /// <summary>
    /// Points around the Z axis: the radii are filtered with a Gaussian over the unwrapped angle
    /// (open profile, cutoff i_dNPW in radians, handed back in io_dAlpha); io_nWidth points are
    /// dropped at each end as in the linear filter.
    /// </summary>
    public virtual int CylindricalFilter(ref int io_nNumPnts, ref int io_nWidth, double i_dNPW, ref double io_dAlpha, List<Point3> i_Pnts, ref List<Point3> o_Pnts)
    {
        io_dAlpha = i_dNPW;
        return RadialFilter(ref io_nNumPnts, ref io_nWidth, ref io_dAlpha, i_Pnts, ref o_Pnts, false);
    }

    /// <summary>
    /// Smoothing spline of each coordinate over the point index: minimises
    /// (1 - p) sum (w - z)^2 + p sum (second difference of w)^2; p is clamped to 0..1 and handed back.
    /// </summary>
    public virtual int SplineFilter(int i_nNumPnts, List<Point3> i_Pnts, ref List<Point3> o_Pnts, ref double io_dSmoothParm)
    {
        if (i_Pnts == null || i_Pnts.Count == 0)
        {
            return 0;
        }
        io_dSmoothParm = Math.Min(1.0, Math.Max(0.0, io_dSmoothParm));
        double beta = Math.Min(io_dSmoothParm, 1.0 - 1e-6) / (1.0 - Math.Min(io_dSmoothParm, 1.0 - 1e-6));
        int n = i_Pnts.Count;
        double[][] w = new double[3][];
        for (int k = 0; k < 3; k++)
        {
            double[,] a = new double[n, 5];
            double[] z = new double[n];
            for (int i = 0; i < n; i++)
            {
                a[i, 2] = 1.0;
                z[i] = i_Pnts[i][k];
            }
            double[] q = { 1.0, -2.0, 1.0 };
            for (int r = 0; r + 2 < n; r++)
            {
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        a[r + i, j - i + 2] += beta * q[i] * q[j];
                    }
                }
            }
            w[k] = SolveBand(a, z, 2);
        }
        List<Point3> result = new List<Point3>();
        for (int i = 0; i < n; i++)
        {
            result.Add(new Point3(w[0][i], w[1][i], w[2][i]));
        }
        int width = 0;
        return Output(result, ref width, ref i_nNumPnts, ref o_Pnts);
    }

    /// <summary>
    /// Kernel 1 is the triangle, 0 the uniform kernel; a polar profile wraps around.
    /// Weighted mean of the io_nWidth neighbours on each side (fewer at the ends of an open
    /// profile), same count out. A width of 0 is taken from the smoothing parameter (p times half
    /// the count) and handed back; 0 and 0 leave the points as they are.
    /// </summary>
    public virtual int KernelFilter(ref int io_nNumPnts, ref int io_nWidth, double i_dWidth, ref double io_dSmoothParm, List<Point3> i_Pnts, ref List<Point3> o_Pnts, int i_nKernel, bool i_bPolar)
    {
        if (i_Pnts == null || i_Pnts.Count == 0)
        {
            return 0;
        }
        int n = i_Pnts.Count;
        if (io_nWidth <= 0)
        {
            io_nWidth = (int)Math.Round(Math.Min(1.0, io_dSmoothParm) * (n - 1) / 2.0);
        }
        io_nWidth = Math.Min(io_nWidth, (n - 1) / 2);
        List<Point3> result = new List<Point3>();
        for (int i = 0; i < n; i++)
        {
            Point3 sum = new Point3();
            double sw = 0.0;
            for (int k = -io_nWidth; k <= io_nWidth; k++)
            {
                int j = i_bPolar ? (i + k + n) % n : i + k;
                if (j < 0 || j >= n)
                {
                    continue;
                }
                double wk = (i_nKernel == 1) ? io_nWidth + 1 - Math.Abs(k) : 1.0;
                sum = Add(sum, i_Pnts[j], wk);
                sw += wk;
            }
            result.Add(Scale(sum, 1.0 / sw));
        }
        int width = 0;
        return Output(result, ref width, ref io_nNumPnts, ref o_Pnts);
    }

    #region Filter creation

    public virtual IFilterGauss CreateGaussFilter(Point3 i_Center, Point3 i_Vector, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints)
    {
        return new PCDMISFilterGaussObj(this, i_Center, i_Vector, i_RawPoints, i_FilteredPoints);
    }

    public virtual IFilterGauss CreateGaussFilter(IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints)
    {
        return new PCDMISFilterGaussObj(this, i_OutlierRemoval, i_RawPoints, i_FilteredPoints);
    }

    public virtual IFilterCylindrical CreateCylindricalFilter(Point3 i_Center, Point3 i_Vector, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints)
    {
        return new PCDMISFilterCylindricalObj(this, i_Center, i_Vector, i_RawPoints, i_FilteredPoints);
    }

    public virtual IFilterCylindrical CreateCylindricalFilter(IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints)
    {
        return new PCDMISFilterCylindricalObj(this, i_OutlierRemoval, i_RawPoints, i_FilteredPoints);
    }

    public virtual IFilterSpline CreateSplineFilter(IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints)
    {
        return new PCDMISFilterSplineObj(this, i_OutlierRemoval, i_RawPoints, i_FilteredPoints);
    }

    public virtual IFilterTriangle CreateTriangleFilter(IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints)
    {
        return new PCDMISFilterTriangleObj(this, i_OutlierRemoval, i_RawPoints, i_FilteredPoints);
    }

    public virtual IFilterUniform CreateUniformFilter(IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints)
    {
        return new PCDMISFilterUniformObj(this, i_OutlierRemoval, i_RawPoints, i_FilteredPoints);
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Fits the kept points (i_fit returns the deviation of a point from the fit, or null when the
    /// fit fails), flags the kept points beyond multiplier x standard deviation in o_bRemoved (true =
    /// removed, one flag per point) and refits until no new point is flagged. Statistics over the
    /// kept points. 0 with too few points or a failed fit.
    /// </summary>
    private static int RemoveOutliers(List<Point3> i_x, int i_nMinPnts, double i_dMultiplier, ref List<bool> o_bRemoved, ref int o_nNumValid, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                      Func<List<Point3>, Func<Point3, double>> i_fit)
    {
        if (o_bRemoved == null)
        {
            o_bRemoved = new List<bool>();
        }
        o_bRemoved.Clear();
        int n = (i_x != null) ? i_x.Count : 0;
        for (int i = 0; i < n; i++)
        {
            o_bRemoved.Add(false);
        }
        o_nNumValid = n;
        if (n < i_nMinPnts)
        {
            return 0;
        }
        while (true)
        {
            List<Point3> kept = new List<Point3>();
            for (int i = 0; i < n; i++)
            {
                if (!o_bRemoved[i])
                {
                    kept.Add(i_x[i]);
                }
            }
            Func<Point3, double> dev = i_fit(kept);
            if (dev == null)
            {
                return 0;
            }
            double sum = 0.0;
            double max = double.MinValue;
            double min = double.MaxValue;
            foreach (Point3 p in kept)
            {
                double d = dev(p);
                sum += d * d;
                max = Math.Max(max, d);
                min = Math.Min(min, d);
            }
            double std = Math.Sqrt(sum / kept.Count);
            List<int> flag = new List<int>();
            for (int i = 0; i < n && i_dMultiplier > 0.0; i++)
            {
                if (!o_bRemoved[i] && Math.Abs(dev(i_x[i])) > i_dMultiplier * std + 1e-9)
                {
                    flag.Add(i);
                }
            }
            if (flag.Count == 0 || kept.Count - flag.Count < i_nMinPnts)
            {
                o_nNumValid = kept.Count;
                o_dMaxDev = max;
                o_dMinDev = min;
                o_dStdDev = std;
                return 1;
            }
            foreach (int i in flag)
            {
                o_bRemoved[i] = true;
            }
        }
    }

    /// <summary>
    /// Ball centres moved by their tip radius against their vector (or i_ref when given) onto the
    /// surface; unchanged where no radius or vector is given.
    /// </summary>
    private static List<Point3> Compensate(List<Point3> i_x, List<Point3> i_v, List<double> i_r, Point3 i_ref)
    {
        if (i_x == null)
        {
            return null;
        }
        List<Point3> result = new List<Point3>();
        for (int i = 0; i < i_x.Count; i++)
        {
            Point3 v = Unit(i_ref ?? ((i_v != null && i < i_v.Count) ? i_v[i] : null));
            double r = (i_r != null && i < i_r.Count) ? i_r[i] : 0.0;
            result.Add(v != null ? Add(i_x[i], v, -r) : new Point3(i_x[i]));
        }
        return result;
    }

    /// <summary>
    /// Centroid and the principal axis of the points: the largest spread (a line) or the smallest
    /// (a plane normal), turned to i_toward when given.
    /// </summary>
    private static Point3 PrincipalAxis(List<Point3> i_x, bool i_bLargest, out Point3 o_ctr, Point3 i_toward)
    {
        double[] m = Mean(i_x);
        o_ctr = new Point3(m[0], m[1], m[2]);
        double[,] a = new double[3, 3];
        double[,] v = { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };
        foreach (Point3 p in i_x)
        {
            for (int r = 0; r < 3; r++)
            {
                for (int c = 0; c < 3; c++)
                {
                    a[r, c] += (p[r] - m[r]) * (p[c] - m[c]);
                }
            }
        }
        // Jacobi rotations
        for (int sweep = 0; sweep < 20; sweep++)
        {
            for (int p = 0; p < 2; p++)
            {
                for (int q = p + 1; q < 3; q++)
                {
                    double t = 0.5 * Math.Atan2(2.0 * a[p, q], a[p, p] - a[q, q]);
                    double[,] rot = { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };
                    rot[p, p] = rot[q, q] = Math.Cos(t);
                    rot[q, p] = Math.Sin(t);
                    rot[p, q] = -rot[q, p];
                    a = Mul(Mul(rot, a, true), rot, false);
                    v = Mul(v, rot, false);
                }
            }
        }
        int k = 0;
        for (int i = 1; i < 3; i++)
        {
            if (i_bLargest ? a[i, i] > a[k, k] : a[i, i] < a[k, k])
            {
                k = i;
            }
        }
        Point3 axis = new Point3(v[0, k], v[1, k], v[2, k]);
        return (i_toward != null && Dot(axis, i_toward) < 0.0) ? Scale(axis, -1.0) : axis;
    }

    private static double[,] Mul(double[,] i_a, double[,] i_b, bool i_bTransposeA)
    {
        double[,] result = new double[3, 3];
        for (int r = 0; r < 3; r++)
        {
            for (int c = 0; c < 3; c++)
            {
                for (int k = 0; k < 3; k++)
                {
                    result[r, c] += (i_bTransposeA ? i_a[k, r] : i_a[r, k]) * i_b[k, c];
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Least squares of row(p) . s = rhs(p) over the points by the normal equations; null when
    /// singular.
    /// </summary>
    private static double[] LeastSquares(List<Point3> i_x, Func<Point3, double[]> i_row, Func<Point3, double> i_rhs)
    {
        int m = i_row(i_x[0]).Length;
        double[,] a = new double[m, m + 1];
        foreach (Point3 p in i_x)
        {
            double[] row = i_row(p);
            for (int r = 0; r < m; r++)
            {
                for (int c = 0; c < m; c++)
                {
                    a[r, c] += row[r] * row[c];
                }
                a[r, m] += row[r] * i_rhs(p);
            }
        }
        for (int c = 0; c < m; c++)
        {
            int piv = c;
            for (int r = c + 1; r < m; r++)
            {
                if (Math.Abs(a[r, c]) > Math.Abs(a[piv, c]))
                {
                    piv = r;
                }
            }
            if (Math.Abs(a[piv, c]) < 1e-12)
            {
                return null;
            }
            for (int k = 0; k <= m; k++)
            {
                double t = a[c, k]; a[c, k] = a[piv, k]; a[piv, k] = t;
            }
            for (int r = 0; r < m; r++)
            {
                double f = (r != c) ? a[r, c] / a[c, c] : 0.0;
                for (int k = c; k <= m; k++)
                {
                    a[r, k] -= f * a[c, k];
                }
            }
        }
        double[] s = new double[m];
        for (int r = 0; r < m; r++)
        {
            s[r] = a[r, m] / a[r, r];
        }
        return s;
    }

    /// <summary>
    /// Solves a banded system without pivoting (symmetric positive definite); i_a[i, j - i + k]
    /// holds element (i, j).
    /// </summary>
    private static double[] SolveBand(double[,] i_a, double[] i_b, int k)
    {
        int n = i_b.Length;
        double[] x = (double[])i_b.Clone();
        for (int i = 0; i < n; i++)
        {
            for (int r = i + 1; r <= Math.Min(n - 1, i + k); r++)
            {
                double f = i_a[r, i - r + k] / i_a[i, k];
                for (int c = i; c <= Math.Min(n - 1, i + k); c++)
                {
                    i_a[r, c - r + k] -= f * i_a[i, c - i + k];
                }
                x[r] -= f * x[i];
            }
        }
        for (int i = n - 1; i >= 0; i--)
        {
            for (int c = i + 1; c <= Math.Min(n - 1, i + k); c++)
            {
                x[i] -= i_a[i, c - i + k] * x[c];
            }
            x[i] /= i_a[i, k];
        }
        return x;
    }

    /// <summary>
    /// Radii around the Z axis filtered with a Gaussian over the angle: closed (wrapping at 2 pi) or
    /// open (unwrapped angle, io_nWidth points dropped at each end). Heights and angles stay.
    /// </summary>
    private static int RadialFilter(ref int io_nNumPnts, ref int io_nWidth, ref double io_dCutoff, List<Point3> i_Pnts, ref List<Point3> o_Pnts, bool i_bClosed)
    {
        if (i_Pnts == null || i_Pnts.Count < 2)
        {
            return 0;
        }
        int n = i_Pnts.Count;
        double[] phi = new double[n];
        double[] r = new double[n];
        for (int i = 0; i < n; i++)
        {
            phi[i] = Math.Atan2(i_Pnts[i].Y, i_Pnts[i].X);
            if (!i_bClosed && i > 0)
            {
                phi[i] = phi[i - 1] + Math.IEEERemainder(phi[i] - phi[i - 1], 2.0 * Math.PI);
            }
            r[i] = Math.Sqrt(Sq(i_Pnts[i].X) + Sq(i_Pnts[i].Y));
        }
        io_dCutoff = Cutoff(io_dCutoff, io_nWidth, i_bClosed ? 2.0 * Math.PI / n : Math.Abs(phi[n - 1] - phi[0]) / (n - 1));
        r = Gauss(phi, r, io_dCutoff, i_bClosed ? 2.0 * Math.PI : 0.0);
        List<Point3> result = new List<Point3>();
        for (int i = 0; i < n; i++)
        {
            result.Add(new Point3(r[i] * Math.Cos(phi[i]), r[i] * Math.Sin(phi[i]), i_Pnts[i].Z));
        }
        int width = 0;
        return i_bClosed ? Output(result, ref width, ref io_nNumPnts, ref o_Pnts) : Output(result, ref io_nWidth, ref io_nNumPnts, ref o_Pnts);
    }

    /// <summary>
    /// The cutoff as given, or (2 width + 1) spacings when none is given.
    /// </summary>
    private static double Cutoff(double i_dCutoff, int i_nWidth, double i_dSpacing)
    {
        return (i_dCutoff > 0.0) ? i_dCutoff : (2 * Math.Max(i_nWidth, 0) + 1) * i_dSpacing;
    }

    /// <summary>
    /// ISO 16610-21 Gaussian weighting s(x) = exp(-pi (x / (alpha lambda_c))^2), alpha =
    /// sqrt(ln 2 / pi), normalised over the points; distances wrap with a period > 0.
    /// </summary>
    private static double[] Gauss(double[] i_t, double[] i_v, double i_dCutoff, double i_dPeriod)
    {
        double[] result = (double[])i_v.Clone();
        double a = Math.Sqrt(Math.Log(2.0) / Math.PI) * i_dCutoff;
        for (int i = 0; i < i_t.Length && a > 0.0; i++)
        {
            double sw = 0.0;
            double s = 0.0;
            for (int j = 0; j < i_t.Length; j++)
            {
                double dx = (i_dPeriod > 0.0) ? Math.IEEERemainder(i_t[j] - i_t[i], i_dPeriod) : i_t[j] - i_t[i];
                double w = Math.Exp(-Math.PI * Sq(dx / a));
                sw += w;
                s += w * i_v[j];
            }
            result[i] = s / sw;
        }
        return result;
    }

    /// <summary>
    /// Fills the caller's list with the points less io_nWidth at each end (io_nWidth becomes 0 when
    /// that would leave none) and sets the count.
    /// </summary>
    private static int Output(List<Point3> i_Pnts, ref int io_nWidth, ref int o_nNumPnts, ref List<Point3> o_Pnts)
    {
        List<Point3> pts = new List<Point3>(i_Pnts);
        if (o_Pnts == null)
        {
            o_Pnts = new List<Point3>();
        }
        o_Pnts.Clear();
        if (io_nWidth < 0 || 2 * io_nWidth >= pts.Count)
        {
            io_nWidth = 0;
        }
        o_Pnts.AddRange(pts.GetRange(io_nWidth, pts.Count - 2 * io_nWidth));
        o_nNumPnts = o_Pnts.Count;
        return 1;
    }

    private static double[] Mean(List<Point3> i_x)
    {
        double[] m = new double[3];
        foreach (Point3 p in i_x)
        {
            for (int k = 0; k < 3; k++)
            {
                m[k] += p[k] / i_x.Count;
            }
        }
        return m;
    }

    private static double Sq(double i_d) { return i_d * i_d; }
    private static double Dot(Point3 a, Point3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
    private static double Norm(Point3 a) { return Math.Sqrt(Dot(a, a)); }
    private static Point3 Sub(Point3 a, Point3 b) { return new Point3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
    private static Point3 Scale(Point3 a, double s) { return new Point3(a.X * s, a.Y * s, a.Z * s); }
    private static Point3 Cross(Point3 a, Point3 b) { return new Point3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X); }

    // a + s b
    private static Point3 Add(Point3 a, Point3 b, double s) { return new Point3(a.X + s * b.X, a.Y + s * b.Y, a.Z + s * b.Z); }

    // null for a null or zero vector
    private static Point3 Unit(Point3 a) { double n = (a != null) ? Norm(a) : 0.0; return (n > 1e-12) ? Scale(a, 1.0 / n) : null; }

    #endregion
}
