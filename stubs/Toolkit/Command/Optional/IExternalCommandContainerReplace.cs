// Stand-in for the toolkit's optional interface of commands that replace an external command container.
namespace CytaVik.Toolkit.Command.Optional
{
    public interface IExternalCommandContainerReplace
    {
    }
}
