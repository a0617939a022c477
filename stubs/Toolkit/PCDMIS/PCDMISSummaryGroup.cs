// Stand-in for the toolkit's group of entries that a summary viewer shows for a command.
namespace CytaVik.PCDMIS
{
    public class PCDMISSummaryGroup
    {
    }
}
