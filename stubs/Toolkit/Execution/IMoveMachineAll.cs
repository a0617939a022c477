// Stand-in for the toolkit's execution interface IMoveMachineAll.
namespace CytaVik.Toolkit.Execution
{
    public interface IMoveMachineAll
    {
    }
}
