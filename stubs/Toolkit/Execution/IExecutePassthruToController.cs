// Stand-in for the toolkit's execution interface IExecutePassthruToController.
namespace CytaVik.Toolkit.Execution
{
    public interface IExecutePassthruToController
    {
    }
}
