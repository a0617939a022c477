// Stand-in for the toolkit's outlier removal interface.
using System.Collections.Generic;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;

namespace CytaVik.Toolkit.MathTools
{
    public interface IOutlierRemoval
    {
        Point3 InitialCenter { get; set; }
        Point3 InitialVector { get; set; }
        List<bool> OutlierIndex { get; }
        double InitialDiameter { get; set; }
        double StdDevOutlierMultiple { get; set; }
        double MaximumDeviation { get; }
        double MinimumDeviation { get; }
        double StandardDeviation { get; }
        int NumberOutliersRemoved { get; }
        SerializableList<IPoint> InputPoints { get; }
        SerializableList<IPoint> FilterPoints { get; }
        int RemoveOutliers(IFilter i_Filter, IMathToolsManager i_MathToolsManager);
        void PrepareForDeletion();
    }
}
