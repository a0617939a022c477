// Stand-in for the toolkit's optional interface of commands that hold internal commands.
namespace CytaVik.Toolkit.Command.Optional
{
    public interface IUniqueIDsOfInternalCommands
    {
    }
}
