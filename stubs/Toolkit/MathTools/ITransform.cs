// Stand-in for the toolkit's coordinate transform interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface ITransform
    {
        void Reset();
        Point3 TransformPointForward(Transform.TransformOptions i_Option, Point3 i_Point);
        Point3 TransformPointBack(Transform.TransformOptions i_Option, Point3 i_Point);
    }
}
