// Stand-in for the toolkit's command: a described object that is a data dictionary.
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.Toolkit.Command
{
    public interface IToolkitCommand : IObjectDescription, IDataDictionary
    {
    }
}
