// Stand-in for the toolkit's interface that reports the id of the last graphic element drawn.
namespace CytaVik.Toolkit.Graphics
{
    public interface ILastGraphicElementId
    {
        int LastGraphicElementId { get; }
    }
}
