// Stand-in for the toolkit's dictionary alias: an entry that stands for another key.
namespace CytaVik.Toolkit.Command.CommandData
{
    public class DictionaryAlias
    {
    }
}
