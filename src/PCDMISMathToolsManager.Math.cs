using System;
using System.Collections.Generic;

using CytaVik.Toolkit.MathTools;

/// <summary>
/// The full forms that the shortcuts forward to, and the profile filters that the filter objects
/// call. Status 1 means success.
/// </summary>
internal partial class PCDMISMathToolsManager
{
    public virtual int ProjectObjectPlane(Point3 i_obj_ctr, Point3 i_obj_vec, Point3 i_pln_ctr, Point3 i_pln_vec, ref Point3 o_ctr, ref Point3 o_vec, int i_nOption)
    {
        throw new NotImplementedException("Math tools manager, filters and outlier removal work");
    }

    public virtual int IntersectCircleCircle(List<Point3> i_Ctrs, Point3 i_CirVec, List<double> i_Diams, ref Point3 o_MidPnt, ref Point3 o_IntPnt, int i_nOption)
    {
        throw new NotImplementedException("Math tools manager, filters and outlier removal work");
    }

    public virtual int IntersectLineLine(Point3 i_ln1_start, Point3 i_ln1_vec, Point3 i_ln2_start, Point3 i_ln2_end, Point3 i_ln2_vec, ref Point3 o_int_pnt, ref Point3 o_int_vec, int i_nOption)
    {
        throw new NotImplementedException("Math tools manager, filters and outlier removal work");
    }

    public virtual int LeastSquareRemoveCircularOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr,
                                        ref double io_dRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_dInitXYZ,
                                        double i_dInitDiam, bool i_bUseInitialInfo, bool i_bUseVectors)
    {
        throw new NotImplementedException("Math tools manager, filters and outlier removal work");
    }

    public virtual int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs,
                                        ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad,
                                        double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                        Point3 i_dInitXYZ, double i_dInitTheta, double i_dInitDiam_a, double i_dInitDiam_b, bool i_bUseInitialInfo, bool i_bUseVectors)
    {
        throw new NotImplementedException("Math tools manager, filters and outlier removal work");
    }

    public virtual int LeastSquareRemoveLineOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, Point3 i_compRefVector,
                                                ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect,
                                                ref double o_dLength, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                                Point3 i_initXYZ, Point3 i_initVector, bool i_bUseInitialInfo, bool i_bUseVectors, bool i_bUseCompRefVector)
    {
        throw new NotImplementedException("Math tools manager, filters and outlier removal work");
    }

    public virtual int LeastSquareRemovePlaneOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices,
                                                Point3 i_dCntr, Point3 i_dVect,
                                                double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                                Point3 i_initXYZ, Point3 i_initVector, bool i_bUseInitialInfo, bool i_bUseVectors)
    {
        throw new NotImplementedException("Math tools manager, filters and outlier removal work");
    }

    /// <summary>
    /// Gaussian profile filter of a closed profile.
    /// </summary>
    public virtual int ISOPolarFilter(ref int io_nNumPnts, ref int io_nWidth, double i_dWidth, ref double io_dWavelength, List<Point3> i_Pnts, ref List<Point3> o_Pnts)
    {
        throw new NotImplementedException("Math tools manager, filters and outlier removal work");
    }

    /// <summary>
    /// Gaussian profile filter of an open profile.
    /// </summary>
    public virtual int ISOLinearFilter(ref int io_nNumPnts, ref int io_nWidth, double i_dWidth, ref double io_dWavelength, List<Point3> i_Pnts, ref List<Point3> o_Pnts)
    {
        throw new NotImplementedException("Math tools manager, filters and outlier removal work");
    }

    public virtual int CylindricalFilter(ref int io_nNumPnts, ref int io_nWidth, double i_dNPW, ref double io_dAlpha, List<Point3> i_Pnts, ref List<Point3> o_Pnts)
    {
        throw new NotImplementedException("Math tools manager, filters and outlier removal work");
    }

    /// <summary>
    /// Smoothing spline; the parameter runs from 0 to 1.
    /// </summary>
    public virtual int SplineFilter(int i_nNumPnts, List<Point3> i_Pnts, ref List<Point3> o_Pnts, ref double io_dSmoothParm)
    {
        throw new NotImplementedException("Math tools manager, filters and outlier removal work");
    }

    /// <summary>
    /// Kernel 1 is the triangle, 0 the uniform kernel; a polar profile wraps around.
    /// </summary>
    public virtual int KernelFilter(ref int io_nNumPnts, ref int io_nWidth, double i_dWidth, ref double io_dSmoothParm, List<Point3> i_Pnts, ref List<Point3> o_Pnts, int i_nKernel, bool i_bPolar)
    {
        throw new NotImplementedException("Math tools manager, filters and outlier removal work");
    }
}
