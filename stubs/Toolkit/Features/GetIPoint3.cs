// Stand-in for the toolkit's delegate that gives a Point3 of a point.
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Features
{
    public delegate Point3 GetIPoint3(IPoint i_Point);
}
