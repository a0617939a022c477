// Stand-in for the toolkit's creation info of a command type.
namespace CytaVik.Toolkit.Command.CreationInfo
{
    public interface ICommandCreationInfo
    {
    }
}
