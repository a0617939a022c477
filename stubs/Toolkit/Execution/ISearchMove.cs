// Stand-in for the toolkit's execution interface ISearchMove.
namespace CytaVik.Toolkit.Execution
{
    public interface ISearchMove
    {
    }
}
