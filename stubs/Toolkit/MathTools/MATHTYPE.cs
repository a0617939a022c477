// Stand-in for the toolkit's best-fit math type.
namespace CytaVik.Toolkit.MathTools
{
    public enum MATHTYPE
    {
        MATH_CLSF,
        MATH_BESTFIT,
        MATH_TRI,
        MATH_FOUR,
        MATH_GAU
    }
}
