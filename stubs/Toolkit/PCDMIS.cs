// Stand-in for the toolkit's host-specific interfaces (namespace CytaVik.PCDMIS).
namespace CytaVik.PCDMIS
{
    public interface IPCDMISControlHostWindow
    {
    }

    public interface IPCDMISControlManager
    {
        IPCDMISControlHostWindow ShowHostWindow(string i_ControlName);
        void HideHostWindow(string i_ControlName);
    }
}
