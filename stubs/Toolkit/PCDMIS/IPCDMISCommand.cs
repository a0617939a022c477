// Stand-in for the toolkit's mark of a command that wraps a host command.
namespace CytaVik.PCDMIS
{
    public interface IPCDMISCommand
    {
    }
}
