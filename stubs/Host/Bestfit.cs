// Stand-in for the host program's native best-fit objects (CPCDbest_fit and one per shape).
// Every shape starts with the common CPCDbest_fit part, so a shape pointer and a CPCDbest_fit
// pointer to the same object read the same settings.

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
