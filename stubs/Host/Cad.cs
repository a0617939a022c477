// Stand-in for the host's CAD engine native classes (levels, instances, tolerances, polylines, leaders).
using System.Runtime.InteropServices;

internal struct CCadLevels
{
    /// <summary>A CAD level number: one int at offset zero.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CLevelNumber
    {
        internal int number;
    }
}

internal struct CCadLevel
{
}

internal struct LevelMap
{
    internal struct CAssoc
    {
    }

    internal struct CPair
    {
    }
}

internal struct CCadInstance
{
}

internal struct CCadPartInstance
{
}

internal struct PartInstanceSource
{
}

internal struct CCadDatumRefData
{
}

internal struct CCadToleranceSpecification
{
}

internal struct CCadToleranceContainer
{
}

internal struct Polyline
{
}

internal struct PolylineBase
{
}

internal struct G3LEADERPARAMS
{
}

internal struct RefCounted
{
}

/// <summary>The shared counter of the CAD's reference-counted objects: the count at +0.</summary>
internal struct CRefCounter
{
    internal int m_nRefs;
}

internal struct CDecimalValue
{
}

internal struct DisableGraphicsMOHL
{
}

internal struct CCadPointOnSurface
{
}
