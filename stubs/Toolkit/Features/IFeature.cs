// Stand-in for the toolkit's feature.
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.Toolkit.Features
{
    public interface IFeature
    {
        SerializableList<IPoint> DataPoints { get; }
    }
}
