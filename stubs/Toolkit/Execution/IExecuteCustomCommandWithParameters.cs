// Stand-in for the toolkit's execution interface IExecuteCustomCommandWithParameters.
namespace CytaVik.Toolkit.Execution
{
    public interface IExecuteCustomCommandWithParameters
    {
    }
}
