// Stand-in for the host program's native best-fit objects (CPCDbest_fit, one per shape) and the measured feature they fit.
// Every shape starts with the common CPCDbest_fit part, so a shape pointer and a CPCDbest_fit
// pointer to the same object read the same settings.
using System.Collections.Generic;

public unsafe struct CPCDbest_fit
{
    public int MathType;             // eBF_TYPE of the fit
    public int MinHitsForStdDev;
    public int FlipInitialVector;    // 1 while the initial vector is to be flipped
    public int UseVectors;
    public int RemoveOutliers;
    public double StdDevMultiple;
    public int NumOutliersRemoved;
    public int PreserveInOut;
    public int CorrectHitVectors;
    public int Clockwise;
    public int HasInitCenter;        // 1 once DoMath was given an initial centre
    public int HasInitVector;        // 1 once DoMath was given an initial vector
    public fixed double InitCenter[3];
    public fixed double InitVector[3];
    public CPCDpart_program* PartProgram; // whose measured feature the fit is of
    public int Shape;                // BestfitShape
    public int Status;               // of the last DoMath: 0 or a Module1.BF_ERROR_* code
    public fixed double Theo[27];    // x y z of each item (Module1.s_BestfitItems) of set 2
    public fixed double Meas[27];    // and of set 3
}

public enum BestfitShape
{
    Generic, Circle, Cone, Cylinder, Ellipse, Line, Plane, Polygon, Slot, Sphere
}

/// <summary>
/// The current measured feature of each part program: the hits the host probed for it (x y z and
/// the hit vector i j k, zero when not given) and the diameter its last round fit gave.
/// </summary>
public static unsafe class HostFeature
{
    internal sealed class Feature
    {
        internal List<double[]> Hits = new List<double[]>();
        internal double Diameter;
    }

    private static readonly Dictionary<long, Feature> s_Features = new Dictionary<long, Feature>();

    /// <summary>
    /// Puts the probed hits in (each x, y, z or x, y, z, i, j, k); no hits forgets the feature.
    /// </summary>
    public static void SetHits(CPCDpart_program* i_pPartProgram, params double[][] i_Hits)
    {
        lock (s_Features)
        {
            s_Features.Remove((long)i_pPartProgram);
            if (i_Hits.Length > 0)
            {
                Feature feature = new Feature();
                foreach (double[] hit in i_Hits)
                {
                    double[] xyzijk = new double[6];
                    hit.CopyTo(xyzijk, 0);
                    feature.Hits.Add(xyzijk);
                }
                s_Features[(long)i_pPartProgram] = feature;
            }
        }
    }

    public static double MeasDiameter(CPCDpart_program* i_pPartProgram)
    {
        return Get(i_pPartProgram).Diameter;
    }

    internal static Feature Get(CPCDpart_program* i_pPartProgram)
    {
        lock (s_Features)
        {
            Feature feature;
            return s_Features.TryGetValue((long)i_pPartProgram, out feature) ? feature : new Feature();
        }
    }
}

public struct CPCDbest_fit_circle
{
    public CPCDbest_fit Base;
}

public struct CPCDbest_fit_cone
{
    public CPCDbest_fit Base;
}

public struct CPCDbest_fit_cylinder
{
    public CPCDbest_fit Base;
}

public struct CPCDbest_fit_ell
{
    public CPCDbest_fit Base;
}

public struct CPCDbest_fit_line
{
    public CPCDbest_fit Base;
}

public struct CPCDbest_fit_plane
{
    public CPCDbest_fit Base;
}

public struct CPCDbest_fit_polygon
{
    public CPCDbest_fit Base;
    public int NumSides;
}

public struct CPCDbest_fit_slot
{
    public CPCDbest_fit Base;
}

public struct CPCDbest_fit_sphere
{
    public CPCDbest_fit Base;
}
