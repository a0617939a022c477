// Stand-in for the toolkit's interface of a cylinder found on the CAD.
namespace CytaVik.Toolkit.Cad
{
    public interface ICADCylinder
    {
    }
}
