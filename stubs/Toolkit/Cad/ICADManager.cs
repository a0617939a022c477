// Stand-in for the toolkit's CAD manager interface.
namespace CytaVik.Toolkit.Cad
{
    public interface ICADManager
    {
    }
}
