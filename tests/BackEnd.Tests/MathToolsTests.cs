using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;
using Xunit;

/// <summary>
/// The math tools manager as the host reaches it: from the part-program manager that the start
/// hands out (one part program per test, stopped in Dispose).
/// </summary>
public unsafe class MathToolsTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own part program and its
    /// own Start and Stop.
    /// </summary>
    private readonly CPCDpart_program* m_pPartProgram = HostProgram.NewPartProgram();
    private readonly IPCDMISMathToolsManager m_Math;

    public MathToolsTests()
    {
        m_Math = PCDMISBackEnd.Start(m_pPartProgram, "/tmp/pp", "de-DE").MathToolsManager;
    }

    /// <summary>
    /// Stop runs before DeletePartProgram, the reverse of creation and start.
    /// </summary>
    public void Dispose()
    {
        PCDMISBackEnd.Stop(m_pPartProgram);
        HostProgram.DeletePartProgram(m_pPartProgram);
    }

    /// <summary>
    /// The tolerance is absolute; a tolerance of 0 demands exact equality.
    /// </summary>
    private static void Near(double i_dExpected, double i_dActual, double i_dTol = 1e-6)
    {
        Assert.True(Math.Abs(i_dExpected - i_dActual) <= i_dTol, $"expected {i_dExpected}, got {i_dActual}");
    }

    private static void Near(Point3 i_Expected, Point3 i_Actual, double i_dTol = 1e-6)
    {
        for (int k = 0; k < 3; k++)
            Near(i_Expected[k], i_Actual[k], i_dTol);
    }

    private static Point3 P(double x, double y, double z) { return new Point3(x, y, z); }

    /// <summary>
    /// Gives n points evenly spaced by angle in the z = 0 plane, each radius offset by dr(i). For
    /// example, n = 4 about (0,0) with r = 1 and dr = 0 gives (1,0), (0,1), (-1,0) and (0,-1), up
    /// to rounding.
    /// </summary>
    private static List<Point3> Circle(int n, double cx, double cy, double r, Func<int, double> dr)
    {
        return Enumerable.Range(0, n).Select(i => P(cx + (r + dr(i)) * Math.Cos(2 * Math.PI * i / n), cy + (r + dr(i)) * Math.Sin(2 * Math.PI * i / n), 0)).ToList();
    }

    private static SerializableList<IPoint> Contacts(IEnumerable<Point3> i_Pts)
    {
        SerializableList<IPoint> list = new SerializableList<IPoint>();
        foreach (Point3 p in i_Pts)
            list.Add(new ContactPoint { MeasBallCenter = new Point3(p), MeasVector = P(0, 0, 1), ProbeRadius = 1 });
        return list;
    }

    private static List<Point3> Centers(IEnumerable<IPoint> i_Pts)
    {
        return i_Pts.Select(p => ((IContactPoint)p).MeasBallCenter).ToList();
    }

    // sum of squared second differences
    private static double Rough(List<Point3> i_Pts)
    {
        double sum = 0;
        // Only interior points count, so a list shorter than 3 gives 0. Evenly spaced collinear
        // points also give 0: (0,0,0), (1,1,0), (2,2,0) has the second difference 0 - 2 + 2 = 0.
        for (int i = 1; i + 1 < i_Pts.Count; i++)
            for (int k = 0; k < 3; k++)
                sum += Math.Pow(i_Pts[i - 1][k] - 2 * i_Pts[i][k] + i_Pts[i + 1][k], 2);
        return sum;
    }

    /// <summary>
    /// The common filter checks: smoother than the input with the expected count, raw inputs
    /// unchanged, a changed setting rebuilds, an empty input gives null.
    /// </summary>
    private static List<Point3> CheckFilter(IFilter i_Filter, int i_nExpected, Action i_Change, double i_dRatio = 0.2)
    {
        // Copies are taken before any setting changes, so the later comparisons see the earlier
        // state.
        List<Point3> raw = Centers(i_Filter.InputPoints).Select(p => new Point3(p)).ToList();
        List<Point3> first = Centers(i_Filter.FilterPoints).Select(p => new Point3(p)).ToList();
        Assert.Equal(i_nExpected, first.Count);
        Assert.True(Rough(first) < i_dRatio * Rough(raw), $"{Rough(first)} vs {Rough(raw)}");
        // Reading FilterPoints must leave InputPoints exactly as they were; the summed difference
        // must be 0.
        Near(0, Centers(i_Filter.InputPoints).Zip(raw, (a, b) => Math.Abs(a.X - b.X) + Math.Abs(a.Y - b.Y) + Math.Abs(a.Z - b.Z)).Sum(), 0);
        // Two reads with no change in between return the same list instance, so the result is
        // cached, not rebuilt.
        Assert.Same(i_Filter.FilterPoints, i_Filter.FilterPoints);
        i_Change();
        List<Point3> second = Centers(i_Filter.FilterPoints);
        // After the change, the result must differ in count or move more than 1e-6 in X and Y
        // combined.
        Assert.True(second.Count != first.Count || second.Zip(first, (a, b) => Math.Abs(a.X - b.X) + Math.Abs(a.Y - b.Y)).Sum() > 1e-6);
        // An empty input gives null, not an empty list.
        i_Filter.InputPoints = new SerializableList<IPoint>();
        Assert.Null(i_Filter.FilterPoints);
        return first;
    }

    [Fact]
    public void ConvertToMMScalesOnlyInchPrograms()
    {
        // A metric program returns the value unchanged. With bStandardUnits set, 2 is scaled by
        // 25.4 to give 50.8.
        Near(2.0, m_Math.ConvertToMM(2.0), 0);
        m_pPartProgram->REC_1.bStandardUnits = 1;
        Near(50.8, m_Math.ConvertToMM(2.0), 1e-12);
    }

    [Fact]
    public void ProjectObjectPlane()
    {
        Point3 ctr = null, vec = null;
        // The centre (1,2,5) drops onto the plane through (0,0,1) with normal along Z, giving
        // (1,2,1). The vector (0,1,1) loses its Z part and comes back at unit length as (0,1,0).
        Assert.Equal(1, m_Math.ProjectObjectPlane(P(1, 2, 5), P(0, 1, 1), P(0, 0, 1), P(0, 0, 2), ref ctr, ref vec));
        Near(P(1, 2, 1), ctr);
        Near(P(0, 1, 0), vec);
        // a direction normal to the plane has no projection
        Assert.Equal(0, m_Math.ProjectObjectPlane(P(1, 2, 5), P(0, 0, -3), P(0, 0, 1), P(0, 0, 1), ref ctr, ref vec));
        Near(P(1, 2, 1), ctr);
    }

    [Fact]
    public void IntersectCircleCircleMeetingAndDisjoint()
    {
        Point3 mid = null, pnt = null;
        // The list values act as diameters, so 10 means radius 5. The centres are 6 apart in the
        // plane once the Z of 2 is projected away. That puts the midpoint at (3,0,0) with a half
        // chord of sqrt(25 - 9) = 4.
        Assert.Equal(1, m_Math.IntersectCircleCircle(new List<Point3> { P(0, 0, 0), P(6, 0, 2) }, P(0, 0, 1), new List<double> { 10, 10 }, ref mid, ref pnt));
        Near(P(3, 0, 0), mid);
        Near(P(3, 4, 0), pnt);
        mid = pnt = null;
        // Two radii of 5 cannot span centres 20 apart.
        Assert.Equal(0, m_Math.IntersectCircleCircle(new List<Point3> { P(0, 0, 0), P(20, 0, 0) }, P(0, 0, 1), new List<double> { 10, 10 }, ref mid, ref pnt));
        // Radii 10 and 2 with centres 1 apart: the small circle lies inside the large one, so they
        // do not meet.
        Assert.Equal(0, m_Math.IntersectCircleCircle(new List<Point3> { P(0, 0, 0), P(1, 0, 0) }, P(0, 0, 1), new List<double> { 20, 4 }, ref mid, ref pnt));
        // mid was reset to null above, and the failing calls leave it null.
        Assert.Null(mid);
    }

    [Fact]
    public void IntersectLineLineTakesLineTwoFromStartToEnd()
    {
        Point3 pnt = null, vec = null;
        // the short form passes 1: line 2 runs through its start and end, its vector is not used
        Assert.Equal(1, m_Math.IntersectLineLine(P(0, 0, 0), P(2, 0, 0), P(2, -1, 1), P(2, 1, 1), P(1, 1, 0), ref pnt, ref vec));
        Near(P(2, 0, 0.5), pnt);
        Near(P(0, 0, 1), vec);
        Assert.Equal(1, ((PCDMISMathToolsManager)m_Math).IntersectLineLine(P(0, 0, 0), P(2, 0, 0), P(2, -1, 1), P(2, 1, 1), P(1, 1, 0), ref pnt, ref vec, 0));
        Near(P(3, 0, 0.5), pnt);
        Assert.Equal(0, m_Math.IntersectLineLine(P(0, 0, 0), P(1, 0, 0), P(0, 1, 0), P(5, 1, 0), null, ref pnt, ref vec));
    }

    [Fact]
    public void CircularOutlierIsRemovedAndTipsCompensated()
    {
        // ball centres 0.5 outside a circle r 5 at (1, 2), tips of 0.5 along the outward vectors
        List<Point3> pts = Circle(24, 1, 2, 5.5, i => (i == 5 ? 0.6 : 0) + 0.001 * Math.Sin(3 * i));
        List<Point3> vecs = pts.Select(p => P(p.X - 1, p.Y - 2, 0)).ToList();
        List<double> radii = pts.Select(p => 0.5).ToList();
        List<bool> removed = new List<bool>();
        List<bool> passed = removed;
        int valid = 0;
        Point3 ctr = null;
        double rad = 0, max = 0, min = 0, std = 0;
        // Hit 5 sits 0.6 further out than the 0.001 ripple and is the only one flagged. The 0.5
        // tips bring the ball-centre radius of 5.5 down to 5.
        Assert.Equal(1, m_Math.LeastSquareRemoveCircularOutliers(pts, vecs, radii, ref valid, ref removed, ref ctr, ref rad, 2.0, ref max, ref min, ref std));
        // The flag list is filled in place, and the same object comes back.
        Assert.Same(passed, removed);
        Assert.Equal(Enumerable.Range(0, 24).Select(i => i == 5), removed);
        Assert.Equal(23, valid);
        Near(P(1, 2, 0), ctr, 1e-3);
        Near(5.0, rad, 1e-3);
        Assert.True(max < 0.002 && min > -0.002 && std < 0.002 && std > 0);

        // too few points: failure, no flags set, nothing thrown
        Assert.Equal(0, m_Math.LeastSquareRemoveCircularOutliers(pts.Take(2).ToList(), null, null, ref valid, ref removed, ref ctr, ref rad, 2.0, ref max, ref min, ref std));
        // The flag list is rebuilt to the input length of 2, all false.
        Assert.Equal(new[] { false, false }, removed);
    }

    [Fact]
    public void EllipticalOutlierIsRemoved()
    {
        double t = Math.PI / 6;
        List<Point3> pts = Enumerable.Range(0, 36).Select(i =>
        {
            // Hit 7 lies 15% further out along its ray. The rest lie exactly on an ellipse with
            // semi-axes 6 and 3, turned by t about (1,1), so the deviation after removal is 0.
            double a = 2 * Math.PI * i / 36, s = (i == 7) ? 1.15 : 1.0;
            double x = 6 * Math.Cos(a) * s, y = 3 * Math.Sin(a) * s;
            return P(1 + x * Math.Cos(t) - y * Math.Sin(t), 1 + x * Math.Sin(t) + y * Math.Cos(t), 0);
        }).ToList();
        List<bool> removed = new List<bool>();
        int valid = 0;
        Point3 ctr = null;
        double theta = 0, ra = 0, rb = 0, max = 0, min = 0, std = 0;
        Assert.Equal(1, m_Math.LeastSquareRemoveEllipticalOutliers(pts, null, null, ref valid, ref removed, ref ctr, ref theta, ref ra, ref rb, 2.0, ref max, ref min, ref std));
        Assert.Equal(Enumerable.Range(0, 36).Select(i => i == 7), removed);
        Assert.Equal(35, valid);
        Near(P(1, 1, 0), ctr);
        Near(t, theta);
        Near(6, ra);
        Near(3, rb);
        Near(0, std);
    }

    [Fact]
    public void LineOutlierIsRemoved()
    {
        Point3 dir = P(Math.Sqrt(0.5), Math.Sqrt(0.5), 0);
        // Points lie 1 apart along the 45° direction at z = 1. Hit 10 is moved -0.5 in X and +0.5
        // in Y, about 0.71 off the line.
        List<Point3> pts = Enumerable.Range(0, 20).Select(i => P(i * dir.X - (i == 10 ? 0.5 : 0), i * dir.Y + (i == 10 ? 0.5 : 0), 1)).ToList();
        List<bool> removed = new List<bool>();
        int valid = 0;
        Point3 ctr = P(0, 0, 0), vec = P(0, 0, 1);
        double length = 0, max = 0, min = 0, std = 0;
        // ctr and vec are filled in place, not passed by ref.
        Assert.Equal(1, m_Math.LeastSquareRemoveLineOutliers(pts, null, null, ref valid, P(-1, 1, 0), ref removed, ctr, vec, ref length, 2.0, ref max, ref min, ref std, null, dir, true));
        Assert.Equal(Enumerable.Range(0, 20).Select(i => i == 10), removed);
        Assert.Equal(19, valid);
        Near(dir, vec);
        Near(0, Math.Abs(Math.Sqrt(0.5) * (ctr.X - ctr.Y)));
        Near(1, ctr.Z);
        // The fitted length spans hits 0 to 19 along the line.
        Near(19, length);
        Near(0, std);
    }

    [Fact]
    public void PlaneOutlierIsRemoved()
    {
        List<Point3> pts = new List<Point3>();
        for (int i = 0; i < 5; i++)
            for (int j = 0; j < 5; j++)
                pts.Add(P(i, j, 2 + 0.1 * i + (i == 2 && j == 3 ? 1.0 : 0)));
        List<bool> removed = new List<bool>();
        int valid = 0;
        Point3 ctr = P(0, 0, 0), vec = P(0, 0, 0);
        double max = 0, min = 0, std = 0;
        Assert.Equal(1, m_Math.LeastSquareRemovePlaneOutliers(pts, null, null, ref valid, ref removed, ctr, vec, 2.0, ref max, ref min, ref std, null, P(0, 0, 1), true));
        Assert.Equal(Enumerable.Range(0, 25).Select(i => i == 13), removed);
        Assert.Equal(24, valid);
        // The normal of z = 2 + 0.1x is (-0.1, 0, 1) divided by sqrt(1.01).
        Near(P(-0.1 / Math.Sqrt(1.01), 0, 1 / Math.Sqrt(1.01)), vec);
        Near(0, Math.Abs(ctr.Z - 2 - 0.1 * ctr.X));
        Near(0, std);
    }

    [Fact]
    public void OutlierRemovalForGaussFilters()
    {
        // polar: circle fit; the outlier at 3 is dropped, the centre refitted
        SerializableList<IPoint> raw = Contacts(Circle(36, 5, 5, 10, i => (i == 3 ? 1.0 : 0) + 0.002 * Math.Sin(2 * i)));
        IOutlierRemoval removal = m_Math.CreateOutlier(P(5.3, 4.8, 0), P(0, 0, 1), 20, 2.0);
        IFilterGauss gauss = m_Math.CreateGaussFilter(removal, raw, new SerializableList<IPoint>());
        // With Active false, the result holds the hits left after outlier removal: 36 - 1 = 35,
        // all on the circle.
        gauss.Active = false;
        List<Point3> kept = Centers(gauss.FilterPoints);
        Assert.Equal(35, kept.Count);
        Assert.DoesNotContain(kept, p => Math.Abs(Math.Sqrt((p.X - 5) * (p.X - 5) + (p.Y - 5) * (p.Y - 5)) - 10) > 0.01);
        Assert.Equal(Enumerable.Range(0, 36).Select(i => i == 3), removal.OutlierIndex);
        Assert.Equal(1, removal.NumberOutliersRemoved);
        Near(P(5, 5, 0), removal.InitialCenter, 1e-3);
        Assert.True(removal.StandardDeviation > 0 && removal.StandardDeviation < 0.003);

        // linear: line fit; outlier dropped, then the width of 3 trimmed at each end
        raw = Contacts(Enumerable.Range(0, 30).Select(i => P(i * 0.1, i == 12 ? 0.5 : 0.002 * Math.Sin(2 * i), 0)));
        removal = m_Math.CreateOutlier(P(0, 0, 0), P(0, 0, 1), 0, 2.0);
        gauss = m_Math.CreateGaussFilter(removal, raw, new SerializableList<IPoint>());
        gauss.PolarFilter = false;
        gauss.CutoffWavelength = 0.8;
        Assert.Equal(29 - 6, gauss.FilterPoints.Count);
        Assert.Equal(Enumerable.Range(0, 30).Select(i => i == 12), removal.OutlierIndex);
        Assert.Equal(1, removal.NumberOutliersRemoved);
        Assert.DoesNotContain(Centers(gauss.FilterPoints), p => Math.Abs(p.Y) > 0.002);

        // a filter type without removal
        IFilter uniform = m_Math.CreateUniformFilter(removal, raw, new SerializableList<IPoint>());
        // Against a uniform filter, removal returns 0 and clears the flags and count from the
        // earlier run.
        Assert.Equal(0, removal.RemoveOutliers(uniform, m_Math));
        Assert.Equal(0, removal.NumberOutliersRemoved);
        Assert.Empty(removal.OutlierIndex);
    }

    [Fact]
    public void GaussFilterPolarAndLinear()
    {
        // 40 undulations per revolution on a circle r 10 about (2, 3, 1); cutoff 15 UPR
        IFilterGauss gauss = m_Math.CreateGaussFilter(P(2, 3, 1), P(0, 0, 1), Contacts(Circle(120, 2, 3, 10, i => 0.05 * Math.Sin(40 * 2 * Math.PI * i / 120)).Select(p => P(p.X, p.Y, 1))), new SerializableList<IPoint>());
        // A cutoff of 15 lies far below the 40 undulations, so they are smoothed away; changing it
        // to 60 must alter the result.
        gauss.CutoffFrequency = 15;
        List<Point3> polar = CheckFilter(gauss, 120, () => gauss.CutoffFrequency = 60, 0.1);
        Assert.DoesNotContain(polar, p => Math.Abs(Math.Sqrt((p.X - 2) * (p.X - 2) + (p.Y - 3) * (p.Y - 3)) - 10) > 0.002 || Math.Abs(p.Z - 1) > 1e-9);

        // open profile along X with a wavelength of 0.3 and a cutoff of 2.5
        gauss = m_Math.CreateGaussFilter(P(0, 0, 0), P(0, 0, 1), Contacts(Enumerable.Range(0, 100).Select(i => P(i * 0.1, 0.05 * Math.Sin(2 * Math.PI * i / 3), 0))), new SerializableList<IPoint>());
        gauss.PolarFilter = false;
        gauss.CutoffWavelength = 2.5;
        // Wavelength 2.5 at 0.1 spacing trims 3 points at each end: 100 - 6 = 94, so the first X
        // is 0.3.
        List<Point3> linear = CheckFilter(gauss, 94, () => gauss.CutoffWavelength = 0.2);
        Near(0.3, linear[0].X, 1e-3);
        Assert.DoesNotContain(linear, p => Math.Abs(p.Y) > 0.002);
    }

    [Fact]
    public void CylindricalFilter()
    {
        // helix r 10 over 1.5 turns with 37 undulations per revolution; cutoff 10 UPR
        SerializableList<IPoint> raw = Contacts(Enumerable.Range(0, 135).Select(i =>
        {
            // There are 90 samples per turn, so 135 samples make 1.5 turns, with Z rising 0.01 per
            // sample.
            double a = 2 * Math.PI * i / 90, r = 10 + 0.05 * Math.Sin(37 * a);
            return P(1 + r * Math.Cos(a), r * Math.Sin(a), 0.01 * i);
        }));
        IFilterCylindrical cyl = m_Math.CreateCylindricalFilter(P(1, 0, 0), P(0, 0, 1), raw, new SerializableList<IPoint>());
        cyl.CutoffFrequency = 10;
        List<Point3> filtered = CheckFilter(cyl, 135 - 6, () => cyl.FilterWidth = 5);
        // The first kept sample is number 3, at Z = 0.03, matching 3 trimmed at each end.
        Near(0.03, filtered[0].Z, 1e-9);
        Assert.DoesNotContain(filtered, p => Math.Abs(Math.Sqrt((p.X - 1) * (p.X - 1) + p.Y * p.Y) - 10) > 0.002);

        // With a removal object the frame is its centre, which the cylindrical run leaves as it is.
        IOutlierRemoval removal = m_Math.CreateOutlier(P(1, 0, 0), P(0, 0, 1), 20, 2.0);
        cyl = m_Math.CreateCylindricalFilter(removal, raw, new SerializableList<IPoint>());
        cyl.CutoffFrequency = 10;
        // Framed by the removal centre, the result matches the run with an explicit centre to
        // within 1e-9.
        Near(0, Centers(cyl.FilterPoints).Zip(filtered, (a, b) => Math.Abs(a.X - b.X) + Math.Abs(a.Y - b.Y) + Math.Abs(a.Z - b.Z)).Sum(), 1e-9);
        cyl.CutoffFrequency = 11;
        Assert.NotNull(cyl.FilterPoints);
        Near(P(1, 0, 0), removal.InitialCenter, 0);
    }

    [Fact]
    public void SplineFilter()
    {
        // Z alternates between 0 and 0.1 from hit to hit, adding roughness in a second axis.
        SerializableList<IPoint> raw = Contacts(Enumerable.Range(0, 50).Select(i => P(i, 0.5 * i + 0.2 * Math.Sin(2 * i), 0.1 * (i % 2))));
        IFilterSpline spline = m_Math.CreateSplineFilter(null, raw, new SerializableList<IPoint>());
        spline.SmoothingParameter = 0.9;
        CheckFilter(spline, 50, () => spline.SmoothingParameter = 0.99);

        // 0 leaves the points; above 1 is taken as 1 (a straight line) and handed back
        spline.InputPoints = raw;
        spline.SmoothingParameter = 0;
        Near(0, Centers(spline.FilterPoints).Zip(Centers(raw), (a, b) => Math.Abs(a.Y - b.Y)).Sum());
        spline.SmoothingParameter = 1.5;
        List<Point3> line = Centers(spline.FilterPoints);
        // The setter clamps 1.5 to 1, and the resulting line has zero second differences.
        Near(1.0, spline.SmoothingParameter, 0);
        Near(0, Rough(line), 1e-6);
    }

    [Fact]
    public void TriangleFilterWrapsPolarProfiles()
    {
        // Radii alternate between 9.95 and 10.05 over 72 hits.
        IFilterTriangle triangle = m_Math.CreateTriangleFilter(null, Contacts(Circle(72, 0, 0, 10, i => 0.05 * ((i % 2) * 2 - 1))), new SerializableList<IPoint>());
        triangle.PolarFilter = true;
        List<Point3> filtered = CheckFilter(triangle, 72, () => triangle.FilterWidth = 1);
        // wrapping keeps the smoothing the same at the seam as half way round
        Near(Math.Sqrt(filtered[0].X * filtered[0].X + filtered[0].Y * filtered[0].Y), Math.Sqrt(filtered[36].X * filtered[36].X + filtered[36].Y * filtered[36].Y), 1e-9);

        // A caller's removal object that flags one hit of 10: the other 9 are kept.
        triangle = m_Math.CreateTriangleFilter(new FlagsFifthHit(), Contacts(Circle(10, 0, 0, 10, i => 0)), new SerializableList<IPoint>());
        // Hit 4, the fifth, is flagged, so 10 - 1 = 9 points are left.
        Assert.Equal(9, triangle.FilterPoints.Count);
    }

    /// <summary>
    /// This removal object flags index 4 of any input and reports success.
    /// </summary>
    private class FlagsFifthHit : PCDMISOutlierRemovalObj
    {
        public FlagsFifthHit() : base(null, null, 0, 0, null, null)
        {
        }

        public override int RemoveOutliers(IFilter i_Filter, IMathToolsManager i_MathToolsManager)
        {
            OutlierIndex.Clear();
            // It gives one flag per input point, so the list length matches InputPoints.
            OutlierIndex.AddRange(i_Filter.InputPoints.Select((p, i) => i == 4));
            return 1;
        }
    }

    [Fact]
    public void UniformFilterOpenAndPolar()
    {
        // Y alternates -0.1 and +0.1 for X = 0..39.
        SerializableList<IPoint> raw = Contacts(Enumerable.Range(0, 40).Select(i => P(i, 0.1 * ((i % 2) * 2 - 1), 0)));
        IFilterUniform uniform = m_Math.CreateUniformFilter(null, raw, new SerializableList<IPoint>());
        // width 1 on an alternating profile: inner points average to -0.1/3 or 0.1/3
        uniform.FilterWidth = 1;
        List<Point3> open = Centers(uniform.FilterPoints);
        Assert.Equal(40, open.Count);
        Near(0.1 / 3, Math.Abs(open[5].Y), 1e-12);
        Near(0.0, open[0].Y, 1e-12);
        uniform.PolarFilter = true;
        // In the polar run hit 0 wraps to hit 39: (0.1 - 0.1 + 0.1) / 3 = 0.1/3.
        Near(0.1 / 3, Centers(uniform.FilterPoints)[0].Y, 1e-12);

        // width 0 takes the width from the smoothing parameter (0.1 x 39 / 2 -> 2); 0 and 0 filter nothing
        uniform.PolarFilter = false;
        uniform.FilterWidth = 0;
        uniform.SmoothingParameter = 0.1;
        Assert.NotNull(uniform.FilterPoints);
        Near(2, uniform.FilterWidth, 0);
        CheckFilter(uniform, 40, () => uniform.FilterWidth = 4);
        uniform.InputPoints = raw;
        uniform.FilterWidth = 0;
        uniform.SmoothingParameter = 0;
        Near(0, Centers(uniform.FilterPoints).Zip(Centers(raw), (a, b) => Math.Abs(a.Y - b.Y)).Sum(), 0);
    }
}
