// Stand-in for the toolkit's delegate that receives what a custom command returns.
namespace CytaVik.Toolkit.Execution
{
    public delegate void ExecutionCustomCommandReturnDelegate(string i_Return);
}
