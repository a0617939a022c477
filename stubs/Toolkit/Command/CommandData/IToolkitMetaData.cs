// Stand-in for the toolkit's meta data of one dictionary entry.
namespace CytaVik.Toolkit.Command.CommandData
{
    public interface IToolkitMetaData
    {
        string DataType { get; }
        bool IsExternalCommand { get; }
    }
}
