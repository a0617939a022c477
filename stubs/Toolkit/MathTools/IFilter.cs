// Stand-in for the toolkit's point filter interface.
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;

namespace CytaVik.Toolkit.MathTools
{
    public interface IFilter
    {
        SerializableList<IPoint> InputPoints { get; set; }
        SerializableList<IPoint> FilterPoints { get; }
        bool Active { get; set; }
        void PrepareForDeletion();
    }
}
