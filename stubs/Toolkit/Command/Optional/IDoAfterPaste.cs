// Stand-in for the toolkit's optional interface of commands called after a paste.
namespace CytaVik.Toolkit.Command.Optional
{
    public interface IDoAfterPaste
    {
    }
}
