// Stand-in for the toolkit's execution interface IMoveMachine.
namespace CytaVik.Toolkit.Execution
{
    public interface IMoveMachine
    {
    }
}
