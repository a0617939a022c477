// Stand-in for the host's best-fit functions (settings and DoMath of the native fit objects).
using System;
using System.Collections.Generic;
using System.Linq;

static internal unsafe partial class Module1
{
    // DoMath failure statuses of the native fit.
    internal const int BF_ERROR_TOO_FEW_HITS = 1;
    internal const int BF_ERROR_DEGENERATE = 2;

    // The items a fit keeps, in the order of their slots in Theo and Meas.
    internal static readonly int[] s_BestfitItems = { 0, 1, 7, 8, 9, 16, 19, 29, 71 };

    /// <summary>
    /// A new native fit of the shape for the part program's measured feature (null without a part
    /// program); the caller frees it with DeleteBestfit.
    /// </summary>
    internal static CPCDbest_fit* GetMeasuredFeatureBestfit(CPCDpart_program* i_pPartProgram, BestfitShape i_eShape)
    {
        if (i_pPartProgram == null)
        {
            return null;
        }
        CPCDbest_fit* pFit = (CPCDbest_fit*)@new((ulong)sizeof(CPCDbest_fit_polygon));
        pFit->PartProgram = i_pPartProgram;
        pFit->Shape = (int)i_eShape;
        pFit->UseVectors = 1;
        return pFit;
    }

    internal static void DeleteBestfit(CPCDbest_fit* i_pFit)
    {
        free(i_pFit);
    }

    /// <summary>
    /// Copies an item of the theoretical (2) or measured (3) set; -1 for an item or set it lacks.
    /// </summary>
    internal static int CPCDbest_fit_dot_Get_Item(CPCDbest_fit* i_pFit, int i_nItem, int i_nSet, double* o_pXYZ)
    {
        int nSlot = Array.IndexOf(s_BestfitItems, i_nItem);
        if (nSlot < 0 || (i_nSet != 2 && i_nSet != 3))
        {
            return -1;
        }
        double* pItems = (i_nSet == 2) ? i_pFit->Theo : i_pFit->Meas;
        for (int i = 0; i < 3; i++)
        {
            o_pXYZ[i] = pItems[3 * nSlot + i];
        }
        return 0;
    }

    internal static int GetBestfitMathType(CPCDbest_fit* i_pFit)
    {
        return i_pFit->MathType;
    }

    internal static void SetBestfitMathType(CPCDbest_fit* i_pFit, int i_nType)
    {
        i_pFit->MathType = i_nType;
    }

    internal static void SetBestfitMinHitsForStdDev(CPCDbest_fit* i_pFit, int i_nMinHits)
    {
        i_pFit->MinHitsForStdDev = i_nMinHits;
    }

    internal static void FlipBestfitInitialVector(CPCDbest_fit* i_pFit)
    {
        i_pFit->FlipInitialVector = (i_pFit->FlipInitialVector == 0) ? 1 : 0;
    }

    internal static void CPCDbest_fit_dot_Use_Vectors(CPCDbest_fit* i_pFit, int i_nUse)
    {
        i_pFit->UseVectors = i_nUse;
    }

    private static void CPCDbest_fit_dot_Set_Outlier_Removal(CPCDbest_fit* i_pFit, int i_nRemove, double i_dStdDevMultiple)
    {
        i_pFit->RemoveOutliers = i_nRemove;
        i_pFit->StdDevMultiple = i_dStdDevMultiple;
    }

    /// <summary>
    /// Keeps the initial centre and vector (either may be null) that the fit starts from and fits
    /// the shape to the measured feature's hits; returns the status.
    /// </summary>
    private static int CPCDbest_fit_dot_DoMath(CPCDbest_fit* i_pFit, double* i_pCtr, double* i_pVec)
    {
        i_pFit->HasInitCenter = (i_pCtr != null) ? 1 : 0;
        i_pFit->HasInitVector = (i_pVec != null) ? 1 : 0;
        for (int i = 0; i < 3; i++)
        {
            i_pFit->InitCenter[i] = (i_pCtr != null) ? i_pCtr[i] : 0.0;
            i_pFit->InitVector[i] = (i_pVec != null) ? i_pVec[i] : 0.0;
        }
        i_pFit->Status = BestfitMath.Fit(i_pFit);
        return i_pFit->Status;
    }

    internal static int CPCDbest_fit_circle_dot_DoMath(CPCDbest_fit_circle* i_pFit, double* i_pCtr, double* i_pVec)
    {
        return CPCDbest_fit_dot_DoMath(&i_pFit->Base, i_pCtr, i_pVec);
    }

    internal static int CPCDbest_fit_cone_dot_DoMath(CPCDbest_fit_cone* i_pFit, double* i_pCtr, double* i_pVec)
    {
        return CPCDbest_fit_dot_DoMath(&i_pFit->Base, i_pCtr, i_pVec);
    }

    internal static int CPCDbest_fit_cylinder_dot_DoMath(CPCDbest_fit_cylinder* i_pFit, double* i_pCtr, double* i_pVec)
    {
        return CPCDbest_fit_dot_DoMath(&i_pFit->Base, i_pCtr, i_pVec);
    }

    internal static int CPCDbest_fit_ell_dot_DoMath(CPCDbest_fit_ell* i_pFit, double* i_pCtr, double* i_pVec)
    {
        return CPCDbest_fit_dot_DoMath(&i_pFit->Base, i_pCtr, i_pVec);
    }

    internal static int CPCDbest_fit_line_dot_DoMath(CPCDbest_fit_line* i_pFit, double* i_pCtr, double* i_pVec)
    {
        return CPCDbest_fit_dot_DoMath(&i_pFit->Base, i_pCtr, i_pVec);
    }

    internal static int CPCDbest_fit_plane_dot_DoMath(CPCDbest_fit_plane* i_pFit, double* i_pCtr, double* i_pVec)
    {
        return CPCDbest_fit_dot_DoMath(&i_pFit->Base, i_pCtr, i_pVec);
    }

    internal static int CPCDbest_fit_sphere_dot_DoMath(CPCDbest_fit_sphere* i_pFit, double* i_pCtr, double* i_pVec)
    {
        return CPCDbest_fit_dot_DoMath(&i_pFit->Base, i_pCtr, i_pVec);
    }

    internal static int CPCDbest_fit_line_dot_Get_Num_Outliers_Removed(CPCDbest_fit_line* i_pFit)
    {
        return i_pFit->Base.NumOutliersRemoved;
    }

    internal static void CPCDbest_fit_line_dot_Set_Outlier_Removal(CPCDbest_fit_line* i_pFit, int i_nRemove, double i_dStdDevMultiple)
    {
        CPCDbest_fit_dot_Set_Outlier_Removal(&i_pFit->Base, i_nRemove, i_dStdDevMultiple);
    }

    internal static int CPCDbest_fit_plane_dot_Get_Num_Outliers_Removed(CPCDbest_fit_plane* i_pFit)
    {
        return i_pFit->Base.NumOutliersRemoved;
    }

    internal static void CPCDbest_fit_plane_dot_Set_Outlier_Removal(CPCDbest_fit_plane* i_pFit, int i_nRemove, double i_dStdDevMultiple)
    {
        CPCDbest_fit_dot_Set_Outlier_Removal(&i_pFit->Base, i_nRemove, i_dStdDevMultiple);
    }

    internal static void CPCDbest_fit_polygon_dot_Set_Num_Sets(CPCDbest_fit_polygon* i_pFit, int i_nNumSides)
    {
        i_pFit->NumSides = i_nNumSides;
    }

    internal static void CPCDbest_fit_polygon_dot_Set_Preserve_INOUT(CPCDbest_fit_polygon* i_pFit, bool i_bPreserve)
    {
        i_pFit->Base.PreserveInOut = i_bPreserve ? 1 : 0;
    }

    internal static int CPCDbest_fit_polygon_dot_DoMath(CPCDbest_fit_polygon* i_pFit, double* i_pCtr, double* i_pVec)
    {
        return CPCDbest_fit_dot_DoMath(&i_pFit->Base, i_pCtr, i_pVec);
    }

    internal static void CPCDbest_fit_slot_dot_Set_Preserve_INOUT(CPCDbest_fit_slot* i_pFit, bool i_bPreserve)
    {
        i_pFit->Base.PreserveInOut = i_bPreserve ? 1 : 0;
    }

    internal static int CPCDbest_fit_slot_dot_DoMath(CPCDbest_fit_slot* i_pFit, double* i_pCtr, double* i_pVec)
    {
        return CPCDbest_fit_dot_DoMath(&i_pFit->Base, i_pCtr, i_pVec);
    }

    internal static void CPCDbest_fit_sphere_dot_Set_Preserve_INOUT(CPCDbest_fit_sphere* i_pFit, bool i_bPreserve)
    {
        i_pFit->Base.PreserveInOut = i_bPreserve ? 1 : 0;
    }

    /// <summary>
    /// The host's fit of each shape to the hits of the part program's measured feature: least
    /// squares for line, plane, circle and sphere, plain methods for cylinder, cone, ellipse, slot
    /// and polygon. The math type MATH_BESTFIT_PT (CLSF) holds the feature vector at the initial
    /// vector when one is given; the other types fit it. The vector is oriented along the initial
    /// vector, or else along a hint from the hits (against it while FlipInitialVector is set); a
    /// planar feature lies in the plane through the initial centre when one is given.
    /// </summary>
    private static class BestfitMath
    {
        // Least hits of each BestfitShape (a polygon also needs one per side).
        private static readonly int[] s_MinHits = { 0, 3, 6, 6, 5, 2, 3, 3, 5, 4 };

        private sealed class Run
        {
            internal List<double[]> Hits;
            internal double[] Ctr, Vec;        // initial centre and (unit, flipped) vector, or null
            internal bool Flip, Constrained;
            internal double[][] Items = new double[s_BestfitItems.Length][];
            internal double[] Dev;             // each hit's deviation from the fitted shape
            internal double Diameter;
            internal int Clockwise = -1;

            internal void Set(int i_nItem, double[] i_Value)
            {
                Items[Array.IndexOf(s_BestfitItems, i_nItem)] = i_Value;
            }

            // The fitted vector, or the initial one for the constrained type, oriented.
            internal double[] Vector(double[] i_Fitted, double[] i_Hint)
            {
                return Orient(Constrained && Vec != null ? Vec : i_Fitted, Ref(i_Hint));
            }

            internal double[] Ref(double[] i_Hint)
            {
                return Vec ?? Mul(i_Hint, Flip ? -1 : 1);
            }
        }

        internal static int Fit(CPCDbest_fit* f)
        {
            HostFeature.Feature feature = HostFeature.Get(f->PartProgram);
            bool bVectors = f->UseVectors != 0;
            Run r = new Run
            {
                Hits = feature.Hits.ConvertAll(h => bVectors ? (double[])h.Clone() : new[] { h[0], h[1], h[2], 0, 0, 0 }),
                Flip = f->FlipInitialVector != 0,
                Constrained = f->MathType == (int)CytaVik.LegacyPlugin.NativeMethods.eBF_TYPE.MATH_BESTFIT_PT
            };
            if (f->HasInitCenter != 0)
            {
                r.Ctr = new[] { f->InitCenter[0], f->InitCenter[1], f->InitCenter[2] };
            }
            if (f->HasInitVector != 0)
            {
                r.Vec = Mul(Unit(new[] { f->InitVector[0], f->InitVector[1], f->InitVector[2] }), r.Flip ? -1 : 1);
            }
            int nMin = (f->Shape == (int)BestfitShape.Polygon) ? Math.Max(s_MinHits[f->Shape], ((CPCDbest_fit_polygon*)f)->NumSides) : s_MinHits[f->Shape];
            if (r.Hits.Count < nMin || r.Hits.Count == 0)
            {
                return BF_ERROR_TOO_FEW_HITS;
            }
            int nRemoved = 0;
            for (int nPass = 0; ; nPass++)
            {
                int nStatus = FitShape(f, r);
                if (nStatus != 0)
                {
                    return nStatus;
                }
                // The std dev needs MinHitsForStdDev hits. Outlier removal drops, once, the hits
                // beyond its multiple (deviations at rounding level never count) and fits again.
                int n = r.Hits.Count;
                if (r.Dev == null || n < Math.Max(f->MinHitsForStdDev, 2))
                {
                    break;
                }
                double[] dev = r.Dev;
                double dMean = dev.Average();
                double dStdDev = Math.Sqrt(dev.Sum(d => (d - dMean) * (d - dMean)) / (n - 1));
                double dLimit = Math.Max(f->StdDevMultiple * dStdDev, 1e-9);
                List<double[]> kept = r.Hits.Where((p, i) => Math.Abs(dev[i] - dMean) <= dLimit).ToList();
                if (nPass > 0 || f->RemoveOutliers == 0 || kept.Count == n || kept.Count < nMin)
                {
                    break;
                }
                nRemoved = n - kept.Count;
                r.Hits = kept;
            }
            for (int s = 0; s < s_BestfitItems.Length; s++)
            {
                for (int i = 0; i < 3; i++)
                {
                    f->Meas[3 * s + i] = (r.Items[s] != null) ? r.Items[s][i] : 0.0;
                    f->Theo[3 * s + i] = (s == 0 && r.Ctr != null) ? r.Ctr[i] : (s == 1 && r.Vec != null) ? r.Vec[i] : f->Meas[3 * s + i];
                }
            }
            f->NumOutliersRemoved = nRemoved;
            f->Clockwise = (r.Clockwise >= 0) ? r.Clockwise : f->Clockwise;
            feature.Diameter = (r.Diameter > 0.0) ? r.Diameter : feature.Diameter;
            return 0;
        }

        private static int FitShape(CPCDbest_fit* f, Run r)
        {
            switch ((BestfitShape)f->Shape)
            {
                case BestfitShape.Line: return Line(r);
                case BestfitShape.Plane: return Plane(r);
                case BestfitShape.Circle: return Circle(r);
                case BestfitShape.Sphere: return Sphere(r);
                case BestfitShape.Cylinder: return Axial(r, false);
                case BestfitShape.Cone: return Axial(r, true);
                case BestfitShape.Ellipse: return Oval(r, false);
                case BestfitShape.Slot: return Oval(r, true);
                case BestfitShape.Polygon: return Polygon(r, ((CPCDbest_fit_polygon*)f)->NumSides);
                default: return 0;
            }
        }

        // Total least squares line: through the centroid along the hits' main axis.
        private static int Line(Run r)
        {
            double[] c = Mean(r.Hits, 0), first = r.Hits[0], last = r.Hits[r.Hits.Count - 1], s = Mean(r.Hits, 3);
            double[] d = r.Vector(Axes(r.Hits, c, out _)[2], Sub(last, first));
            double[] start = Add(c, d, Dot(Sub(first, c), d)), end = Add(c, d, Dot(Sub(last, c), d));
            r.Set(7, start);
            r.Set(8, Mul(Add(start, end, 1.0), 0.5));
            r.Set(9, end);
            r.Set(1, d);
            r.Set(19, Unit(Add(s, d, -Dot(s, d))));
            r.Dev = r.Hits.Select(p => Radial(p, c, d)).ToArray();
            return 0;
        }

        // Total least squares plane: through the centroid, normal to the hits' least spread.
        private static int Plane(Run r)
        {
            double[] c = Mean(r.Hits, 0), hint = Mean(r.Hits, 3);
            double[] n = r.Vector(Axes(r.Hits, c, out _)[0], Dot(hint, hint) > 0.0 ? hint : Travel(r.Hits, c));
            r.Set(0, c);
            r.Set(1, n);
            r.Dev = r.Hits.Select(p => Dot(Sub(p, c), n)).ToArray();
            return 0;
        }

        private static int Circle(Run r)
        {
            double[] o, n, u, v;
            Frame(r, out o, out n, out u, out v);
            double[] k = Kasa(r.Hits, o, u, v);
            if (k == null)
            {
                return BF_ERROR_DEGENERATE;
            }
            double[] c = Add(Add(o, u, k[0]), v, k[1]);
            r.Set(0, c);
            r.Set(1, n);
            r.Diameter = 2.0 * k[2];
            r.Dev = r.Hits.Select(p => Radial(p, c, n) - k[2]).ToArray();
            r.Clockwise = (Dot(Travel(r.Hits, c), n) < 0.0) ? 1 : 0;
            return 0;
        }

        // Least squares sphere (algebraic): |p|^2 = 2 c.p + (R^2 - |c|^2), about the centroid.
        private static int Sphere(Run r)
        {
            double[] c0 = Mean(r.Hits, 0);
            double[] s = LeastSquares(r.Hits.Select(p => { double[] q = Sub(p, c0); return new[] { q[0], q[1], q[2], 1.0, Dot(q, q) }; }));
            if (s == null)
            {
                return BF_ERROR_DEGENERATE;
            }
            double[] cr = new[] { s[0] / 2.0, s[1] / 2.0, s[2] / 2.0 }, c = Add(c0, cr, 1.0);
            r.Set(0, c);
            r.Set(1, Unit(r.Ref(Travel(r.Hits, c))));
            r.Diameter = 2.0 * Math.Sqrt(s[3] + Dot(cr, cr));
            return 0;
        }

        // Cylinder and cone: the axis is the principal axis whose spread differs from the two equal
        // ones of the round cross-section; the axis point is the circle fit of the hits projected
        // along it. A cone's radius is then a line fit over the height, giving the vertex.
        private static int Axial(Run r, bool i_bCone)
        {
            double[] c = Mean(r.Hits, 0), l, u, v;
            double[][] e = Axes(r.Hits, c, out l);
            double[] axis = r.Vector((l[1] - l[0] < l[2] - l[1]) ? e[2] : e[0], Sub(r.Hits[r.Hits.Count - 1], r.Hits[0]));
            Basis(axis, out u, out v);
            double[] k = Kasa(r.Hits, c, u, v);
            if (k == null)
            {
                return BF_ERROR_DEGENERATE;
            }
            double[] p0 = Add(Add(c, u, k[0]), v, k[1]);
            if (i_bCone)
            {
                double[] mq = LeastSquares(r.Hits.Select(p => new[] { Dot(Sub(p, p0), axis), 1.0, Radial(p, p0, axis) }));
                if (mq == null || Math.Abs(mq[0]) < 1e-9)
                {
                    return BF_ERROR_DEGENERATE;
                }
                r.Set(71, Add(p0, axis, -mq[1] / mq[0]));
                // With no initial vector the axis points to where the cone opens.
                axis = (r.Vec == null && (mq[0] < 0.0) != r.Flip) ? Mul(axis, -1) : axis;
            }
            else
            {
                r.Diameter = 2.0 * k[2];
            }
            double[] t = r.Hits.Select(p => Dot(Sub(p, p0), axis)).ToArray();
            double[] start = Add(p0, axis, t.Min()), end = Add(p0, axis, t.Max());
            double[] ang = r.Hits.Select(p => (Math.Atan2(Dot(Sub(p, p0), v), Dot(Sub(p, p0), u)) * 180.0 / Math.PI + 360.0) % 360.0).OrderBy(a => a).ToArray();
            r.Set(7, start);
            r.Set(8, Mul(Add(start, end, 1.0), 0.5));
            r.Set(9, end);
            r.Set(1, axis);
            // End angle: the hits' span about the axis, 360 less the widest gap between them.
            r.Set(16, new[] { 360.0 - ang.Select((a, i) => ((i + 1 < ang.Length) ? ang[i + 1] : ang[0] + 360.0) - a).Max(), 0.0, 0.0 });
            return 0;
        }

        // Ellipse: centre at the centroid, major axis and semi-axes from the spread of the hits in
        // their plane (a = sqrt(2 var) for hits evenly spread round it). Slot: the same length axis,
        // centre midway between the extreme hits along and across it.
        private static int Oval(Run r, bool i_bSlot)
        {
            double[] o, n, u, v;
            Frame(r, out o, out n, out u, out v);
            double[][] q = r.Hits.Select(p => new[] { Dot(Sub(p, o), u), Dot(Sub(p, o), v) }).ToArray();
            double cx = q.Average(p => p[0]), cy = q.Average(p => p[1]);
            double sxx = q.Average(p => (p[0] - cx) * (p[0] - cx)), syy = q.Average(p => (p[1] - cy) * (p[1] - cy)), sxy = q.Average(p => (p[0] - cx) * (p[1] - cy));
            double th = 0.5 * Math.Atan2(2.0 * sxy, sxx - syy), cs = Math.Cos(th), sn = Math.Sin(th);
            double[] major = Add(Mul(u, cs), v, sn);
            if (i_bSlot)
            {
                double[] al = q.Select(p => p[0] * cs + p[1] * sn).ToArray(), ac = q.Select(p => p[1] * cs - p[0] * sn).ToArray();
                double ma = (al.Min() + al.Max()) / 2.0, mc = (ac.Min() + ac.Max()) / 2.0;
                cx = ma * cs - mc * sn;
                cy = ma * sn + mc * cs;
            }
            else
            {
                double d = Math.Sqrt((sxx - syy) * (sxx - syy) / 4.0 + sxy * sxy), a = Math.Sqrt(sxx + syy + 2.0 * d), b = Math.Sqrt(Math.Max(sxx + syy - 2.0 * d, 0.0));
                if (b < 1e-9)
                {
                    return BF_ERROR_DEGENERATE;
                }
                r.Dev = q.Select(p =>
                {
                    double x = (p[0] - cx) * cs + (p[1] - cy) * sn, y = (p[1] - cy) * cs - (p[0] - cx) * sn;
                    return (Math.Sqrt(x * x / (a * a) + y * y / (b * b)) - 1.0) * (a + b) / 2.0;
                }).ToArray();
            }
            double[] c = Add(Add(o, u, cx), v, cy);
            r.Set(0, c);
            r.Set(1, n);
            r.Set(19, (i_bSlot && Dot(Sub(r.Hits[0], c), major) < 0.0) ? Mul(major, -1) : major);
            return 0;
        }

        // Regular polygon: each hit goes to the side whose normal is nearest its hit vector (or,
        // without vectors, its direction from the centroid); then n.(p - c) = apothem is solved for
        // the centre in least squares. The zero vector is the normal of the first hit's side.
        private static int Polygon(Run r, int i_nSides)
        {
            if (i_nSides < 3)
            {
                return BF_ERROR_DEGENERATE;
            }
            double[] o, n, u, v, c = Mean(r.Hits, 0);
            Frame(r, out o, out n, out u, out v);
            // Hit vectors that point to the centre are turned outward.
            bool bInner = r.Hits.Sum(p => Dot(IJK(p), RadialVec(p, c, n))) < 0.0;
            double step = 2.0 * Math.PI / i_nSides;
            double[] ang = r.Hits.Select(p =>
            {
                double[] w = (Dot(IJK(p), IJK(p)) > 0.0) ? Mul(IJK(p), bInner ? -1 : 1) : Sub(p, c);
                return Math.Atan2(Dot(w, v), Dot(w, u));
            }).ToArray();
            double phi = Math.Atan2(ang.Sum(a => Math.Sin(i_nSides * a)), ang.Sum(a => Math.Cos(i_nSides * a))) / i_nSides;
            double[] side = ang.Select(a => phi + step * Math.Round((a - phi) / step)).ToArray();
            double[] s = LeastSquares(r.Hits.Select((p, i) => new[] { Math.Cos(side[i]), Math.Sin(side[i]), 1.0, Math.Cos(side[i]) * Dot(Sub(p, o), u) + Math.Sin(side[i]) * Dot(Sub(p, o), v) }));
            if (s == null)
            {
                return BF_ERROR_DEGENERATE;
            }
            r.Set(0, Add(Add(o, u, s[0]), v, s[1]));
            r.Set(1, n);
            r.Set(29, Add(Mul(u, Math.Cos(side[0])), v, Math.Sin(side[0])));
            return 0;
        }

        // Plane of a planar feature: origin o, normal n, and u and v in it.
        private static void Frame(Run r, out double[] o, out double[] n, out double[] u, out double[] v)
        {
            double[] c = Mean(r.Hits, 0);
            n = r.Vector(Axes(r.Hits, c, out _)[0], Travel(r.Hits, c));
            o = (r.Ctr == null) ? c : Add(c, n, Dot(Sub(r.Ctr, c), n));
            Basis(n, out u, out v);
        }

        // Least squares circle (algebraic) of the hits in the plane o, u, v: centre x, y and radius.
        private static double[] Kasa(List<double[]> i_Hits, double[] o, double[] u, double[] v)
        {
            double[] s = LeastSquares(i_Hits.Select(p => { double x = Dot(Sub(p, o), u), y = Dot(Sub(p, o), v); return new[] { x, y, 1.0, x * x + y * y }; }));
            return (s == null) ? null : new[] { s[0] / 2.0, s[1] / 2.0, Math.Sqrt(s[2] + (s[0] * s[0] + s[1] * s[1]) / 4.0) };
        }

        // Normal by the right hand of the order the hits were taken in about c.
        private static double[] Travel(List<double[]> i_Hits, double[] c)
        {
            double[] t = new double[3];
            for (int i = 1; i < i_Hits.Count; i++)
            {
                t = Add(t, Cross(Sub(i_Hits[i - 1], c), Sub(i_Hits[i], c)), 1.0);
            }
            return t;
        }

        // Solves the rows (coefficients, then right-hand side) in least squares; null if singular.
        private static double[] LeastSquares(IEnumerable<double[]> i_Rows)
        {
            double[,] a = null;
            int n = 0;
            foreach (double[] row in i_Rows)
            {
                n = row.Length - 1;
                a = a ?? new double[n, n + 1];
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j <= n; j++)
                    {
                        a[i, j] += row[i] * row[j];
                    }
                }
            }
            double scale = 0.0;
            for (int i = 0; i < n; i++)
            {
                scale = Math.Max(scale, Math.Abs(a[i, i]));
            }
            for (int col = 0; col < n; col++)
            {
                int piv = col;
                for (int i = col + 1; i < n; i++)
                {
                    piv = (Math.Abs(a[i, col]) > Math.Abs(a[piv, col])) ? i : piv;
                }
                if (Math.Abs(a[piv, col]) <= 1e-12 * scale)
                {
                    return null;
                }
                for (int j = 0; j <= n; j++)
                {
                    double tmp = a[col, j];
                    a[col, j] = a[piv, j];
                    a[piv, j] = tmp;
                }
                for (int i = 0; i < n; i++)
                {
                    double m = (i == col) ? 0.0 : a[i, col] / a[col, col];
                    for (int j = col; j <= n; j++)
                    {
                        a[i, j] -= m * a[col, j];
                    }
                }
            }
            double[] x = new double[n];
            for (int i = 0; i < n; i++)
            {
                x[i] = a[i, n] / a[i, i];
            }
            return x;
        }

        // Principal axes of the hits about c (Jacobi), by rising spread l.
        private static double[][] Axes(List<double[]> i_Hits, double[] c, out double[] l)
        {
            double[,] a = new double[3, 3], vec = { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };
            foreach (double[] p in i_Hits)
            {
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        a[i, j] += (p[i] - c[i]) * (p[j] - c[j]);
                    }
                }
            }
            for (int sweep = 0; sweep < 30; sweep++)
            {
                for (int p = 0; p < 2; p++)
                {
                    for (int q = p + 1; q < 3; q++)
                    {
                        double th = 0.5 * Math.Atan2(2.0 * a[p, q], a[q, q] - a[p, p]), cs = Math.Cos(th), sn = Math.Sin(th);
                        for (int k = 0; k < 3; k++)
                        {
                            double akp = a[k, p], akq = a[k, q], vkp = vec[k, p], vkq = vec[k, q];
                            a[k, p] = cs * akp - sn * akq;
                            a[k, q] = sn * akp + cs * akq;
                            vec[k, p] = cs * vkp - sn * vkq;
                            vec[k, q] = sn * vkp + cs * vkq;
                        }
                        for (int k = 0; k < 3; k++)
                        {
                            double apk = a[p, k], aqk = a[q, k];
                            a[p, k] = cs * apk - sn * aqk;
                            a[q, k] = sn * apk + cs * aqk;
                        }
                    }
                }
            }
            int[] order = new[] { 0, 1, 2 }.OrderBy(i => a[i, i]).ToArray();
            l = order.Select(i => a[i, i]).ToArray();
            return order.Select(i => new[] { vec[0, i], vec[1, i], vec[2, i] }).ToArray();
        }

        private static void Basis(double[] n, out double[] u, out double[] v)
        {
            u = Unit(Cross(n, Math.Abs(n[0]) < 0.9 ? new[] { 1.0, 0.0, 0.0 } : new[] { 0.0, 1.0, 0.0 }));
            v = Cross(n, u);
        }

        // Mean of the points (offset 0) or hit vectors (offset 3).
        private static double[] Mean(List<double[]> i_Hits, int i_nOffset)
        {
            return Enumerable.Range(i_nOffset, 3).Select(i => i_Hits.Average(p => p[i])).ToArray();
        }

        private static double[] IJK(double[] i_Hit)
        {
            return new[] { i_Hit[3], i_Hit[4], i_Hit[5] };
        }

        private static double[] RadialVec(double[] p, double[] c, double[] axis)
        {
            double[] d = Sub(p, c);
            return (axis == null) ? d : Add(d, axis, -Dot(d, axis));
        }

        private static double Radial(double[] p, double[] c, double[] axis)
        {
            double[] d = RadialVec(p, c, axis);
            return Math.Sqrt(Dot(d, d));
        }

        private static double[] Orient(double[] a, double[] i_Ref)
        {
            return Mul(Unit(a), Dot(a, i_Ref) < 0.0 ? -1 : 1);
        }

        private static double Dot(double[] a, double[] b)
        {
            return a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
        }

        // a + s b
        private static double[] Add(double[] a, double[] b, double s)
        {
            return new[] { a[0] + s * b[0], a[1] + s * b[1], a[2] + s * b[2] };
        }

        private static double[] Sub(double[] a, double[] b)
        {
            return Add(a, b, -1.0);
        }

        private static double[] Mul(double[] a, double s)
        {
            return new[] { s * a[0], s * a[1], s * a[2] };
        }

        private static double[] Cross(double[] a, double[] b)
        {
            return new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
        }

        private static double[] Unit(double[] a)
        {
            double len = Math.Sqrt(Dot(a, a));
            return Mul(a, len > 1e-12 ? 1.0 / len : 0.0);
        }
    }
}
