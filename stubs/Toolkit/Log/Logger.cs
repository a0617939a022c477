// Stand-in for the toolkit's logger (named by alias only).
namespace CytaVik.Toolkit.Log
{
    public class Logger
    {
    }
}
