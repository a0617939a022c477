// Stand-in for the toolkit's contact point (a hit of a touch probe).
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Features
{
    public interface IContactPoint : IPoint
    {
        Point3 MeasBallCenter { get; }
        double ProbeRadius { get; }
        void Copy(IContactPoint i_Point);
    }
}
