// Stand-in for the toolkit's toggle value interface of command data.
namespace CytaVik.Toolkit.Command.CommandData
{
    public interface IToggle
    {
    }
}
