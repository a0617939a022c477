// Stand-in for the toolkit's current settings of a part program: a data dictionary of named settings.
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.Toolkit.PartProgram
{
    public class CurrentSettings : DataDictionary
    {
        public CurrentSettings()
            : base("CurrentSettings")
        {
        }
    }
}
