// Stand-in for the toolkit's interface of a filter that carries an outlier removal.
namespace CytaVik.Toolkit.MathTools
{
    public interface IFilterOutlierRemoval
    {
        IOutlierRemoval OutlierRemoval { get; }
    }
}
