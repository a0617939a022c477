// Stand-in for the host's CAD engine: the entities (planes, circles, cylinders, slots, polygons, polylines on surfaces) of each part program's CAD, which it slices edge by edge and searches.
using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.MathTools;

/// <summary>A point or vector of the CAD engine.</summary>
internal struct CadVector
{
    internal double X, Y, Z;

    internal CadVector(double x, double y, double z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    internal CadVector(Point3 i_Point) : this(i_Point.X, i_Point.Y, i_Point.Z)
    {
    }

    public static CadVector operator +(CadVector a, CadVector b) { return new CadVector(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
    public static CadVector operator -(CadVector a, CadVector b) { return new CadVector(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
    public static CadVector operator *(CadVector a, double s) { return new CadVector(a.X * s, a.Y * s, a.Z * s); }

    internal double Dot(CadVector o) { return X * o.X + Y * o.Y + Z * o.Z; }
    internal CadVector Cross(CadVector o) { return new CadVector(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X); }
    internal double Length { get { return Math.Sqrt(Dot(this)); } }
    internal CadVector Unit { get { return this * (1.0 / Length); } }

    /// <summary>A unit vector at right angles to this one.</summary>
    internal CadVector Perpendicular
    {
        get { return (Math.Abs(X) < 0.9 ? new CadVector(1, 0, 0) : new CadVector(0, 1, 0)).Cross(this).Unit; }
    }
}

/// <summary>
/// An edge of an entity: a line from Start to End, or (Radius above 0) an arc of that radius about
/// Center from the direction U towards V over Sweep radians. Vector is the entity's surface vector
/// along the edge; an edge without one has the radial vector from Center.
/// </summary>
internal sealed class CadEdge
{
    internal CadVector Start, End, Center, U, V;
    internal double Radius, Sweep;
    internal CadVector? Vector;

    internal static CadEdge Line(CadVector i_Start, CadVector i_End, CadVector i_Vector)
    {
        return new CadEdge { Start = i_Start, End = i_End, Vector = i_Vector };
    }

    internal static CadEdge Arc(CadVector i_Center, CadVector i_U, CadVector i_V, double i_Radius, double i_Sweep, CadVector? i_Vector)
    {
        return new CadEdge { Center = i_Center, U = i_U, V = i_V, Radius = i_Radius, Sweep = i_Sweep, Vector = i_Vector };
    }

    internal static CadEdge Circle(CadVector i_Center, CadVector i_Normal, double i_Radius, CadVector? i_Vector)
    {
        CadVector u = i_Normal.Perpendicular;
        return Arc(i_Center, u, i_Normal.Unit.Cross(u), i_Radius, 2 * Math.PI, i_Vector);
    }

    internal CadVector At(double i_Angle)
    {
        return Center + (U * Math.Cos(i_Angle) + V * Math.Sin(i_Angle)) * Radius;
    }

    internal CadVector VectorAt(CadVector i_Point)
    {
        return Vector ?? (i_Point - Center).Unit;
    }

    /// <summary>
    /// Where the edge crosses the plane through the anchor with the normal. A line's end point
    /// belongs to the edge that starts there; an edge lying in the plane gives nothing.
    /// </summary>
    internal IEnumerable<CadVector> Cut(CadVector i_Anchor, CadVector i_Normal)
    {
        if (Radius <= 0)
        {
            double den = i_Normal.Dot(End - Start);
            double t = den == 0 ? -1 : i_Normal.Dot(i_Anchor - Start) / den;
            if (t >= 0 && t < 1)
            {
                yield return Start + (End - Start) * t;
            }
            yield break;
        }
        // Center + r(U cos a + V sin a) is in the plane where a cos + b sin = -c, i.e. cos(a - phi) = -c / r.
        double a = Radius * i_Normal.Dot(U), b = Radius * i_Normal.Dot(V), c = i_Normal.Dot(Center - i_Anchor);
        double r = Math.Sqrt(a * a + b * b);
        if (r < 1e-12 || Math.Abs(c) > r)
        {
            yield break;
        }
        double phi = Math.Atan2(b, a), delta = Math.Acos(Math.Max(-1.0, Math.Min(1.0, -c / r)));
        foreach (double angle in delta == 0 ? new[] { phi } : new[] { phi - delta, phi + delta })
        {
            double theta = (angle % (2 * Math.PI) + 2 * Math.PI) % (2 * Math.PI);
            if (theta <= Sweep + 1e-9)
            {
                yield return At(theta);
            }
        }
    }

    internal double Distance(CadVector i_Point)
    {
        if (Radius <= 0)
        {
            CadVector d = End - Start;
            double t = Math.Max(0, Math.Min(1, (i_Point - Start).Dot(d) / d.Dot(d)));
            return (Start + d * t - i_Point).Length;
        }
        CadVector q = i_Point - Center;
        double theta = (Math.Atan2(q.Dot(V), q.Dot(U)) + 2 * Math.PI) % (2 * Math.PI);
        if (theta > Sweep)
        {
            theta = theta - Sweep < 2 * Math.PI - theta ? Sweep : 0;
        }
        return (At(theta) - i_Point).Length;
    }
}

/// <summary>An entity of the CAD: its handle, origin, normal and edges; a surface or wireframe.</summary>
internal abstract class CadEntity : ICADObject
{
    private static long s_LastHandle;

    internal readonly ulong Handle = (ulong)System.Threading.Interlocked.Increment(ref s_LastHandle);
    internal readonly List<CadEdge> Edges = new List<CadEdge>();
    internal CadVector Origin, Normal;

    protected CadEntity(Point3 i_Origin, Point3 i_Normal)
    {
        Origin = new CadVector(i_Origin);
        Normal = new CadVector(i_Normal).Unit;
    }

    internal virtual bool IsSurface { get { return false; } }

    /// <summary>How far the point is from the entity: from its nearest edge.</summary>
    internal virtual double Distance(CadVector i_Point)
    {
        return Edges.Min(e => e.Distance(i_Point));
    }

    /// <summary>Distance of the point from a disc (i_Radius) or band (i_Length above 0) about the axis through Origin.</summary>
    protected double AxialDistance(CadVector i_Point, double i_Radius, double i_Length)
    {
        CadVector q = i_Point - Origin;
        double h = q.Dot(Normal), radial = (q - Normal * h).Length;
        if (i_Length <= 0)
        {
            return Math.Sqrt(h * h + Math.Pow(Math.Max(0, radial - i_Radius), 2));
        }
        double dh = h < 0 ? -h : h > i_Length ? h - i_Length : 0;
        return Math.Sqrt(dh * dh + (radial - i_Radius) * (radial - i_Radius));
    }

    /// <summary>The closed outline through the corners, each side with its outward vector in the plane.</summary>
    protected void AddOutline(CadVector[] i_Corners)
    {
        for (int i = 0; i < i_Corners.Length; i++)
        {
            CadVector a = i_Corners[i], b = i_Corners[(i + 1) % i_Corners.Length], outward = (b - a).Cross(Normal).Unit;
            Edges.Add(CadEdge.Line(a, b, outward.Dot((a + b) * 0.5 - Origin) >= 0 ? outward : outward * -1));
        }
    }
}

/// <summary>A planar face: a disc of the radius about the origin, with the normal as its vector.</summary>
internal sealed class CadPlane : CadEntity, ICADPlane
{
    private readonly double m_Radius;

    internal CadPlane(Point3 i_Center, Point3 i_Normal, double i_Radius) : base(i_Center, i_Normal)
    {
        m_Radius = i_Radius;
        Edges.Add(CadEdge.Circle(Origin, Normal, i_Radius, Normal));
    }

    internal override bool IsSurface { get { return true; } }

    internal override double Distance(CadVector i_Point)
    {
        return AxialDistance(i_Point, m_Radius, 0);
    }
}

internal sealed class CadCircle : CadEntity, ICADCircle
{
    internal CadCircle(Point3 i_Center, Point3 i_Normal, double i_Radius) : base(i_Center, i_Normal)
    {
        Edges.Add(CadEdge.Circle(Origin, Normal, i_Radius, null));
    }
}

/// <summary>A cylinder from its base center along the axis: its edges are the two end circles.</summary>
internal sealed class CadCylinder : CadEntity, ICADCylinder
{
    private readonly double m_Radius, m_Length;

    internal CadCylinder(Point3 i_BaseCenter, Point3 i_Axis, double i_Radius, double i_Length) : base(i_BaseCenter, i_Axis)
    {
        m_Radius = i_Radius;
        m_Length = i_Length;
        Edges.Add(CadEdge.Circle(Origin, Normal, i_Radius, null));
        Edges.Add(CadEdge.Circle(Origin + Normal * i_Length, Normal, i_Radius, null));
    }

    internal override bool IsSurface { get { return true; } }

    internal override double Distance(CadVector i_Point)
    {
        return AxialDistance(i_Point, m_Radius, m_Length);
    }
}

/// <summary>A slot of the overall length and width along the direction: two half circles joined by two sides.</summary>
internal sealed class CadRoundSlot : CadEntity, ICADRoundSlot
{
    internal CadRoundSlot(Point3 i_Center, Point3 i_Normal, Point3 i_Direction, double i_Length, double i_Width) : base(i_Center, i_Normal)
    {
        CadVector d = new CadVector(i_Direction).Unit, p = Normal.Cross(d), c1 = Origin + d * ((i_Length - i_Width) / 2), c2 = Origin - d * ((i_Length - i_Width) / 2);
        double r = i_Width / 2;
        Edges.Add(CadEdge.Arc(c1, p, d, r, Math.PI, null));
        Edges.Add(CadEdge.Line(c1 - p * r, c2 - p * r, p * -1));
        Edges.Add(CadEdge.Arc(c2, p * -1, d * -1, r, Math.PI, null));
        Edges.Add(CadEdge.Line(c2 + p * r, c1 + p * r, p));
    }
}

/// <summary>A rectangle of the length (along the direction) and width.</summary>
internal sealed class CadSquareSlot : CadEntity, ICADSquareSlot
{
    internal CadSquareSlot(Point3 i_Center, Point3 i_Normal, Point3 i_Direction, double i_Length, double i_Width) : base(i_Center, i_Normal)
    {
        CadVector d = new CadVector(i_Direction).Unit * (i_Length / 2), p = Normal.Cross(d).Unit * (i_Width / 2);
        AddOutline(new[] { Origin + d + p, Origin - d + p, Origin - d - p, Origin + d - p });
    }
}

/// <summary>A regular polygon of the sides, its first corner at the radius along the direction.</summary>
internal sealed class CadPolygon : CadEntity, ICADPolygon
{
    internal CadPolygon(Point3 i_Center, Point3 i_Normal, Point3 i_Direction, int i_Sides, double i_Radius) : base(i_Center, i_Normal)
    {
        CadVector d = new CadVector(i_Direction).Unit, p = Normal.Cross(d);
        AddOutline(Enumerable.Range(0, i_Sides).Select(k => Origin + (d * Math.Cos(2 * Math.PI * k / i_Sides) + p * Math.Sin(2 * Math.PI * k / i_Sides)) * i_Radius).ToArray());
    }
}

/// <summary>A polyline on a surface: its segments carry the surface's normal.</summary>
internal sealed class CadPolyline : CadEntity
{
    internal CadPolyline(Point3[] i_Points, Point3 i_Normal, bool i_bClosed) : base(i_Points[0], i_Normal)
    {
        int segments = i_bClosed ? i_Points.Length : i_Points.Length - 1;
        for (int i = 0; i < segments; i++)
        {
            Edges.Add(CadEdge.Line(new CadVector(i_Points[i]), new CadVector(i_Points[(i + 1) % i_Points.Length]), Normal));
        }
    }
}

/// <summary>One cut of a slice: the entity cut, the point and the entity's vector there.</summary>
internal struct CadCut
{
    internal CadEntity Entity;
    internal Point32 Point;
    internal Vector3 Vector;
}

/// <summary>The CAD of one part program, kept per part program address.</summary>
internal sealed unsafe class CadModel : ICADFeatureSource
{
    /// <summary>How far from an entity a point may be and still lie on it.</summary>
    internal const double Tolerance = 1e-3;

    private static readonly Dictionary<long, CadModel> s_Models = new Dictionary<long, CadModel>();

    internal readonly List<CadEntity> Entities = new List<CadEntity>();

    /// <summary>The CAD of the part program, or null while it has none.</summary>
    internal static CadModel Find(CPCDpart_program* i_pPartProgram)
    {
        lock (s_Models)
        {
            CadModel model;
            s_Models.TryGetValue((long)i_pPartProgram, out model);
            return model;
        }
    }

    /// <summary>Adds the entity to the part program's CAD, which becomes the host's active CAD.</summary>
    internal static ICADObject Add(CPCDpart_program* i_pPartProgram, CadEntity i_Entity)
    {
        lock (s_Models)
        {
            CadModel model;
            if (!s_Models.TryGetValue((long)i_pPartProgram, out model))
            {
                model = new CadModel();
                s_Models[(long)i_pPartProgram] = model;
            }
            model.Entities.Add(i_Entity);
            CADFeatureFinder.Cad = model;
            return i_Entity;
        }
    }

    /// <summary>Closing the part program closes its CAD.</summary>
    internal static void Remove(CPCDpart_program* i_pPartProgram)
    {
        lock (s_Models)
        {
            CadModel model;
            if (s_Models.TryGetValue((long)i_pPartProgram, out model) && CADFeatureFinder.Cad == model)
            {
                CADFeatureFinder.Cad = null;
            }
            s_Models.Remove((long)i_pPartProgram);
        }
    }

    /// <summary>
    /// The first entity of the kind that the point lies on (the vector is not used), and the plane
    /// face through the entity's origin with the same normal.
    /// </summary>
    public object FindFeature(Point3 i_Point, Point3 i_Vector, Type i_Kind, out ICADPlane o_Plane)
    {
        CadVector point = new CadVector(i_Point);
        CadEntity found = Entities.FirstOrDefault(e => i_Kind.IsInstanceOfType(e) && e.Distance(point) <= Tolerance);
        o_Plane = found == null ? null : Entities.OfType<CadPlane>().FirstOrDefault(p =>
            p.Normal.Cross(found.Normal).Length < 1e-9 && Math.Abs((found.Origin - p.Origin).Dot(p.Normal)) <= Tolerance);
        return found;
    }
}

/// <summary>The host's import of CAD entities into a part program (points, vectors in CAD coordinates).</summary>
public static unsafe class HostCad
{
    public static ICADObject AddPlane(CPCDpart_program* i_pPartProgram, Point3 i_Center, Point3 i_Normal, double i_Radius)
    {
        return CadModel.Add(i_pPartProgram, new CadPlane(i_Center, i_Normal, i_Radius));
    }

    public static ICADObject AddCircle(CPCDpart_program* i_pPartProgram, Point3 i_Center, Point3 i_Normal, double i_Radius)
    {
        return CadModel.Add(i_pPartProgram, new CadCircle(i_Center, i_Normal, i_Radius));
    }

    public static ICADObject AddCylinder(CPCDpart_program* i_pPartProgram, Point3 i_BaseCenter, Point3 i_Axis, double i_Radius, double i_Length)
    {
        return CadModel.Add(i_pPartProgram, new CadCylinder(i_BaseCenter, i_Axis, i_Radius, i_Length));
    }

    public static ICADObject AddRoundSlot(CPCDpart_program* i_pPartProgram, Point3 i_Center, Point3 i_Normal, Point3 i_Direction, double i_Length, double i_Width)
    {
        return CadModel.Add(i_pPartProgram, new CadRoundSlot(i_Center, i_Normal, i_Direction, i_Length, i_Width));
    }

    public static ICADObject AddSquareSlot(CPCDpart_program* i_pPartProgram, Point3 i_Center, Point3 i_Normal, Point3 i_Direction, double i_Length, double i_Width)
    {
        return CadModel.Add(i_pPartProgram, new CadSquareSlot(i_Center, i_Normal, i_Direction, i_Length, i_Width));
    }

    public static ICADObject AddPolygon(CPCDpart_program* i_pPartProgram, Point3 i_Center, Point3 i_Normal, Point3 i_Direction, int i_Sides, double i_Radius)
    {
        return CadModel.Add(i_pPartProgram, new CadPolygon(i_Center, i_Normal, i_Direction, i_Sides, i_Radius));
    }

    public static ICADObject AddPolyline(CPCDpart_program* i_pPartProgram, Point3[] i_Points, Point3 i_Normal, bool i_bClosed)
    {
        return CadModel.Add(i_pPartProgram, new CadPolyline(i_Points, i_Normal, i_bClosed));
    }
}
