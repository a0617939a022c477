// Stand-in for the toolkit's execution interface IGoDCCMode.
namespace CytaVik.Toolkit.Execution
{
    public interface IGoDCCMode
    {
        void GoDCCMode();
    }
}
