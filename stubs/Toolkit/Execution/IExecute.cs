// Stand-in for the toolkit's execution interface IExecute.
namespace CytaVik.Toolkit.Execution
{
    public interface IExecute
    {
    }
}
