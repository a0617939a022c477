// Stand-in for the toolkit's math tools manager interface: the jobs the host calls on it.
using System.Collections.Generic;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.Toolkit.MathTools
{
    public interface IMathToolsManager
    {
        bool Initialized { get; }
        string Path { get; }
        string LanguageCulture { get; }
        IPartProgramManager PartProgramManager { get; set; }
        void DeInitialize();
        void Initialize(string i_sPath, string i_LanguageCulture, IPartProgramManager i_PartProgramMgr);
        double ConvertToMM(double i_Value);
        IBestfit CreateBestfit(FEATTYPE i_eBestfitType);
        IOutlierRemoval CreateOutlier(Point3 i_Center, Point3 i_Vector, double i_dDiameter, double i_dStdDevOutlierMultiple);
        int ProjectObjectPlane(Point3 i_obj_ctr, Point3 i_obj_vec, Point3 i_pln_ctr, Point3 i_pln_vec, ref Point3 o_ctr, ref Point3 o_vec);
        int IntersectCircleCircle(List<Point3> i_Ctrs, Point3 i_CirVec, List<double> i_Diams, ref Point3 o_MidPnt, ref Point3 o_IntPnt);
        int IntersectLineLine(Point3 i_ln1_start, Point3 i_ln1_vec, Point3 i_ln2_start, Point3 i_ln2_end, Point3 i_ln2_vec, ref Point3 o_int_pnt, ref Point3 o_int_vec);
        int LeastSquareRemoveCircularOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev);
        int LeastSquareRemoveCircularOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_dInitXYZ);
        int LeastSquareRemoveCircularOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_dInitXYZ, double i_dInitDiam);
        int LeastSquareRemoveCircularOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_dInitXYZ, double i_dInitDiam, bool i_bUseInitialInfo);
        int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev);
        int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_dInitXYZ);
        int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_dInitXYZ, double i_dInitTheta);
        int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_dInitXYZ, double i_dInitTheta, double i_dInitDiam_a);
        int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_dInitXYZ, double i_dInitTheta, double i_dInitDiam_a, double i_dInitDiam_b);
        int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_dInitXYZ, double i_dInitTheta, double i_dInitDiam_a, double i_dInitDiam_b, bool i_bUseInitialInfo);
        int LeastSquareRemoveLineOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, Point3 i_compRefVector, ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect, ref double o_dLength, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev);
        int LeastSquareRemoveLineOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, Point3 i_compRefVector, ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect, ref double o_dLength, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_initXYZ);
        int LeastSquareRemoveLineOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, Point3 i_compRefVector, ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect, ref double o_dLength, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_initXYZ, Point3 i_initVector);
        int LeastSquareRemoveLineOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, Point3 i_compRefVector, ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect, ref double o_dLength, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_initXYZ, Point3 i_initVector, bool i_bUseInitialInfo);
        int LeastSquareRemoveLineOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, Point3 i_compRefVector, ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect, ref double o_dLength, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_initXYZ, Point3 i_initVector, bool i_bUseInitialInfo, bool i_bUseVectors);
        int LeastSquareRemovePlaneOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev);
        int LeastSquareRemovePlaneOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_initXYZ);
        int LeastSquareRemovePlaneOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_initXYZ, Point3 i_initVector);
        int LeastSquareRemovePlaneOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_initXYZ, Point3 i_initVector, bool i_bUseInitialInfo);
    }
}
