// Stand-in for the toolkit's optional interface of commands called after a mirror.
namespace CytaVik.Toolkit.Command.Optional
{
    public interface IDoAfterMirror
    {
    }
}
