// Stand-in for the toolkit's execution interface IMessageBox.
namespace CytaVik.Toolkit.Execution
{
    public interface IMessageBox
    {
    }
}
