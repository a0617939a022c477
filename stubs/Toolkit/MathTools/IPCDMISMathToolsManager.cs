// Stand-in for the toolkit's host-specific math tools manager interface.
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;

namespace CytaVik.Toolkit.MathTools
{
    public interface IPCDMISMathToolsManager : IMathToolsManager
    {
        IFilterGauss CreateGaussFilter(Point3 i_Center, Point3 i_Vector, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints);
        IFilterGauss CreateGaussFilter(IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints);
        IFilterCylindrical CreateCylindricalFilter(Point3 i_Center, Point3 i_Vector, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints);
        IFilterCylindrical CreateCylindricalFilter(IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints);
        IFilterSpline CreateSplineFilter(IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints);
        IFilterTriangle CreateTriangleFilter(IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints);
        IFilterUniform CreateUniformFilter(IOutlierRemoval i_OutlierRemoval, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilteredPoints);
    }
}
