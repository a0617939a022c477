// Stand-in for the toolkit's link to the host's plugin (named by alias only).
namespace CytaVik.LinkDLL.PCDMIS
{
    public class PCDLRN_Plugin
    {
    }
}
