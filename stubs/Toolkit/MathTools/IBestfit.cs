// Stand-in for the toolkit's best-fit solver interface.
namespace CytaVik.Toolkit.MathTools
{
    public interface IBestfit
    {
        MATHTYPE BestFitMathType { get; set; }
        int MinHitsReqdToCalcStdDev { set; }
        int DoMath();
        int DoMath(Point3 i_dCtr);
        int DoMath(Point3 i_dCtr, Point3 i_dVec);
        int DoMath(Point3 i_dCtr, Point3 i_dVec, double i_dCutoff);
        void FlipInitialVector();
    }
}
