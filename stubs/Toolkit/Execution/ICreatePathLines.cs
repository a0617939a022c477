// Stand-in for the toolkit's execution interface ICreatePathLines.
namespace CytaVik.Toolkit.Execution
{
    public interface ICreatePathLines
    {
    }
}
