// Stand-in for the toolkit's interface of a plane found on the CAD.
namespace CytaVik.Toolkit.Cad
{
    public interface ICADPlane
    {
    }
}
