// Stand-in for the toolkit's interface of a polygon found on the CAD.
namespace CytaVik.Toolkit.Cad
{
    public interface ICADPolygon
    {
    }
}
