// Stand-in for the toolkit's execution interface IMoveMachineCircular.
namespace CytaVik.Toolkit.Execution
{
    public interface IMoveMachineCircular
    {
    }
}
