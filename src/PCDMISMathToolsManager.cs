/*
 * Wraps a raw pointer to an unmanaged part program and hands it to the geometry helpers that need
 * it, while also exposing the settings given to Initialize. The constructor stores the pointer,
 * and ConvertToMM and CreateBestfit read it on every call, so both depend on it still being set;
 * Dispose clears it. Initialize records a path, a language culture string and a part program
 * manager and sets the initialized flag, and the PartProgramManager setter can swap the manager
 * later. Most of the remaining public members are convenience overloads that fill trailing
 * parameters with fixed defaults and forward to a longer overload of the same name. Every ref
 * argument is forwarded by ref, so results written by the longer overload reach the caller's own
 * variables.
 */
using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;         // Interop

using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using CytaVik.Toolkit.Measurable;
using CytaVik.LegacyPlugin;

internal partial class PCDMISMathToolsManager : IPCDMISMathToolsManager, IDisposable
{
    /// <summary>
    /// Unmanaged part program address supplied by the constructor; the class copies it into each
    /// bestfit object and into LAPI.func_metric calls, never frees it, and Dispose only sets it to
    /// null.
    /// </summary>
    private unsafe CPCDpart_program* m_pPartProgram;
    /// <summary>
    /// Set by Initialize or by the PartProgramManager setter; stays null until one of them runs.
    /// </summary>
    private IPartProgramManager m_pPartProgramMgr;
    /// <summary>
    /// Becomes true on the first Initialize call, and nothing in this class sets it back,
    /// DeInitialize included.
    /// </summary>
    private bool m_bIsInitialized = false;
    /// <summary>
    /// Path and culture strings stay null until Initialize stores them; outside code can only read
    /// them.
    /// </summary>
    private string m_sPath;
    private string m_sLanguageCulture;
    /// <summary>
    /// Stores the pointer as given, with no null check; Initialize is a separate step, so
    /// Initialized is false right after construction.
    /// </summary>
    public unsafe PCDMISMathToolsManager(CPCDpart_program* i_PartProgram)
    {
        m_pPartProgram = i_PartProgram;
    }

    /// <summary>
    /// Forgets the pointer rather than releasing the memory it addresses; bestfit objects created
    /// earlier received their own copy of the address and keep it.
    /// </summary>
    private unsafe void ReleasePartProgram()
    {
        m_pPartProgram = null;
    }

    /// <summary>
    /// Only the disposing path does any work, so a call with false leaves the pointer in place.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleasePartProgram();
        }
    }

    /// <summary>
    /// After this runs, ConvertToMM and CreateBestfit pass a null pointer onward, so a caller
    /// needing a valid pointer must use them before disposing. A second Dispose call just clears
    /// the already-null pointer again.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        // Tells the garbage collector not to run a finalizer for this object, since the dispose
        // work has already been done.
        System.GC.SuppressFinalize(this);
    }
    #region IPCDMISMathToolsManager Members

    /// <summary>
    /// Does nothing: the stored path, culture, manager and initialized flag all keep their values.
    /// </summary>
    public virtual void DeInitialize()
    {
    }

    /// <summary>
    /// True only after Initialize has run at least once.
    /// </summary>
    public virtual bool Initialized
    {
        get { return m_bIsInitialized; }
    }

    public virtual string Path
    {
        get { return m_sPath; }
    }

    public virtual string LanguageCulture
    {
        get { return m_sLanguageCulture; }
    }

    /// <summary>
    /// The setter replaces the manager without touching the initialized flag, so it works before or
    /// after Initialize, and a later Initialize overwrites it.
    /// </summary>
    public virtual IPartProgramManager PartProgramManager
    {
            get { return m_pPartProgramMgr; }
            set { m_pPartProgramMgr = value; }
    }

    /// <summary>
    /// Stores the three values and marks the manager initialized; the part program pointer stays
    /// untouched. A later call overwrites all three.
    /// </summary>
    public virtual void Initialize(string i_sPath, string i_LanguageCulture, IPartProgramManager i_PartProgramMgr)
    {
        m_bIsInitialized = true;
        m_sPath = i_sPath;
        m_sLanguageCulture = i_LanguageCulture;
        m_pPartProgramMgr = i_PartProgramMgr;
    }

    /// <summary>
    /// Returns the value unchanged when LAPI.func_metric gives a nonzero result for the part
    /// program; otherwise it scales by 25.4, the number of millimetres per inch, so 2.0 under a
    /// zero result becomes 50.8.
    /// </summary>
    unsafe public virtual double ConvertToMM(double i_Value)
    {

        // The check runs anew on each call; no result is cached in this class.
        if (LAPI.func_metric(m_pPartProgram) == 0)
        {
            // Only the local parameter copy is scaled; the caller's variable is unaffected because
            // the double is passed by value.
            i_Value *= 25.4;
        }
        return i_Value;
    }
    
    /// <summary>
    /// Maps the requested feature type to a matching bestfit class and builds a new instance on
    /// every call, giving each the same part program pointer; nothing is cached, so two calls with
    /// the same type return two separate objects.
    /// </summary>
    unsafe public virtual IBestfit CreateBestfit(FEATTYPE i_eBestfitType)
    {
        IBestfit iBestfit;
        switch (i_eBestfitType)        
        {
	        case FEATTYPE.FEATURE_CIRCLE:
                iBestfit = new PCDMISBestfitCircle(m_pPartProgram);
		        break;
	        case FEATTYPE.FEATURE_SPHERE:
                iBestfit = new PCDMISBestfitSphere(m_pPartProgram);
		        break;
            case FEATTYPE.FEATURE_LINE:
                iBestfit = new PCDMISBestfitLine(m_pPartProgram);
		        break;
	        case FEATTYPE.FEATURE_CONE:
                iBestfit = new PCDMISBestfitCone(m_pPartProgram);
		        break;
	        case FEATTYPE.FEATURE_CYLINDER:
                iBestfit = new PCDMISBestfitCylinder(m_pPartProgram);
		        break;
	        case FEATTYPE.FEATURE_PLANE:
                iBestfit = new PCDMISBestfitPlane(m_pPartProgram);
		        break;
            case FEATTYPE.FEATURE_SLOT:
                iBestfit = new PCDMISBestfitSlot(m_pPartProgram);
                    break;
             case FEATTYPE.FEATURE_ELLIPSE:
                    iBestfit = new PCDMISBestfitEllipse(m_pPartProgram);
		        break;
            case FEATTYPE.FEATURE_POLYGON:
                iBestfit = new PCDMISBestfitPolygon(m_pPartProgram);
		        break;              
	        // Any other FEATTYPE value gets the general PCDMISBestfit, so an unlisted type is not
	        // rejected here and the method does not return null.
	        default:
                iBestfit = new PCDMISBestfit(m_pPartProgram);
		        break;
        }
        return iBestfit;
    }

    /// <summary>
    /// Builds an outlier removal object from the given centre, vector, diameter and standard
    /// deviation multiple; unlike the bestfit factory it uses no part program pointer.
    /// </summary>
    public virtual IOutlierRemoval CreateOutlier(Point3 i_Center, Point3 i_Vector, double i_dDiameter, double i_dStdDevOutlierMultiple)
    {
        // The fifth argument is always null here, and the manager itself is passed last, so the
        // new object holds a reference back to this instance.
        return new PCDMISOutlierRemovalObj(i_Center, i_Vector, i_dDiameter, i_dStdDevOutlierMultiple, null,this);
    }

    /// <summary>
    /// Fixes the trailing argument of the longer overload to 0; results arrive through o_ctr and
    /// o_vec, and the int result is returned from the longer call unchanged.
    /// </summary>
    public virtual int ProjectObjectPlane(Point3 i_obj_ctr, Point3 i_obj_vec, Point3 i_pln_ctr, Point3 i_pln_vec, ref Point3 o_ctr, ref Point3 o_vec)
    {
        return ProjectObjectPlane(i_obj_ctr, i_obj_vec, i_pln_ctr, i_pln_vec, ref o_ctr, ref o_vec, 0);
    }

    /// <summary>
    /// Same pattern as the projection shortcut: the trailing argument is 0, and o_MidPnt and
    /// o_IntPnt go by ref so the longer overload writes straight into the caller's variables.
    /// </summary>
    public virtual int IntersectCircleCircle(List<Point3> i_Ctrs, Point3 i_CirVec, List<double> i_Diams, ref Point3 o_MidPnt, ref Point3 o_IntPnt)
    {
        return IntersectCircleCircle(i_Ctrs, i_CirVec, i_Diams, ref o_MidPnt, ref o_IntPnt,0);
    }

    public virtual int IntersectLineLine(Point3 i_ln1_start, Point3 i_ln1_vec, Point3 i_ln2_start, Point3 i_ln2_end, Point3 i_ln2_vec, ref Point3 o_int_pnt, ref Point3 o_int_vec)
    {
        // Unlike the projection and circle-circle shortcuts, which pass 0 as the last argument,
        // this one passes 1: line 2 runs from i_ln2_start to i_ln2_end (0 would take i_ln2_vec).
        // Callers of the short form rely on that, so keep the value when editing.
        return IntersectLineLine(i_ln1_start, i_ln1_vec, i_ln2_start, i_ln2_end, i_ln2_vec, ref o_int_pnt, ref o_int_vec, 1);
    }

    /// <summary>
    /// Each circular overload in this group forwards directly to the fifteen-argument full form,
    /// filling what it lacks with null, 0 or false; this shortest one supplies all four defaults.
    /// </summary>
    public virtual int LeastSquareRemoveCircularOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, 
                                        ref double io_dRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev)
    {
        return LeastSquareRemoveCircularOutliers(i_x,i_T,i_dTipRadii,ref o_nNumValidInputs,ref o_bRemovedIndices,ref io_dCntr,
                                        ref io_dRad, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,null,0,false,false);
    }

    /// <summary>
    /// Passing an initial centre here does not turn on i_bUseInitialInfo; that flag is still sent
    /// as false, so whether the centre is used is left to the full form.
    /// </summary>
    public virtual int LeastSquareRemoveCircularOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr,
                                        ref double io_dRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_dInitXYZ)
    {
        return LeastSquareRemoveCircularOutliers(i_x, i_T, i_dTipRadii, ref o_nNumValidInputs, ref o_bRemovedIndices, ref io_dCntr,
                                        ref io_dRad, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev, i_dInitXYZ, 0,false,false);
    }

    /// <summary>
    /// Adds the initial diameter; both trailing flags remain false.
    /// </summary>
    public virtual int LeastSquareRemoveCircularOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr,
                                        ref double io_dRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_dInitXYZ,double i_dInitDiam)
    {
        return LeastSquareRemoveCircularOutliers(i_x, i_T, i_dTipRadii, ref o_nNumValidInputs, ref o_bRemovedIndices, ref io_dCntr,
                                        ref io_dRad, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev, i_dInitXYZ, i_dInitDiam,false,false);
    }

    /// <summary>
    /// Only this overload in the group lets the caller set i_bUseInitialInfo; the last flag is
    /// still always false from these wrappers, so a caller needing it must call the full form.
    /// </summary>
    public virtual int LeastSquareRemoveCircularOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr,
                                        ref double io_dRad, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev, Point3 i_dInitXYZ, 
                                        double i_dInitDiam, bool i_bUseInitialInfo)
    {
        return LeastSquareRemoveCircularOutliers(i_x, i_T, i_dTipRadii, ref o_nNumValidInputs, ref o_bRemovedIndices, ref io_dCntr,
                                        ref io_dRad, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev, i_dInitXYZ, i_dInitDiam,i_bUseInitialInfo,false);
    }

    /// <summary>
    /// The elliptical group follows the same scheme with a nineteen-argument full form; this
    /// shortest form sends null for the initial centre, 0 for the initial angle and both diameters,
    /// and false for both flags.
    /// </summary>
    public virtual int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs,
                                        ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad, 
                                        double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev)
    {
        return LeastSquareRemoveEllipticalOutliers(i_x, i_T, i_dTipRadii, ref o_nNumValidInputs, ref o_bRemovedIndices, ref io_dCntr,
                                        ref io_dTheta, ref io_dARad, ref io_dBRad, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                        null,0,0,0,false,false);
    }

    /// <summary>
    /// Each following elliptical overload replaces one more default with a caller value, in the
    /// order centre, angle, diameter a, diameter b, then the use-initial flag.
    /// </summary>
    public virtual int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, 
                                        ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad, 
                                        double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev ,
                                        Point3 i_dInitXYZ)
    {
        return LeastSquareRemoveEllipticalOutliers(i_x, i_T, i_dTipRadii, ref o_nNumValidInputs, ref o_bRemovedIndices, ref io_dCntr,
                                        ref io_dTheta, ref io_dARad, ref io_dBRad, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                        i_dInitXYZ,0,0,0,false,false);
    }

    public virtual int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, 
                                        ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad, 
                                        double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev ,
                                        Point3 i_dInitXYZ, double i_dInitTheta)
    {
        return LeastSquareRemoveEllipticalOutliers(i_x, i_T, i_dTipRadii, ref o_nNumValidInputs, ref o_bRemovedIndices, ref io_dCntr,
                                        ref io_dTheta, ref io_dARad, ref io_dBRad, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                        i_dInitXYZ, i_dInitTheta,0,0,false,false);
    }

    /// <summary>
    /// Supplying diameter a alone leaves diameter b at 0; this overload does not copy one initial
    /// diameter into the other.
    /// </summary>
    public virtual int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs,
                                        ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad, 
                                        double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                        Point3 i_dInitXYZ, double i_dInitTheta, double i_dInitDiam_a)
    {
        return LeastSquareRemoveEllipticalOutliers(i_x, i_T, i_dTipRadii, ref o_nNumValidInputs, ref o_bRemovedIndices, ref io_dCntr,
                                        ref io_dTheta, ref io_dARad, ref io_dBRad, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                        i_dInitXYZ, i_dInitTheta, i_dInitDiam_a,0,false,false);
    }

    public virtual int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, 
                                        ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad, 
                                        double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                        Point3 i_dInitXYZ, double i_dInitTheta, double i_dInitDiam_a,double i_dInitDiam_b)
    {
        return LeastSquareRemoveEllipticalOutliers(i_x, i_T, i_dTipRadii, ref o_nNumValidInputs, ref o_bRemovedIndices, ref io_dCntr,
                                        ref io_dTheta, ref io_dARad, ref io_dBRad, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                        i_dInitXYZ, i_dInitTheta,  i_dInitDiam_a, i_dInitDiam_b,false,false);
    }

    /// <summary>
    /// As in the circle group, the final flag is always false from these wrappers; io_dTheta,
    /// io_dARad and io_dBRad go by ref so the full form can overwrite the caller's values.
    /// </summary>
    public virtual int LeastSquareRemoveEllipticalOutliers(List<Point3> i_x, List<Point3> i_T, List<double> i_dTipRadii, ref int o_nNumValidInputs, 
                                        ref List<bool> o_bRemovedIndices, ref Point3 io_dCntr, ref double io_dTheta, ref double io_dARad, ref double io_dBRad, 
                                        double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev ,
                                        Point3 i_dInitXYZ, double i_dInitTheta, double i_dInitDiam_a, double i_dInitDiam_b, bool i_bUseInitialInfo)
    {
        return LeastSquareRemoveEllipticalOutliers(i_x, i_T, i_dTipRadii, ref o_nNumValidInputs, ref o_bRemovedIndices, ref io_dCntr,
                                        ref io_dTheta, ref io_dARad, ref io_dBRad, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                        i_dInitXYZ, i_dInitTheta, i_dInitDiam_a, i_dInitDiam_b, i_bUseInitialInfo,false);
    }

    /// <summary>
    /// Line overloads forward to an eighteen-argument full form and default both the initial point
    /// and the initial vector to null, then send false for all three trailing flags.
    /// </summary>
    public virtual int LeastSquareRemoveLineOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, Point3 i_compRefVector,
                                                ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect,
                                                ref double o_dLength, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev)
    {
        return LeastSquareRemoveLineOutliers(i_x, i_v, i_dTipRadii, ref o_nNumValidInputs, i_compRefVector,
                                                ref o_bRemovedIndices, i_dCntr, i_dVect,
                                                ref o_dLength, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev, 
                                                null,null,false,false,false);
    }

    public virtual int LeastSquareRemoveLineOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, Point3 i_compRefVector,
                                                ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect,
                                                ref double o_dLength, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                                Point3 i_initXYZ)
    {
        return LeastSquareRemoveLineOutliers(i_x, i_v, i_dTipRadii, ref o_nNumValidInputs, i_compRefVector,
                                                ref o_bRemovedIndices, i_dCntr, i_dVect,
                                                ref o_dLength, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                                i_initXYZ, null, false, false, false);
    }

    /// <summary>
    /// Adds the initial direction; all three flags stay false.
    /// </summary>
    public virtual int LeastSquareRemoveLineOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, Point3 i_compRefVector,
                                                ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect,
                                                ref double o_dLength, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                                Point3 i_initXYZ, Point3 i_initVector)
    {
        return LeastSquareRemoveLineOutliers(i_x, i_v, i_dTipRadii, ref o_nNumValidInputs, i_compRefVector,
                                                ref o_bRemovedIndices, i_dCntr, i_dVect,
                                                ref o_dLength, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                                i_initXYZ, i_initVector, false,false,false);
    }

    public virtual int LeastSquareRemoveLineOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, Point3 i_compRefVector,
                                                ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect,
                                                ref double o_dLength, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                                Point3 i_initXYZ, Point3 i_initVector, bool i_bUseInitialInfo )
    {
        return LeastSquareRemoveLineOutliers(i_x, i_v, i_dTipRadii, ref o_nNumValidInputs, i_compRefVector,
                                                ref o_bRemovedIndices, i_dCntr, i_dVect,
                                                ref o_dLength, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                                i_initXYZ, i_initVector, i_bUseInitialInfo,false,false);
    }

    /// <summary>
    /// The most complete line wrapper: only the last of the three flags is fixed to false here,
    /// while i_bUseInitialInfo and i_bUseVectors come from the caller.
    /// </summary>
    public virtual int LeastSquareRemoveLineOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, Point3 i_compRefVector,
                                                ref List<bool> o_bRemovedIndices, Point3 i_dCntr, Point3 i_dVect,
                                                ref double o_dLength, double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                                Point3 i_initXYZ, Point3 i_initVector, bool i_bUseInitialInfo, bool i_bUseVectors)
    {
        return LeastSquareRemoveLineOutliers(i_x, i_v, i_dTipRadii, ref o_nNumValidInputs, i_compRefVector,
                                                ref o_bRemovedIndices, i_dCntr, i_dVect,
                                                ref o_dLength, i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                                i_initXYZ, i_initVector, i_bUseInitialInfo, i_bUseVectors,false);
    }

    /// <summary>
    /// Plane overloads forward to a fifteen-argument full form, defaulting the initial point and
    /// vector to null and both trailing flags to false; their outputs are only the valid count, the
    /// removal list and the deviation statistics.
    /// </summary>
    public virtual int LeastSquareRemovePlaneOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, 
                                                Point3 i_dCntr, Point3 i_dVect,
                                                double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev)
    {
        return LeastSquareRemovePlaneOutliers(i_x, i_v, i_dTipRadii, ref o_nNumValidInputs, ref o_bRemovedIndices, 
                                                i_dCntr, i_dVect,
                                                i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                                null,null, false,false);
    }

    public virtual int LeastSquareRemovePlaneOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, 
                                                Point3 i_dCntr, Point3 i_dVect,
                                                double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                                Point3 i_initXYZ)
    {
        return LeastSquareRemovePlaneOutliers(i_x, i_v, i_dTipRadii, ref o_nNumValidInputs, ref o_bRemovedIndices, 
                                                i_dCntr, i_dVect,
                                                i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                                i_initXYZ, null, false,false);
    }

    public virtual int LeastSquareRemovePlaneOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, 
                                                Point3 i_dCntr, Point3 i_dVect,
                                                double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                                Point3 i_initXYZ, Point3 i_initVector)
    {
        return LeastSquareRemovePlaneOutliers(i_x, i_v, i_dTipRadii, ref o_nNumValidInputs, ref o_bRemovedIndices, 
                                                i_dCntr, i_dVect,
                                                i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                                i_initXYZ, i_initVector,false,false);
    }

    /// <summary>
    /// Takes i_bUseInitialInfo from the caller but still sends false as the last flag, matching the
    /// other groups.
    /// </summary>
    public virtual int LeastSquareRemovePlaneOutliers(List<Point3> i_x, List<Point3> i_v, List<double> i_dTipRadii, ref int o_nNumValidInputs, ref List<bool> o_bRemovedIndices, 
                                                Point3 i_dCntr, Point3 i_dVect,
                                                double i_dStdDevMultiplier, ref double o_dMaxDev, ref double o_dMinDev, ref double o_dStdDev,
                                                Point3 i_initXYZ, Point3 i_initVector, bool i_bUseInitialInfo)
    {
        return LeastSquareRemovePlaneOutliers(i_x, i_v, i_dTipRadii, ref o_nNumValidInputs, ref o_bRemovedIndices, 
                                                i_dCntr, i_dVect,
                                                i_dStdDevMultiplier, ref o_dMaxDev, ref o_dMinDev, ref o_dStdDev,
                                                i_initXYZ, i_initVector, i_bUseInitialInfo,false);
    }

    #endregion
}
