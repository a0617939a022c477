// Stand-in for the toolkit's feature types that the math tools manager builds best-fit solvers for.
namespace CytaVik.Toolkit.MathTools
{
    public enum FEATTYPE
    {
        FEATURE_CIRCLE,
        FEATURE_SPHERE,
        FEATURE_LINE,
        FEATURE_CONE,
        FEATURE_CYLINDER,
        FEATURE_PLANE,
        FEATURE_SLOT,
        FEATURE_ELLIPSE,
        FEATURE_POLYGON
    }
}
