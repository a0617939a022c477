// Stand-in for the toolkit's delegate that receives a string returned by an execution step.
namespace CytaVik.Toolkit.Execution
{
    public delegate void ExecutionAddStringDelegate(string i_String);
}
