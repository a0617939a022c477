// Stand-in for the toolkit's delegate called when one execution step is done.
namespace CytaVik.Toolkit.Execution
{
    public delegate void ExecutionDoneEvent();
}
