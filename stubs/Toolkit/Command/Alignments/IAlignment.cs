// Stand-in for the toolkit's alignment: transforms between machine and part coordinates.
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Command.Alignments
{
    public interface IAlignment
    {
        void TransformMachineToPart(Transform.TransformOptions i_Option, Point3 i_Point, ref Point3 o_Point, Transform.WorkPlanes i_WorkPlane);
        void TransformPartToMachine(Transform.TransformOptions i_Option, Point3 i_Point, ref Point3 o_Point, Transform.WorkPlanes i_WorkPlane);
    }
}
