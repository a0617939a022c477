// Stand-in for the toolkit's base class of a CAD manager: the members a CAD manager overrides.
using System.Collections.Generic;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Cad
{
    public abstract class BaseCADManager : ToolkitManager, ICADManager
    {
        public abstract bool CADSliceAll(Point3 in_PlaneAnchor, Point3 in_PlaneVector, ref List<Point3> out_Points, ref List<Point3> out_Vectors);

        public abstract bool CADSliceAll(Point3 in_PlaneAnchor, Point3 in_PlaneVector, ref List<Point3> out_Points, ref List<Point3> out_Vectors,
            ref List<ICADObject> o_CADObjects);

        public abstract bool HasCAD();

        public abstract void RemoveCADGraphElements();

        public abstract bool FindCircle(Point3 in_Point, Point3 in_Vector, ref ICADCircle io_Circle, ref ICADPlane io_Plane);

        public abstract bool FindCylinder(Point3 in_Point, Point3 in_Vector, ref ICADCylinder io_Cyl, ref ICADPlane io_Plane);

        public abstract bool FindRoundSlot(Point3 in_Point, Point3 in_Vector, ref ICADRoundSlot io_RoundSlot, ref ICADPlane io_Plane);

        public abstract bool FindSquareSlot(Point3 in_Point, Point3 in_Vector, ref ICADSquareSlot io_SquareSlot, ref ICADPlane io_Plane);

        public abstract bool FindPolygon(Point3 in_Point, Point3 in_Vector, ref ICADPolygon io_Polygon, ref ICADPlane io_Plane);
    }
}
