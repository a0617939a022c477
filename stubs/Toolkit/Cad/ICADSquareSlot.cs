// Stand-in for the toolkit's interface of a square slot found on the CAD.
namespace CytaVik.Toolkit.Cad
{
    public interface ICADSquareSlot
    {
    }
}
