// Stand-in for the toolkit's command manager of one part program.
namespace CytaVik.Toolkit.Command
{
    public interface ICommandManager
    {
    }
}
