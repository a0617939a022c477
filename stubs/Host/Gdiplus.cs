// Stand-in for the host's GDI+ wrapper types (namespace Gdiplus), used through pointers.
namespace Gdiplus
{
    /// <summary>The wrapper: the native GpPath pointer at +0.</summary>
    internal struct GraphicsPath
    {
    }

    internal struct GpPath
    {
    }
}
