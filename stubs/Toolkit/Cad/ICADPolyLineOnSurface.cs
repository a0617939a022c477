// Stand-in for the toolkit's interface of a polyline that lies on a CAD surface.
namespace CytaVik.Toolkit.Cad
{
    public interface ICADPolyLineOnSurface
    {
        double MaxT { get; }
        bool IsClosed { get; }
    }
}
