// Stand-in for the toolkit's own command class.
namespace CytaVik.Toolkit.Command
{
    public class Command
    {
    }
}
