// Stand-in for the toolkit's execution interface IExecuteCustomCommand.
namespace CytaVik.Toolkit.Execution
{
    public interface IExecuteCustomCommand
    {
    }
}
