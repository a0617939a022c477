/*
 * Drives each best-fit solver over synthetic hits and checks its results. Fit starts the back end
 * on a new host part program holding the hits and creates the solver through the math tools
 * manager that the start returns. It then runs the check, and afterwards, even when the check
 * throws, it disposes the solver, stops the back end, clears the hits and deletes the program.
 * Hits are arrays of x, y, z, sometimes followed by a hit vector, built from exact shapes plus a
 * fixed noise. A check that needs a second solver on the same program gets it from Create and
 * disposes it itself.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using Xunit;

/// <summary>
/// Marked unsafe because the host part program is a raw CPCDpart_program pointer. Checks receive it
/// as an IntPtr, since a pointer type cannot be a generic type argument of Action.
/// </summary>
public unsafe class BestfitTests
{
    /// <summary>
    /// Every angle in the hit builders is written in degrees and multiplied by this.
    /// </summary>
    private const double Deg = Math.PI / 180.0;

    // Starts the back end on a new part program holding the hits, creates the solver of the type
    // through the math tools manager the start hands out, checks it, and cleans up.
    private static void Fit<T>(FEATTYPE i_eType, List<double[]> i_Hits, Action<T, IntPtr> i_Check) where T : IBestfit
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        IPartProgramManager manager = PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        // The checks call DoMath without passing hits, so the solver works on the hits set here,
        // after the start and before the solver exists.
        HostFeature.SetHits(partProgram, i_Hits.ToArray());
        // If T does not match what CreateBestfit returns for i_eType, this cast throws
        // InvalidCastException.
        T solver = (T)manager.MathToolsManager.CreateBestfit(i_eType);
        try
        {
            i_Check(solver, (IntPtr)partProgram);
        }
        finally
        {
            ((IDisposable)solver).Dispose();
            // Teardown runs in reverse of setup: solver, then back end, then hits, then program.
            // Stop gets the pointer while that program still exists.
            PCDMISBackEnd.Stop(partProgram);
            HostFeature.SetHits(partProgram);
            HostProgram.DeletePartProgram(partProgram);
        }
    }

    /// <summary>
    /// Gives a further solver on the same program through Module1.GetIPartProgramManager. Fit does
    /// not dispose it, so each caller does.
    /// </summary>
    private static IBestfit Create(IntPtr i_PartProgram, FEATTYPE i_eType)
    {
        return Module1.GetIPartProgramManager((CPCDpart_program*)i_PartProgram).MathToolsManager.CreateBestfit(i_eType);
    }

    /// <summary>
    /// Deterministic noise within ±0.005, e.g. Noise(0) = 0.005·sin(1.0) ≈ 0.0042. The checks'
    /// tolerances of a few thousandths are set against this amplitude.
    /// </summary>
    private static double Noise(int i)
    {
        return 0.005 * Math.Sin(7.3 * i + 1.0);
    }

    // Hits on n equally spaced directions round the Z axis at height z, radius r, with radial
    // noise and outward hit vectors; the first at the start angle (degrees).
    private static IEnumerable<double[]> Ring(double cx, double cy, double z, double r, int n, double start)
    {
        for (int i = 0; i < n; i++)
        {
            // Adding (int)(z * 10) to the index gives each ring height its own noise; for example,
            // z = 6 shifts the index by 60.
            double a = (start + i * 360.0 / n) * Deg, rr = r + Noise(i + (int)(z * 10));
            // Six values per hit: the point, then the unit outward radial direction as the hit
            // vector, with zero Z.
            yield return new[] { cx + rr * Math.Cos(a), cy + rr * Math.Sin(a), z, Math.Cos(a), Math.Sin(a), 0.0 };
        }
    }

    /// <summary>
    /// Each coordinate is checked on its own against tol, so a tol of 0 demands exact equality.
    /// </summary>
    private static void AssertPoint(double x, double y, double z, Point3 p, double tol)
    {
        Assert.True(Math.Abs(p.X - x) <= tol && Math.Abs(p.Y - y) <= tol && Math.Abs(p.Z - z) <= tol,
            $"expected ({x}, {y}, {z}), got ({p.X}, {p.Y}, {p.Z})");
    }

    /// <summary>
    /// Sixteen hits of radius 12.5 around (10, 20) at z = 5, 22.5° apart.
    /// </summary>
    private static List<double[]> CircleWithOutlier()
    {
        List<double[]> hits = new List<double[]>(Ring(10.0, 20.0, 5.0, 12.5, 16, 0.0));
        // Hit 5, at 112.5°, is moved 1.0 outward along its own hit vector to near radius 13.5, far
        // beyond the ±0.005 noise.
        hits[5][0] += 1.0 * hits[5][3];
        hits[5][1] += 1.0 * hits[5][4];
        return hits;
    }

    [Fact]
    public void CircleFitGivesCentreVectorAndRemovesTheOutlier()
    {
        Fit<IBestfitCircle>(FEATTYPE.FEATURE_CIRCLE, CircleWithOutlier(), (circle, pp) =>
        {
            // A multiple of 2.5 standard deviations; exactly one hit is expected beyond it.
            circle.SetOutlierRemoval(true, 2.5);
            Assert.Equal(0, circle.DoMath());
            Assert.Equal(1, circle.NumOutliersRemoved);
            AssertPoint(10.0, 20.0, 5.0, circle.MeasCentroid, 0.005);
            AssertPoint(0.0, 0.0, 1.0, circle.MeasVector, 1e-9);
            // The diameter is read from the host feature, not the solver, and must be 2 × 12.5 =
            // 25 to 2 decimals.
            Assert.Equal(25.0, HostFeature.MeasDiameter((CPCDpart_program*)pp), 2);
            Assert.False(circle.IsCWDirection);

            // Removal off: the outlier stays in and pulls the centre towards it.
            IBestfitCircle kept = (IBestfitCircle)Create(pp, FEATTYPE.FEATURE_CIRCLE);
            kept.SetOutlierRemoval(false, 2.5);
            Assert.Equal(0, kept.DoMath());
            Assert.Equal(0, kept.NumOutliersRemoved);
            // With all 16 hits kept, X plus Y must differ from the true centre by more than 0.05,
            // ten times the noise amplitude.
            Assert.True(Math.Abs(kept.MeasCentroid.X - 10.0) + Math.Abs(kept.MeasCentroid.Y - 20.0) > 0.05);
            ((IDisposable)kept).Dispose();
        });
    }

    [Fact]
    public void CircleSettingsReachTheFit()
    {
        Fit<IBestfitCircle>(FEATTYPE.FEATURE_CIRCLE, CircleWithOutlier(), (circle, pp) =>
        {
            // Fewer hits than needed for a std dev: no outlier can be found.
            circle.SetOutlierRemoval(true, 2.5);
            // 17 is one more than the 16 hits that CircleWithOutlier gives.
            circle.MinHitsReqdToCalcStdDev = 17;
            // The initial centre puts the circle in its plane; the flipped initial vector orients it.
            circle.FlipInitialVector();
            // The initial vector (0, 0, 2) is not unit length. After the flip, the measured and
            // theoretical vectors both come out as (0, 0, -1), and IsCWDirection turns true.
            Assert.Equal(0, circle.DoMath(new Point3(10.0, 20.0, 8.0), new Point3(0.0, 0.0, 2.0)));
            Assert.Equal(0, circle.NumOutliersRemoved);
            // The hits lie at z = 5, but the centre lands at z = 8, the height of the initial
            // centre, which the theoretical centre matches exactly.
            Assert.Equal(8.0, circle.MeasCentroid.Z, 9);
            AssertPoint(10.0, 20.0, 8.0, circle.TheoCentroid, 1e-12);
            AssertPoint(0.0, 0.0, -1.0, circle.MeasVector, 1e-9);
            AssertPoint(0.0, 0.0, -1.0, circle.TheoVector, 1e-12);
            Assert.True(circle.IsCWDirection);
        });
    }

    [Fact]
    public void SphereFitGivesCentreAndDiameter()
    {
        // Thirteen hits without hit vectors on a radius-5 sphere around (1, 2, 3): this pole hit 5
        // above the centre, then three rings of four at polar angles 45°, 90° and 135°.
        List<double[]> hits = new List<double[]> { new[] { 1.0, 2.0, 8.0 } };
        for (int ring = 1; ring <= 3; ring++)
        {
            for (int i = 0; i < 4; i++)
            {
                // Each ring's azimuths are turned a further 30° so the rings do not line up; the
                // radius carries noise.
                double polar = ring * 45.0 * Deg, az = (i * 90.0 + ring * 30.0) * Deg, r = 5.0 + Noise(4 * ring + i);
                hits.Add(new[] { 1.0 + r * Math.Sin(polar) * Math.Cos(az), 2.0 + r * Math.Sin(polar) * Math.Sin(az), 3.0 + r * Math.Cos(polar) });
            }
        }
        Fit<IBestfitSphere>(FEATTYPE.FEATURE_SPHERE, hits, (sphere, pp) =>
        {
            Assert.Equal(0, sphere.DoMath());
            AssertPoint(1.0, 2.0, 3.0, sphere.MeasCenter, 0.01);
            // Diameter 2 × 5 = 10, checked to 1 decimal.
            Assert.Equal(10.0, HostFeature.MeasDiameter((CPCDpart_program*)pp), 1);
        });
    }

    [Fact]
    public void LineFitGivesEndPointsAndVector()
    {
        List<double[]> hits = new List<double[]>();
        for (int i = 0; i < 10; i++)
        {
            // Ten hits 1.8 apart along (0.6, 0.8, 0) from (1, 2, 3), with +Z hit vectors. The
            // noise term Noise(i)·(-0.8, 0.6) is perpendicular to the line, so positions along it
            // stay exact, and Z gets its own noise.
            hits.Add(new[] { 1.0 + 1.8 * i * 0.6 - Noise(i) * 0.8, 2.0 + 1.8 * i * 0.8 + Noise(i) * 0.6, 3.0 + Noise(i + 3), 0.0, 0.0, 1.0 });
        }
        Fit<IBestfitLine>(FEATTYPE.FEATURE_LINE, hits, (line, pp) =>
        {
            Assert.Equal(0, line.DoMath());
            AssertPoint(0.6, 0.8, 0.0, line.MeasLineVector, 0.001);
            AssertPoint(1.0, 2.0, 3.0, line.MeasStartPoint, 0.01);
            // The last hit is 9 × 1.8 = 16.2 along the line and the middle is half of that, 8.1,
            // so start and end sit at the first and last hits.
            AssertPoint(1.0 + 16.2 * 0.6, 2.0 + 16.2 * 0.8, 3.0, line.MeasEndPoint, 0.01);
            AssertPoint(1.0 + 8.1 * 0.6, 2.0 + 8.1 * 0.8, 3.0, line.MeasMidPoint, 0.01);
            AssertPoint(0.0, 0.0, 1.0, line.SurfaceVector, 0.001);
        });
    }

    [Fact]
    public void PlaneFitGivesCentroidAndNormal()
    {
        List<double[]> hits = new List<double[]>();
        for (int i = 0; i < 16; i++)
        {
            double x = 10.0 * (i % 4), y = 10.0 * (i / 4);
            // A 4 × 4 grid at spacing 10 on z = 3 + 0.1x − 0.2y plus noise, whose mean is x = y =
            // 15 and z = 3 + 1.5 − 3 = 1.5.
            hits.Add(new[] { x, y, 3.0 + 0.1 * x - 0.2 * y + Noise(i), 0.0, 0.0, 1.0 });
        }
        // The plane's normal (−0.1, 0.2, 1) has length √(0.01 + 0.04 + 1) = √1.05.
        double len = Math.Sqrt(1.05);
        Fit<IBestfitPlane>(FEATTYPE.FEATURE_PLANE, hits, (plane, pp) =>
        {
            Assert.Equal(0, plane.DoMath());
            AssertPoint(15.0, 15.0, 1.5, plane.MeasCentroid, 0.005);
            AssertPoint(-0.1 / len, 0.2 / len, 1.0 / len, plane.MeasVector, 0.001);

            // The default math type (CLSF) holds the initial vector; best fit fits the normal.
            Assert.Equal(0, plane.DoMath(null, new Point3(0.0, 0.0, 1.0)));
            // The tolerance of 1e-12 shows the given vector is returned unchanged, not refitted.
            AssertPoint(0.0, 0.0, 1.0, plane.MeasVector, 1e-12);
            plane.BestFitMathType = MATHTYPE.MATH_BESTFIT;
            Assert.Equal(0, plane.DoMath(null, new Point3(0.0, 0.0, 1.0)));
            AssertPoint(-0.1 / len, 0.2 / len, 1.0 / len, plane.MeasVector, 0.001);
        });
    }

    /// <summary>
    /// Three rings of six hits, radius 4, around (5, −3) at z = 1, 6 and 11; start, mid and end
    /// must lie on the axis at those three heights.
    /// </summary>
    [Fact]
    public void CylinderFitGivesAxisEndsAndAngle()
    {
        List<double[]> hits = new List<double[]>();
        foreach (double z in new[] { 1.0, 6.0, 11.0 })
        {
            hits.AddRange(Ring(5.0, -3.0, z, 4.0, 6, 0.0));
        }
        Fit<IBestfitCylinder>(FEATTYPE.FEATURE_CYLINDER, hits, (cylinder, pp) =>
        {
            Assert.Equal(0, cylinder.DoMath());
            AssertPoint(0.0, 0.0, 1.0, cylinder.MeasAxisVector, 0.001);
            AssertPoint(5.0, -3.0, 1.0, cylinder.MeasStartPoint, 0.01);
            AssertPoint(5.0, -3.0, 6.0, cylinder.MeasMidPoint, 0.01);
            AssertPoint(5.0, -3.0, 11.0, cylinder.MeasEndPoint, 0.01);
            // The last of six hits 60° apart sits at 5 × 60 = 300°, checked to whole degrees.
            Assert.Equal(300.0, cylinder.EndAngle, 0);
            Assert.Equal(8.0, HostFeature.MeasDiameter((CPCDpart_program*)pp), 1);
        });
    }

    [Fact]
    public void ConeFitGivesVertexAndAxis()
    {
        List<double[]> hits = new List<double[]>();
        foreach (double t in new[] { 2.0, 6.0, 10.0 })
        {
            // Rings at t = 2, 6 and 10 above the vertex (1, 2, 3) with radius t·tan 30°, so the
            // half-angle is 30°. Start angles of 15·t (30°, 90° and 150°) stagger the rings.
            hits.AddRange(Ring(1.0, 2.0, 3.0 + t, t * Math.Tan(30.0 * Deg), 6, 15.0 * t));
        }
        Fit<IBestfitCone>(FEATTYPE.FEATURE_CONE, hits, (cone, pp) =>
        {
            Assert.Equal(0, cone.DoMath());
            AssertPoint(0.0, 0.0, 1.0, cone.MeasAxisVector, 0.005);
            // The vertex lies 2 below the lowest ring, outside the hits, and gets the loosest
            // tolerance of the cone checks.
            AssertPoint(1.0, 2.0, 3.0, cone.MeasVertex, 0.03);
        });
    }

    [Fact]
    public void EllipseFitGivesCentreAndMajorAxis()
    {
        List<double[]> hits = new List<double[]>();
        for (int i = 0; i < 12; i++)
        {
            // Twelve hits 30° apart on semi-axes 6 and 3, each with noise, then turned 30° about Z
            // and moved to (3, 4, 2). No hit vectors are given.
            double t = i * 30.0 * Deg, x = (6.0 + Noise(i)) * Math.Cos(t), y = (3.0 + Noise(i)) * Math.Sin(t);
            hits.Add(new[] { 3.0 + x * Math.Cos(30.0 * Deg) - y * Math.Sin(30.0 * Deg), 4.0 + x * Math.Sin(30.0 * Deg) + y * Math.Cos(30.0 * Deg), 2.0 });
        }
        Fit<IBestfitEllipse>(FEATTYPE.FEATURE_ELLIPSE, hits, (ellipse, pp) =>
        {
            Assert.Equal(0, ellipse.DoMath());
            AssertPoint(3.0, 4.0, 2.0, ellipse.MeasCentroid, 0.01);
            AssertPoint(0.0, 0.0, 1.0, ellipse.MeasVector, 1e-9);
            Point3 major = ellipse.MeasMajorAxisVector;
            // The absolute dot product with (cos 30°, sin 30°) must be 1 to 4 decimals, so the
            // major axis may point either way along that line.
            Assert.Equal(1.0, Math.Abs(major.X * Math.Cos(30.0 * Deg) + major.Y * Math.Sin(30.0 * Deg)), 4);
        });
    }

    [Fact]
    public void SlotFitGivesCentreAndLengthAxis()
    {
        double s = Math.Sqrt(2.0);
        // A slot 14 long and 4 wide: straight sides at y = ±2 and ends on circles of radius 2
        // around x = ±5; for example, (5 + √2, √2) is 2 from (5, 0).
        double[][] local = { new[] { 7.0, 0.0 }, new[] { 5.0 + s, s }, new[] { 3.0, 2.0 }, new[] { 0.0, 2.0 }, new[] { -3.0, 2.0 }, new[] { -5.0 - s, s },
            new[] { -7.0, 0.0 }, new[] { -5.0 - s, -s }, new[] { -3.0, -2.0 }, new[] { 0.0, -2.0 }, new[] { 3.0, -2.0 }, new[] { 5.0 + s, -s } };
        List<double[]> hits = new List<double[]>();
        foreach (double[] p in local)
        {
            // Turned 20° about Z and moved to (4, −1, 2) with no noise, which is why the checks
            // hold to 1e-9.
            hits.Add(new[] { 4.0 + p[0] * Math.Cos(20.0 * Deg) - p[1] * Math.Sin(20.0 * Deg), -1.0 + p[0] * Math.Sin(20.0 * Deg) + p[1] * Math.Cos(20.0 * Deg), 2.0 });
        }
        Fit<IBestfitSlot>(FEATTYPE.FEATURE_SLOT, hits, (slot, pp) =>
        {
            Assert.Equal(0, slot.DoMath());
            AssertPoint(4.0, -1.0, 2.0, slot.MeasCenter, 1e-9);
            AssertPoint(0.0, 0.0, 1.0, slot.MeasVector, 1e-9);
            AssertPoint(Math.Cos(20.0 * Deg), Math.Sin(20.0 * Deg), 0.0, slot.MeasLengthAxisVector, 1e-9);
        });
    }

    [Fact]
    public void PolygonFitUsesTheNumberOfSides()
    {
        List<double[]> hits = new List<double[]>();
        for (int i = 0; i < 12; i++)
        {
            // i / 2 picks one of six sides. The side's outward normal is at 10° plus 60° per side,
            // at distance 5 plus noise from (2, 3), and its two hits sit 1.5 either way along it,
            // with the normal as hit vector.
            double a = (10.0 + 60.0 * (i / 2)) * Deg, along = (i % 2 == 0) ? -1.5 : 1.5, h = 5.0 + Noise(i);
            hits.Add(new[] { 2.0 + h * Math.Cos(a) - along * Math.Sin(a), 3.0 + h * Math.Sin(a) + along * Math.Cos(a), 0.0, Math.Cos(a), Math.Sin(a), 0.0 });
        }
        Fit<IBestfitPolygon>(FEATTYPE.FEATURE_POLYGON, hits, (polygon, pp) =>
        {
            polygon.NumberOfSides = 6;
            Assert.Equal(6, polygon.NumberOfSides);
            Assert.Equal(0, polygon.DoMath());
            AssertPoint(2.0, 3.0, 0.0, polygon.MeasCenter, 0.005);
            // The zero vector is the first side's normal, at 10°.
            AssertPoint(Math.Cos(10.0 * Deg), Math.Sin(10.0 * Deg), 0.0, polygon.ZeroVector, 1e-9);

            // Without hit vectors each hit goes to the side it lies on as seen from the centroid.
            IBestfitPolygon noVectors = (IBestfitPolygon)Create(pp, FEATTYPE.FEATURE_POLYGON);
            noVectors.NumberOfSides = 6;
            noVectors.UseVectors = false;
            Assert.Equal(0, noVectors.DoMath());
            AssertPoint(2.0, 3.0, 0.0, noVectors.MeasCenter, 0.005);
            ((IDisposable)noVectors).Dispose();
        });
    }

    [Fact]
    public void TooFewHitsGiveTheFailureStatus()
    {
        List<double[]> hits = new List<double[]> { new[] { 0.0, 0.0, 0.0 }, new[] { 3.0, 4.0, 0.0 } };
        Fit<IBestfitCircle>(FEATTYPE.FEATURE_CIRCLE, hits, (circle, pp) =>
        {
            Assert.Equal(Module1.BF_ERROR_TOO_FEW_HITS, circle.DoMath());
            // After the failure, the centroid is still exactly the origin.
            AssertPoint(0.0, 0.0, 0.0, circle.MeasCentroid, 0.0);

            // Two hits are enough for a line; a polygon with no sides set cannot be fitted.
            IBestfitLine line = (IBestfitLine)Create(pp, FEATTYPE.FEATURE_LINE);
            Assert.Equal(0, line.DoMath());
            // The two hits (0, 0, 0) and (3, 4, 0) give the direction (3, 4)/5 = (0.6, 0.8)
            // exactly.
            AssertPoint(0.6, 0.8, 0.0, line.MeasLineVector, 1e-9);
            // The hits become a ring of six before the polygon is created, so the polygon is not
            // short of hits.
            HostFeature.SetHits((CPCDpart_program*)pp, new List<double[]>(Ring(0.0, 0.0, 0.0, 5.0, 6, 0.0)).ToArray());
            IBestfitPolygon polygon = (IBestfitPolygon)Create(pp, FEATTYPE.FEATURE_POLYGON);
            Assert.Equal(Module1.BF_ERROR_DEGENERATE, polygon.DoMath());
            ((IDisposable)line).Dispose();
            ((IDisposable)polygon).Dispose();
        });
    }
}
