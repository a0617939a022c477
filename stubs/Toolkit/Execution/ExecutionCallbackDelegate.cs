// Stand-in for the toolkit's delegate called once all queued execution objects are done.
namespace CytaVik.Toolkit.Execution
{
    public delegate void ExecutionCallbackDelegate(object i_ExecutionData);
}
