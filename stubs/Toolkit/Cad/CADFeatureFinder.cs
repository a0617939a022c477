// Stand-in for the toolkit's finder of features (circles, cylinders, slots, polygons) on the CAD.
using System;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Cad
{
    public static class CADFeatureFinder
    {
        public static bool FindCircle(Point3 in_Point, Point3 in_Vector, ref ICADCircle io_Circle, ref ICADPlane io_Plane)
        {
            throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
        }

        public static bool FindCylinder(Point3 in_Point, Point3 in_Vector, ref ICADCylinder io_Cyl, ref ICADPlane io_Plane)
        {
            throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
        }

        public static bool FindRoundSlot(Point3 in_Point, Point3 in_Vector, ref ICADRoundSlot io_RoundSlot, ref ICADPlane io_Plane)
        {
            throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
        }

        public static bool FindSquareSlot(Point3 in_Point, Point3 in_Vector, ref ICADSquareSlot io_SquareSlot, ref ICADPlane io_Plane)
        {
            throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
        }

        public static bool FindPolygon(Point3 in_Point, Point3 in_Vector, ref ICADPolygon io_Polygon, ref ICADPlane io_Plane)
        {
            throw new NotImplementedException("CAD, graphics, fixtures, current settings and viewer helpers work");
        }
    }
}
