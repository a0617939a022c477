// Stand-in for the toolkit's interface of commands that carry a leader-line id.
namespace CytaVik.Toolkit.Command
{
    public interface ILeaderLineID
    {
    }
}
