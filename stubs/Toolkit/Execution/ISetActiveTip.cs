// Stand-in for the toolkit's execution interface ISetActiveTip.
namespace CytaVik.Toolkit.Execution
{
    public interface ISetActiveTip
    {
    }
}
