// Stand-in for the toolkit's extended command creation info interface.
namespace CytaVik.Toolkit.Command.CreationInfo
{
    public interface IExtendedCommandCreationInfo
    {
    }
}
