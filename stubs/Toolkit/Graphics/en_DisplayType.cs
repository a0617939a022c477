// Stand-in for the toolkit's display types of drawn graphics.
namespace CytaVik.Toolkit.Graphics
{
    public enum en_DisplayType
    {
        SOLID,
        DASHED,
        HIDDEN
    }
}
