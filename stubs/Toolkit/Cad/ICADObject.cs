// Stand-in for the toolkit's interface of a CAD object (an entity of the CAD model).
namespace CytaVik.Toolkit.Cad
{
    public interface ICADObject
    {
    }
}
