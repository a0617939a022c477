// Stand-in for the toolkit's optional interface of commands that draw themselves.
namespace CytaVik.Toolkit.Command.Optional
{
    public interface IDraw
    {
    }
}
