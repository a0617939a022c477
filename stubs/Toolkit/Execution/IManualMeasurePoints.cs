// Stand-in for the toolkit's execution interface IManualMeasurePoints.
namespace CytaVik.Toolkit.Execution
{
    public interface IManualMeasurePoints
    {
    }
}
