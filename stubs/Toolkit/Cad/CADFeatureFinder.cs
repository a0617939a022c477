// Stand-in for the toolkit's finder of features (circles, cylinders, slots, polygons) on the CAD.
using System;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Cad
{
    public static class CADFeatureFinder
    {
        /// <summary>
        /// The host's CAD that the finder searches (the CAD of the host's active part program); the
        /// host hands it in. Null while the host has no CAD.
        /// </summary>
        public static ICADFeatureSource Cad { get; set; }

        public static bool FindCircle(Point3 in_Point, Point3 in_Vector, ref ICADCircle io_Circle, ref ICADPlane io_Plane)
        {
            return Find(in_Point, in_Vector, ref io_Circle, ref io_Plane);
        }

        public static bool FindCylinder(Point3 in_Point, Point3 in_Vector, ref ICADCylinder io_Cyl, ref ICADPlane io_Plane)
        {
            return Find(in_Point, in_Vector, ref io_Cyl, ref io_Plane);
        }

        public static bool FindRoundSlot(Point3 in_Point, Point3 in_Vector, ref ICADRoundSlot io_RoundSlot, ref ICADPlane io_Plane)
        {
            return Find(in_Point, in_Vector, ref io_RoundSlot, ref io_Plane);
        }

        public static bool FindSquareSlot(Point3 in_Point, Point3 in_Vector, ref ICADSquareSlot io_SquareSlot, ref ICADPlane io_Plane)
        {
            return Find(in_Point, in_Vector, ref io_SquareSlot, ref io_Plane);
        }

        public static bool FindPolygon(Point3 in_Point, Point3 in_Vector, ref ICADPolygon io_Polygon, ref ICADPlane io_Plane)
        {
            return Find(in_Point, in_Vector, ref io_Polygon, ref io_Plane);
        }

        /// <summary>
        /// Fills the feature of kind T at the point and the plane it lies in; when the CAD has none
        /// there, both are left as they were and the answer is false.
        /// </summary>
        private static bool Find<T>(Point3 in_Point, Point3 in_Vector, ref T io_Feature, ref ICADPlane io_Plane) where T : class
        {
            ICADPlane plane = null;
            T feature = Cad == null ? null : Cad.FindFeature(in_Point, in_Vector, typeof(T), out plane) as T;
            if (feature == null)
            {
                return false;
            }
            io_Feature = feature;
            io_Plane = plane;
            return true;
        }
    }
}
