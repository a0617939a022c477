// Stand-in for the toolkit's ring-gage filter of a tip.
namespace CytaVik.Toolkit.Sensors
{
    public interface IRingGageFilter
    {
        bool HasODFilter { get; }
        bool HasIDFilter { get; }
        double GageOD { get; }
        double GageID { get; }
    }
}
