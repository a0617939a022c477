// Stand-in for the toolkit's access to the host's CAD, which the feature finder searches.
using System;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Cad
{
    public interface ICADFeatureSource
    {
        /// <summary>
        /// The feature of the kind (ICADCircle, ICADCylinder, ...) at the point, or null, and the
        /// plane that it lies in (null when the CAD has none).
        /// </summary>
        object FindFeature(Point3 i_Point, Point3 i_Vector, Type i_Kind, out ICADPlane o_Plane);
    }
}
