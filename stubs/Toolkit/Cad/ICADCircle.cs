// Stand-in for the toolkit's interface of a circle found on the CAD.
namespace CytaVik.Toolkit.Cad
{
    public interface ICADCircle
    {
    }
}
