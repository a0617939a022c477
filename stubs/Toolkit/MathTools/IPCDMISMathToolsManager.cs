// Stand-in for the toolkit's host-specific math tools manager interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IPCDMISMathToolsManager : IMathToolsManager
    {
    }
}
