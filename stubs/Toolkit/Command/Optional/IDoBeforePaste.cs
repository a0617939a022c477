// Stand-in for the toolkit's optional interface of commands called before a paste.
namespace CytaVik.Toolkit.Command.Optional
{
    public interface IDoBeforePaste
    {
    }
}
