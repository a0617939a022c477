// Stand-in for the toolkit's interface through which a command viewer writes to the host's edit window.
namespace CytaVik.PCDMIS
{
    public interface IPCDMISCommandViewerHelper
    {
        void NewLine(int i_Language);
        void EndCommand();
        void EndLocalGroup();
    }
}
