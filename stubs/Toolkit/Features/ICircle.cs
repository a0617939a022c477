// Stand-in for the toolkit's circle feature.
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Features
{
    public interface ICircle
    {
        Point3 TheoCenter { get; }
        /// <summary>The circle's normal.</summary>
        Point3 TheoVector { get; }
        double TheoDiameter { get; }
        /// <summary>Angles in degrees, counted about the normal.</summary>
        double StartAngle { get; }
        double EndAngle { get; }
        /// <summary>True for a hole, false for a boss.</summary>
        bool Inner { get; }
    }
}
