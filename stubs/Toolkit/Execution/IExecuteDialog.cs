// Stand-in for the toolkit's execution interface IExecuteDialog.
namespace CytaVik.Toolkit.Execution
{
    public interface IExecuteDialog
    {
    }
}
