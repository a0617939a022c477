// Stand-in for the toolkit's listener to changes of a data dictionary.
namespace CytaVik.Toolkit.Command.CommandData
{
    public class DataChangeListener
    {
    }
}
