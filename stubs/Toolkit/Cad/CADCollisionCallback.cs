// Stand-in for the toolkit's delegate that answers whether a CAD collision test passes.
namespace CytaVik.Toolkit.Cad
{
    public delegate bool CADCollisionCallback();
}
