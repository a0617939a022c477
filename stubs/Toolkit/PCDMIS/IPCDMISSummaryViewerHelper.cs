// Stand-in for the toolkit's interface through which a summary viewer hands its groups to the host.
namespace CytaVik.PCDMIS
{
    public interface IPCDMISSummaryViewerHelper
    {
        void AddSummaryGroup(PCDMISSummaryGroup i_Group);
    }
}
