// Stand-in for the toolkit's measurement strategy interface.
namespace CytaVik.Toolkit.Strategies
{
    public interface IMeasurementStrategy
    {
    }
}
