// Stand-in for the host's native best-fit entry points that the legacy plugin calls.
namespace CytaVik.LegacyPlugin
{
    internal static unsafe class NativeMethods
    {
        /// <summary>
        /// Best-fit types of the native fit; the number is what GetBestfitMathType returns.
        /// </summary>
        internal enum eBF_TYPE
        {
            MATH_BESTFIT_PT,
            MATH_BESTFIT_LINE,
            MATH_BESTFIT_TRINOMINAL,
            MATH_BESTFIT_FOURNOMINAL,
            MATH_BESTFIT_GAUSSNOMINAL
        }

        // circle: direction
        internal static bool IsClockwise(CPCDbest_fit_circle* i_pFit)
        {
            return i_pFit->Base.Clockwise != 0;
        }

        // any fit: best-fit type
        internal static int GetBestfitMathType(CPCDbest_fit* i_pFit)
        {
            return i_pFit->MathType;
        }

        // circle: correct hit vectors
        internal static void SetCorrectHitVectors(CPCDbest_fit_circle* i_pFit, bool i_bCorrect)
        {
            i_pFit->Base.CorrectHitVectors = i_bCorrect ? 1 : 0;
        }

        // circle: number of outliers removed
        internal static int GetNumOutliersRemoved(CPCDbest_fit_circle* i_pFit)
        {
            return i_pFit->Base.NumOutliersRemoved;
        }

        // circle: preserve IN/OUT
        internal static void SetPreserveInOut(CPCDbest_fit_circle* i_pFit, bool i_bPreserve)
        {
            i_pFit->Base.PreserveInOut = i_bPreserve ? 1 : 0;
        }

        // circle: outlier removal
        internal static void SetOutlierRemoval(CPCDbest_fit_circle* i_pFit, int i_nRemove, double i_dStdDevMultiple)
        {
            i_pFit->Base.RemoveOutliers = i_nRemove;
            i_pFit->Base.StdDevMultiple = i_dStdDevMultiple;
        }

        // cone: preserve IN/OUT
        internal static void SetPreserveInOut(CPCDbest_fit_cone* i_pFit, bool i_bPreserve)
        {
            i_pFit->Base.PreserveInOut = i_bPreserve ? 1 : 0;
        }

        // cylinder: preserve IN/OUT
        internal static void SetPreserveInOut(CPCDbest_fit_cylinder* i_pFit, bool i_bPreserve)
        {
            i_pFit->Base.PreserveInOut = i_bPreserve ? 1 : 0;
        }

        // ellipse: number of outliers removed
        internal static int GetNumOutliersRemoved(CPCDbest_fit_ell* i_pFit)
        {
            return i_pFit->Base.NumOutliersRemoved;
        }

        // ellipse: preserve IN/OUT
        internal static void SetPreserveInOut(CPCDbest_fit_ell* i_pFit, bool i_bPreserve)
        {
            i_pFit->Base.PreserveInOut = i_bPreserve ? 1 : 0;
        }

        // ellipse: outlier removal
        internal static void SetOutlierRemoval(CPCDbest_fit_ell* i_pFit, int i_nRemove, double i_dStdDevMultiple)
        {
            i_pFit->Base.RemoveOutliers = i_nRemove;
            i_pFit->Base.StdDevMultiple = i_dStdDevMultiple;
        }
    }
}
