// Stand-in for the toolkit's execution interface IMoveMachineRotaryTable.
namespace CytaVik.Toolkit.Execution
{
    public interface IMoveMachineRotaryTable
    {
    }
}
