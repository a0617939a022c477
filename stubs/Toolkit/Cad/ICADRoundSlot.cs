// Stand-in for the toolkit's interface of a round slot found on the CAD.
namespace CytaVik.Toolkit.Cad
{
    public interface ICADRoundSlot
    {
    }
}
