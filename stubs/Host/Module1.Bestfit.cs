// Stand-in for the host's best-fit functions (settings and DoMath of the native fit objects).
static internal unsafe partial class Module1
{
    internal static int GetBestfitMathType(CPCDbest_fit* i_pFit)
    {
        return i_pFit->MathType;
    }

    internal static void SetBestfitMathType(CPCDbest_fit* i_pFit, int i_nType)
    {
        i_pFit->MathType = i_nType;
    }

    internal static void SetBestfitMinHitsForStdDev(CPCDbest_fit* i_pFit, int i_nMinHits)
    {
        i_pFit->MinHitsForStdDev = i_nMinHits;
    }

    internal static void FlipBestfitInitialVector(CPCDbest_fit* i_pFit)
    {
        i_pFit->FlipInitialVector = (i_pFit->FlipInitialVector == 0) ? 1 : 0;
    }

    internal static void CPCDbest_fit_dot_Use_Vectors(CPCDbest_fit* i_pFit, int i_nUse)
    {
        i_pFit->UseVectors = i_nUse;
    }

    private static void CPCDbest_fit_dot_Set_Outlier_Removal(CPCDbest_fit* i_pFit, int i_nRemove, double i_dStdDevMultiple)
    {
        i_pFit->RemoveOutliers = i_nRemove;
        i_pFit->StdDevMultiple = i_dStdDevMultiple;
    }

    /// <summary>
    /// Keeps the initial centre and vector (either may be null) that the fit starts from.
    /// </summary>
    private static int CPCDbest_fit_dot_DoMath(CPCDbest_fit* i_pFit, double* i_pCtr, double* i_pVec)
    {
        i_pFit->HasInitCenter = (i_pCtr != null) ? 1 : 0;
        i_pFit->HasInitVector = (i_pVec != null) ? 1 : 0;
        for (int i = 0; i < 3; i++)
        {
            i_pFit->InitCenter[i] = (i_pCtr != null) ? i_pCtr[i] : 0.0;
            i_pFit->InitVector[i] = (i_pVec != null) ? i_pVec[i] : 0.0;
        }
        return 0;
    }

    internal static int CPCDbest_fit_line_dot_Get_Num_Outliers_Removed(CPCDbest_fit_line* i_pFit)
    {
        return i_pFit->Base.NumOutliersRemoved;
    }

    internal static void CPCDbest_fit_line_dot_Set_Outlier_Removal(CPCDbest_fit_line* i_pFit, int i_nRemove, double i_dStdDevMultiple)
    {
        CPCDbest_fit_dot_Set_Outlier_Removal(&i_pFit->Base, i_nRemove, i_dStdDevMultiple);
    }

    internal static int CPCDbest_fit_plane_dot_Get_Num_Outliers_Removed(CPCDbest_fit_plane* i_pFit)
    {
        return i_pFit->Base.NumOutliersRemoved;
    }

    internal static void CPCDbest_fit_plane_dot_Set_Outlier_Removal(CPCDbest_fit_plane* i_pFit, int i_nRemove, double i_dStdDevMultiple)
    {
        CPCDbest_fit_dot_Set_Outlier_Removal(&i_pFit->Base, i_nRemove, i_dStdDevMultiple);
    }

    internal static void CPCDbest_fit_polygon_dot_Set_Num_Sets(CPCDbest_fit_polygon* i_pFit, int i_nNumSides)
    {
        i_pFit->NumSides = i_nNumSides;
    }

    internal static void CPCDbest_fit_polygon_dot_Set_Preserve_INOUT(CPCDbest_fit_polygon* i_pFit, bool i_bPreserve)
    {
        i_pFit->Base.PreserveInOut = i_bPreserve ? 1 : 0;
    }

    internal static int CPCDbest_fit_polygon_dot_DoMath(CPCDbest_fit_polygon* i_pFit, double* i_pCtr, double* i_pVec)
    {
        return CPCDbest_fit_dot_DoMath(&i_pFit->Base, i_pCtr, i_pVec);
    }

    internal static void CPCDbest_fit_slot_dot_Set_Preserve_INOUT(CPCDbest_fit_slot* i_pFit, bool i_bPreserve)
    {
        i_pFit->Base.PreserveInOut = i_bPreserve ? 1 : 0;
    }

    internal static int CPCDbest_fit_slot_dot_DoMath(CPCDbest_fit_slot* i_pFit, double* i_pCtr, double* i_pVec)
    {
        return CPCDbest_fit_dot_DoMath(&i_pFit->Base, i_pCtr, i_pVec);
    }

    internal static void CPCDbest_fit_sphere_dot_Set_Preserve_INOUT(CPCDbest_fit_sphere* i_pFit, bool i_bPreserve)
    {
        i_pFit->Base.PreserveInOut = i_bPreserve ? 1 : 0;
    }
}
