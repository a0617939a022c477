// Stand-in for the toolkit's execution interface IReadMachinePosition.
namespace CytaVik.Toolkit.Execution
{
    public interface IReadMachinePosition
    {
    }
}
