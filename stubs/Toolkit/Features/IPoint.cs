// Stand-in for the toolkit's point.
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Features
{
    public interface IPoint
    {
        Point3 MeasVector { get; }
    }
}
