/*
 * Supplies the native-facing callbacks for measurement features as static methods, each taking a
 * raw pointer to the object it serves. Two helpers read or scale the three doubles of a CPoint3 in
 * place, and every Apply*Vector and Apply*Point method passes its point through them, which leaves
 * the caller's point zeroed. Contact-hit generation and the CAD feature value go to host calls,
 * and the cylinder and cone value methods reach the same host call by casting their pointer to the
 * basic-feature type. The parameter-type filters map a requested code to itself, to 5 or to 0, and
 * each contact variant asks its base shape's filter first before admitting one extra code. The
 * other members return fixed values or do nothing, and the methods here share no state, so their
 * results do not depend on call order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using CytaVik.Toolkit.Execution;

internal partial class Module1
{
	/// <summary>
	/// The two point helpers are computed here; the hit generation and the CAD value are host calls.
	/// SuppressUnmanagedCodeSecurity skips the security stack walk on each call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe double GetPointLength(CPoint3* point)
	{
		// x, y and z are the doubles at +0, +8 and +16.
		double* xyz = (double*)point;
		// Returns the Euclidean length sqrt(x²+y²+z²). For example, (3, 4, 0) gives sqrt(9+16+0) =
		// 5. The pointer must be non-null and address at least three readable doubles. Nothing is
		// written.
		return System.Math.Sqrt(xyz[0] * xyz[0] + xyz[1] * xyz[1] + xyz[2] * xyz[2]);
	}

	/// <summary>
	/// Multiplies x, y and z in place and returns the same pointer, so a call can be nested in an
	/// expression. With factor 2, (1, -2, 0.5) becomes (2, -4, 1). With factor 0.0 a finite
	/// negative component becomes -0.0, and an infinite or NaN component becomes NaN rather than
	/// zero.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe CPoint3* ScalePoint(CPoint3* point, double factor)
	{
		double* xyz = (double*)point;
		xyz[0] *= factor;
		xyz[1] *= factor;
		xyz[2] *= factor;
		return point;
	}

	/// <summary>
	/// Passes all three arguments to the host unchanged. The mode is chosen by the caller; the
	/// line-contact wrapper below passes 2.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe void GenerateContactHits(CPCDAFLineContact* contact, int mode, [MarshalAs(UnmanagedType.U1)] bool externalCall)
	{
		HostGenerateContactHits(contact, mode, externalCall);
	}

	/// <summary>
	/// The cylinder and cone value methods cast their own pointers to CPCDbasic_feature* and call
	/// here. That cast only reinterprets the address, so those structs must start with the
	/// basic-feature layout.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe ulong GetBasicFeatureValue(CPCDbasic_feature* feature, ulong hCad, int MeasOrTheo, CPCDcommand* pAlign, int CoorSys)
	{
		return HostGetBasicFeatureValue(feature, hCad, MeasOrTheo, pAlign, CoorSys);
	}

	/// <summary>
	/// None of the four GetBoundValue overloads reads or writes param, and each returns 0. With the
	/// pointer overloads, the caller's output keeps whatever value it held before the call.
	/// </summary>
	internal static unsafe int GetBoundValue(CAbsBoundCon* self, int paramType, double* param)
	{
		return 0;
	}

	internal static unsafe int GetBoundValue(CAbsBoundCon* self, int paramType, int* param)
	{
		return 0;
	}

	internal static unsafe int GetBoundValue(CAbsBoundCon* self, int paramType, int param)
	{
		return 0;
	}

	internal static unsafe int GetBoundValue(CAbsBoundCon* self, int paramType, double param)
	{
		return 0;
	}

	internal static unsafe int GetBoundPoints(CAbsBoundCon* self, int paramType, CPoint3* point, int index)
	{
		return 0;
	}

	internal static unsafe int GetBoundVectors(CAbsBoundCon* self, int paramType, CPoint3* point, int index)
	{
		return 0;
	}

	/// <summary>
	/// Writes 0.0 only when param is non-null and returns 0 in both cases, so the return value does
	/// not show whether anything was written.
	/// </summary>
	internal static unsafe int ClearBoundDoubleOutput(CAbsBoundCon* self, int paramType, double* param)
	{
		if (param != null)
		{
			*param = 0.0;
		}
		return 0;
	}

	/// <summary>
	/// Same rule as the double version: a null param is skipped, and otherwise the int is set to 0.
	/// </summary>
	internal static unsafe int ClearBoundIntOutput(CAbsBoundCon* self, int paramType, int* param)
	{
		if (param != null)
		{
			*param = 0;
		}
		return 0;
	}

	/// <summary>
	/// Unlike ClearBoundIntOutput, there is no null check, so param must point to writable memory.
	/// </summary>
	internal static unsafe int ClearBoundIntOutputStrict(CAbsBoundCon* self, int paramType, int* param)
	{
		*param = 0;
		return 0;
	}

	/// <summary>
	/// No null check here either: param must point to a writable double.
	/// </summary>
	internal static unsafe int ClearBoundDoubleOutputStrict(CAbsBoundCon* self, int paramType, double* param)
	{
		*param = 0.0;
		return 0;
	}

	/// <summary>
	/// Zeroes InVec in place and then reads its length. GetPointLength only reads memory, so the
	/// vector stays zero, and the result is 0 for finite input. The method returns 0 whatever the
	/// index or paramType.
	/// </summary>
	internal static unsafe int ApplyBoundVector(CAbsBoundCon* self, int paramType, CPoint3* InVec, int index)
	{
		ScalePoint(InVec, 0.0);
		GetPointLength(InVec);
		return 0;
	}

	/// <summary>
	/// Zeroes the caller's point through ScalePoint with factor 0.0; paramType and index are not
	/// read.
	/// </summary>
	internal static unsafe int ApplyBoundPoint(CAbsBoundCon* self, int paramType, CPoint3* InPnt, int index)
	{
		ScalePoint(InPnt, 0.0);
		return 0;
	}

	internal static unsafe void NotifyBoundOutFile(CAbsBoundCon* self, int language, PostOutFile* outfile, CPCDcommand* owner)
	{
	}

	/// <summary>
	/// Returns true for any pair, including null pointers, because neither argument is read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsHitTypeEqual(CAbsHitType* self, CAbsHitType* obj)
	{
		return true;
	}

	/// <summary>
	/// Always returns null, so any caller that follows the result must handle null.
	/// </summary>
	internal static unsafe CPCDcommand* GetHitTypeCommand(CAbsHitType* self, CPCDcommand* command, CExecStNextData* nextData)
	{
		return null;
	}

	internal static unsafe void NotifyHitTypeOutFile(CAbsHitType* self, int language, PostOutFile* outfile, CPCDcommand* owner)
	{
	}

	internal static unsafe void SetHitTypeCommandValue(CAbsHitType* self, CPCDcommand* command, int value, int* output)
	{
	}

	/// <summary>
	/// Returns 0 and writes nothing through Field, Line, dtype, typeindex or pScan.
	/// </summary>
	internal static unsafe int GetHitTypeScanData(CAbsHitType* self, int Schema, int* Field, int* Line, D_TYPES.D_TYPE* dtype, int* typeindex, CPCDBasicScan* pScan)
	{
		return 0;
	}

	internal static unsafe void ConfigureHitTypePropertySheet(CAbsHitType* self, CPCDcommand* pCmd, CPropertySheet* pInSheet)
	{
	}

	internal static unsafe CAbsHitType* GetHitTypeSheetOwner(CAbsHitType* self, CPCDcommand* pCmd, CPropertySheet* InSheet)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsHitTypeScanHit(CAbsHitType* self, tagScanHitType* hitType)
	{
		return false;
	}

	internal static unsafe void ProcessScanHit(CAbsHitType* self, tagScanHitType* hitType)
	{
	}

	internal static unsafe void RunHitTypeScan(CAbsHitType* self, CPCDcommand* command, CScanRunData* runData)
	{
	}

	internal static unsafe void ResolveHitTypeCommand(CAbsHitType* self, CPCDcommand** resolved, CScanRunData* runData, CPCDcommand* command)
	{
	}

	internal static unsafe void ExecuteHitTypeScan(CAbsHitType* self, CPCDcommand* command, CScanRunData* runData)
	{
	}

	/// <summary>
	/// Stores null through pOutObj, so pOutObj must be a valid address. firstThick and secondThick
	/// are not read.
	/// </summary>
	internal static unsafe void GetHitTypeOutput(CAbsHitType* self, CPCDcommand* command, CPCDcommand** pOutObj, CThick* firstThick, CThick* secondThick)
	{
		*pOutObj = null;
	}

	internal static unsafe CAbsHitType* GetHitTypeParent(CAbsHitType* self)
	{
		return null;
	}

	internal static unsafe void ResetHitType(CAbsHitType* self, CPCDcommand* command)
	{
	}

	/// <summary>
	/// Like the bound overloads, all four GetHitTypeValue forms return 0 and leave any pointed-to
	/// output unchanged.
	/// </summary>
	internal static unsafe int GetHitTypeValue(CAbsHitType* self, int paramType, double* param)
	{
		return 0;
	}

	internal static unsafe int GetHitTypeValue(CAbsHitType* self, int paramType, int* param)
	{
		return 0;
	}

	internal static unsafe int GetHitTypeValue(CAbsHitType* self, int paramType, int param)
	{
		return 0;
	}

	internal static unsafe int GetHitTypeValue(CAbsHitType* self, int paramType, double param)
	{
		return 0;
	}

	internal static unsafe int GetHitTypeVector(CAbsHitType* self, int paramType, CPoint3* point, int index)
	{
		return 0;
	}

	internal static unsafe int GetHitTypePoint(CAbsHitType* self, int paramType, CPoint3* point, int index)
	{
		return 0;
	}

	/// <summary>
	/// Null-guarded clear, matching ClearBoundDoubleOutput.
	/// </summary>
	internal static unsafe int ClearHitTypeDoubleOutput(CAbsHitType* self, int paramType, double* param)
	{
		if (param != null)
		{
			*param = 0.0;
		}
		return 0;
	}

	internal static unsafe int ClearHitTypeIntOutput(CAbsHitType* self, int paramType, int* param)
	{
		if (param != null)
		{
			*param = 0;
		}
		return 0;
	}

	/// <summary>
	/// The strict form writes without a null check; param must be valid.
	/// </summary>
	internal static unsafe int ClearHitTypeIntOutputStrict(CAbsHitType* self, int paramType, int* param)
	{
		*param = 0;
		return 0;
	}

	internal static unsafe int ClearHitTypeDoubleOutputStrict(CAbsHitType* self, int paramType, double* param)
	{
		*param = 0.0;
		return 0;
	}

	/// <summary>
	/// Same sequence as ApplyBoundVector: the vector is zeroed, its length is read, and 0 is
	/// returned.
	/// </summary>
	internal static unsafe int ApplyHitTypeVector(CAbsHitType* self, int paramType, CPoint3* InVec, int index)
	{
		ScalePoint(InVec, 0.0);
		GetPointLength(InVec);
		return 0;
	}

	internal static unsafe int ApplyHitTypePoint(CAbsHitType* self, int paramType, CPoint3* InPnt, int index)
	{
		ScalePoint(InPnt, 0.0);
		return 0;
	}

	/// <summary>
	/// Any two noms processors, including null pointers, compare as equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNomsProcEqual(CAbsNomsProc* self, CAbsNomsProc* obj)
	{
		return true;
	}

	internal static unsafe void ProcessNomsOutput(CAbsNomsProc* self, CPCDcommand* command, int value, int* output)
	{
	}

	internal static unsafe int GetNomsTypeInfo(CAbsNomsProc* self, int Schema, int* Field, int* Line, D_TYPES.D_TYPE* dtype, int* typeindex, CPCDBasicScan* pScan)
	{
		return 0;
	}

	internal static unsafe void ConfigureNomsPropertySheet(CAbsNomsProc* self, CPCDcommand* pCmd, CPropertySheet* pInSheet)
	{
	}

	internal static unsafe CAbsNomsProc* GetNomsSheetOwner(CAbsNomsProc* self, CPCDcommand* pCmd, CPropertySheet* InSheet)
	{
		return null;
	}

	internal static unsafe void NotifyNomsOutFile(CAbsNomsProc* self, int language, PostOutFile* outfile, CPCDcommand* owner)
	{
	}

	internal static unsafe void ProcessNomsScan(CAbsNomsProc* self, CPCDBasicScan* scan)
	{
	}

	internal static unsafe void SetNomsVectorData(CAbsNomsProc* self, ActionInfo* pOutData, [MarshalAs(UnmanagedType.U1)] bool value)
	{
	}

	/// <summary>
	/// Returns false and writes none of the five bool flags, so each flag keeps the value the
	/// caller set before the call.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldUpdateNomsTolerance(CAbsNomsProc* self, CScanRunData* CurrHitData, [MarshalAs(UnmanagedType.U1)] bool GetVector, bool* bAlreadyPopUpNewFindNomsTolMsgBox, bool* bAlreadyPopUpDelHitsMsgBox, bool* bDelBadNoms, bool* bNewGlobalFindNomsTol, bool* bNewFindNomsTol)
	{
		return false;
	}

	/// <summary>
	/// Reports no tolerance. IsNomsEnabled below reports true, so a caller that checks both sees an
	/// enabled processor with no tolerance.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNomsTolerance(CAbsNomsProc* self)
	{
		return false;
	}

	internal static unsafe void ApplyNomsScan(CAbsNomsProc* self, CPCDBasicScan* InScan)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNomsEnabled(CAbsNomsProc* self)
	{
		return true;
	}

	internal static unsafe void ApplyNomsAlignment(CAbsNomsProc* self, CPCDcommand* pAlign)
	{
	}

	internal static unsafe void ResetNomsState(CAbsNomsProc* self)
	{
	}

	internal static unsafe void RefreshNoms(CAbsNomsProc* self)
	{
	}

	internal static unsafe void ComputeNomsOutput(CAbsNomsProc* self, ActionInfo* pOutData, CExecStPrevData* pPrevData)
	{
	}

	/// <summary>
	/// Returns null, so walking up from a noms processor stops at once.
	/// </summary>
	internal static unsafe CAbsNomsProc* GetNomsOwner(CAbsNomsProc* self)
	{
		return null;
	}

	/// <summary>
	/// The four overloads return 0 and leave any output untouched.
	/// </summary>
	internal static unsafe int GetNomsParamValue(CAbsNomsProc* self, int ParamType, double* param)
	{
		return 0;
	}

	internal static unsafe int GetNomsParamValue(CAbsNomsProc* self, int ParamType, int* param)
	{
		return 0;
	}

	internal static unsafe int GetNomsParamValue(CAbsNomsProc* self, int ParamType, int param)
	{
		return 0;
	}

	internal static unsafe int GetNomsParamValue(CAbsNomsProc* self, int ParamType, double param)
	{
		return 0;
	}

	internal static unsafe int GetNomsVector(CAbsNomsProc* self, int ParamType, CPoint3* InVec, int Indx)
	{
		return 0;
	}

	internal static unsafe int GetNomsPoint(CAbsNomsProc* self, int ParamType, CPoint3* InPnt, int Indx)
	{
		return 0;
	}

	/// <summary>
	/// Null-guarded clear: a null param is skipped, and otherwise 0.0 is written.
	/// </summary>
	internal static unsafe int ClearNomsDoubleOutput(CAbsNomsProc* self, int ParamType, double* param)
	{
		if (param != null)
		{
			*param = 0.0;
		}
		return 0;
	}

	internal static unsafe int ClearNomsIntOutput(CAbsNomsProc* self, int ParamType, int* param)
	{
		if (param != null)
		{
			*param = 0;
		}
		return 0;
	}

	/// <summary>
	/// No null check; param must point to a writable int.
	/// </summary>
	internal static unsafe int ClearNomsIntOutputStrict(CAbsNomsProc* self, int ParamType, int* param)
	{
		*param = 0;
		return 0;
	}

	internal static unsafe int ClearNomsDoubleOutputStrict(CAbsNomsProc* self, int ParamType, double* param)
	{
		*param = 0.0;
		return 0;
	}

	/// <summary>
	/// Zeroes InVec in place and then reads its length; Indx and ParamType do not change the
	/// outcome.
	/// </summary>
	internal static unsafe int ApplyNomsVector(CAbsNomsProc* self, int ParamType, CPoint3* InVec, int Indx)
	{
		ScalePoint(InVec, 0.0);
		GetPointLength(InVec);
		return 0;
	}

	/// <summary>
	/// Zeroes InPnt in place and returns 0.
	/// </summary>
	internal static unsafe int ApplyNomsPoint(CAbsNomsProc* self, int ParamType, CPoint3* InPnt, int Indx)
	{
		ScalePoint(InPnt, 0.0);
		return 0;
	}

	internal static unsafe void SetNomsErase(CAbsNomsProc* self, short erase)
	{
	}

	internal static unsafe void GetCompOutput(CAbsCompProc* self, ActionInfo* pOutData)
	{
	}

	internal static unsafe void ComputeCompOutput(CAbsCompProc* self, ActionInfo* pOutData, CExecStPrevData* pPrevData)
	{
	}

	internal static unsafe CAbsCompProc* GetCompParent(CAbsCompProc* self)
	{
		return null;
	}

	/// <summary>
	/// Returns a fixed status code whatever self points to.
	/// </summary>
	internal static unsafe int GetCircleCompStatus(CCircleCompProc* self)
	{
		return 400103;
	}

	/// <summary>
	/// A type test on the managed manager. A null manager gives false, because the is-test is false
	/// for null. The bool is marshalled as one byte (U1).
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPcdmisExecutionManager(IExecutionManager manager)
	{
		return manager is PCDMISExecutionManager;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCommandFlagSet(CPCDcommand* self)
	{
		return false;
	}

	internal static unsafe int GetCommandValue(CPCDcommand* self)
	{
		return 0;
	}

	/// <summary>
	/// Returns null whatever ignoreSampleHits holds.
	/// </summary>
	internal static unsafe CPCDcommand* GetCommandWithoutSampleHits(CPCDcommand* self, [MarshalAs(UnmanagedType.U1)] bool ignoreSampleHits)
	{
		ignoreSampleHits = false;
		return null;
	}

	internal static unsafe CPCDcommand* GetCommandParent(CPCDcommand* self)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasCommandHits(CPCDcommand* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCommandActive(CPCDcommand* self)
	{
		return false;
	}

	/// <summary>
	/// The child and sibling lookups both return null, so a walk over a command tree that starts
	/// here visits only the starting command.
	/// </summary>
	internal static unsafe CPCDcommand* GetCommandChild(CPCDcommand* self)
	{
		return null;
	}

	internal static unsafe CPCDcommand* GetCommandSibling(CPCDcommand* self)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCommandEnabled(CPCDcommand* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCommandMeasured(CPCDcommand* self)
	{
		return false;
	}

	/// <summary>
	/// Reports zero commands, which agrees with HasCommandHits and IsCommandComplete returning
	/// false.
	/// </summary>
	internal static unsafe int GetCommandCount(CPCDcommand* self)
	{
		return 0;
	}

	internal static unsafe void ResetCommand(CPCDcommand* self)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCommandValid(CPCDcommand* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCommandComplete(CPCDcommand* self)
	{
		return false;
	}

	internal static unsafe void ResetBasicFeature(CPCDbasic_feature* self)
	{
	}

	internal static unsafe void SetBasicFeatureSampleHits(CPCDbasic_feature* self, int num_sample_hits, int mode)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CheckBasicFeatureStripes(CPCDbasic_feature* self, int nTotalNumStripes, CloudPointsArray* cloudpointsarray, double BoxLength, double BoxWidth)
	{
		return false;
	}

	/// <summary>
	/// Ready, CanBasicFeatureMeasure and IsBasicFeatureAllowed report true, while locked, hidden
	/// and dirty report false, so a caller's gate checks let the feature through.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBasicFeatureReady(CPCDbasic_feature* self)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBasicFeatureLocked(CPCDbasic_feature* self)
	{
		return false;
	}

	internal static unsafe void UpdateBasicFeature(CPCDbasic_feature* self)
	{
	}

	internal static unsafe void RecalculateBasicFeature(CPCDbasic_feature* self)
	{
	}

	internal static unsafe void SetBasicFeatureBox(CPCDbasic_feature* self, double size, int mode, [MarshalAs(UnmanagedType.U1)] bool flag)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanBasicFeatureMeasure(CPCDbasic_feature* self)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBasicFeatureAllowed(CPCDbasic_feature* self)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBasicFeatureHidden(CPCDbasic_feature* self)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBasicFeatureDirty(CPCDbasic_feature* self)
	{
		return false;
	}

	internal static unsafe void SetBasicFeatureFlag(CPCDbasic_feature* self, [MarshalAs(UnmanagedType.U1)] bool flag)
	{
	}

	internal static unsafe void SetBasicFeatureEnabled(CPCDbasic_feature* self, [MarshalAs(UnmanagedType.U1)] bool enabled)
	{
	}

	internal static unsafe void ClearBasicFeatureHits(CPCDbasic_feature* self)
	{
	}

	internal static unsafe void SetBasicFeatureVisible(CPCDbasic_feature* self, [MarshalAs(UnmanagedType.U1)] bool visible)
	{
	}

	internal static unsafe void UpdateBasicFeatureOutput(CPCDbasic_feature* self)
	{
	}

	internal static unsafe void SetBasicFeatureAngles(CPCDbasic_feature* self, CPoint3* startingEndingAngles)
	{
	}

	internal static unsafe void SelectBasicFeature(CPCDbasic_feature* self)
	{
	}

	internal static unsafe void RefreshBasicFeatureView(CPCDbasic_feature* self)
	{
	}

	internal static unsafe void DeleteBasicFeatureHits(CPCDbasic_feature* self, int bDeleteHits, int bRestoreMeas)
	{
	}

	internal static unsafe void SetBasicFeatureStatus(CPCDbasic_feature* self, int status)
	{
	}

	/// <summary>
	/// Reports a count of 0 for any feature.
	/// </summary>
	internal static unsafe int GetBasicFeatureCount(CPCDbasic_feature* self)
	{
		return 0;
	}

	/// <summary>
	/// The nominal, measured and deviation getters all return 0.0. A caller that computes measured
	/// minus nominal gets 0, which matches the 0.0 deviation.
	/// </summary>
	internal static unsafe double GetBasicFeatureNominal(CPCDbasic_feature* self)
	{
		return 0.0;
	}

	internal static unsafe double GetBasicFeatureMeasured(CPCDbasic_feature* self)
	{
		return 0.0;
	}

	internal static unsafe double GetBasicFeatureDeviation(CPCDbasic_feature* self)
	{
		return 0.0;
	}

	/// <summary>
	/// Reports no tolerance, and the upper and lower bounds below are both 0.0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasBasicFeatureTolerance(CPCDbasic_feature* self)
	{
		return false;
	}

	internal static unsafe double GetBasicFeatureUpper(CPCDbasic_feature* self)
	{
		return 0.0;
	}

	internal static unsafe double GetBasicFeatureLower(CPCDbasic_feature* self)
	{
		return 0.0;
	}

	internal static unsafe int GetCircleParamType(CAFParameterCircle* self, int ParamType)
	{
		int result;
		// The switch tests ParamType - 1, so case k matches code k+1. Codes 1, 2, 3, 5, 7, 8, 12
		// and 13 come back unchanged, 9, 10 and 11 collapse to 5, and anything else gives 0. For
		// example, 10 hits case 9 and returns 5, while 6 hits case 5, falls to default and returns
		// 0. For int.MinValue, subtracting 1 wraps to int.MaxValue under unchecked arithmetic and
		// also lands on default.
		switch (ParamType - 1)
		{
		case 0:
		case 1:
		case 2:
		case 4:
		case 6:
		case 7:
		case 11:
		case 12:
			result = ParamType;
			break;
		case 8:
		case 9:
		case 10:
			result = 5;
			break;
		default:
			result = 0;
			break;
		}
		return result;
	}

	/// <summary>
	/// Fixed type identifier for the circle; the pointer is not read.
	/// </summary>
	internal static unsafe uint GetCircleTypeId(CPCDAFCircle* self)
	{
		return 2u;
	}

	/// <summary>
	/// Fixed schema identifier, independent of self.
	/// </summary>
	internal static unsafe uint GetCircleSchemaId(CPCDAFCircle* self)
	{
		return 26007u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCircleVectorValid(CPCDAFCircle* self)
	{
		return true;
	}

	internal static unsafe int GetCircleVectorType(CPCDAFCircle* self)
	{
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCircleSupported(CPCDAFCircle* self)
	{
		return true;
	}

	/// <summary>
	/// Fixed schema code; this is a separate constant from GetCircleSchemaId.
	/// </summary>
	internal static unsafe uint GetCircleSchemaCode(CPCDAFCircle* self)
	{
		return 4333u;
	}

	internal static unsafe int GetCircleContactParamType(CAFParameterCircleContact* self, int ParamType)
	{
		// The cast only retypes the pointer. GetCircleParamType never reads self, so any pointer
		// works here.
		int num = GetCircleParamType((CAFParameterCircle*)self, ParamType);
		int result;
		// A non-zero base mapping wins. Only when the circle filter rejects the code is 14
		// admitted as an extra code. For example, 14 gives base 0 and then 14, 10 gives the base
		// result 5, and 4 gives 0.
		if (num != 0)
		{
			result = num;
		}
		else if (ParamType == 14)
		{
			result = ParamType;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal static unsafe int GetCircleContactId(CPCDAFCircleContact* self)
	{
		return 612;
	}

	/// <summary>
	/// Returns 1 for every Schema value.
	/// </summary>
	internal static unsafe int GetCircleContactSchema(CPCDAFCircleContact* self, int Schema)
	{
		return 1;
	}

	internal static unsafe int GetCircleContactVectorType(CPCDAFCircleContact* self)
	{
		return 1;
	}

	/// <summary>
	/// The circle contact reports a count of 1, while the cylinder, cone and vector-point contacts
	/// report 0.
	/// </summary>
	internal static unsafe int GetCircleContactCount(CPCDAFCircleContact* self)
	{
		return 1;
	}

	internal static unsafe int GetCircleContactFlag(CPCDAFCircleContact* self)
	{
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCircleContactSupported(CPCDAFCircleContact* self)
	{
		return true;
	}

	/// <summary>
	/// Reaches the host value call through GetBasicFeatureValue; all arguments after the cast pass
	/// through unchanged.
	/// </summary>
	internal static unsafe ulong GetCylinderValue(CPCDcylinder_feature* self, ulong hCad, int MeasOrTheo, CPCDcommand* pAlign, int CoorSys)
	{
		return GetBasicFeatureValue((CPCDbasic_feature*)self, hCad, MeasOrTheo, pAlign, CoorSys);
	}

	internal static unsafe int GetCylinderParamType(CAFParameterCylinder* self, int ParamType)
	{
		int result;
		// Same shifted switch as the circle filter, with a different accepted set: 1, 2, 5, 6, 7,
		// 8 and 12 map to themselves, and 9 to 11 collapse to 5. Unlike the circle filter, 3 and
		// 13 give 0 here and 6 is accepted. For example, 3 hits case 2, falls to default and
		// returns 0.
		switch (ParamType - 1)
		{
		case 0:
		case 1:
		case 4:
		case 5:
		case 6:
		case 7:
		case 11:
			result = ParamType;
			break;
		case 8:
		case 9:
		case 10:
			result = 5;
			break;
		default:
			result = 0;
			break;
		}
		return result;
	}

	internal static unsafe uint GetCylinderTypeId(CPCDAFCylinder* self)
	{
		return 4u;
	}

	internal static unsafe uint GetCylinderSchemaId(CPCDAFCylinder* self)
	{
		return 26009u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCylinderVectorValid(CPCDAFCylinder* self)
	{
		return true;
	}

	internal static unsafe int GetCylinderVectorType(CPCDAFCylinder* self)
	{
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCylinderSupported(CPCDAFCylinder* self)
	{
		return true;
	}

	internal static unsafe uint GetCylinderSchemaCode(CPCDAFCylinder* self)
	{
		return 4339u;
	}

	/// <summary>
	/// Returns self and ignores other, so the result is the first argument even when other is null.
	/// </summary>
	internal static unsafe CAFParameterCylinderContactTMT* ResolveCylinderContactTmt(CAFParameterCylinderContactTMT* self, CAFParameterCylinderContactTMT* other)
	{
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCylinderContactTmtEqual(CAFParameterCylinderContactTMT* self, CAFParameterCylinderContactTMT* other)
	{
		return true;
	}

	internal static unsafe int GetCylinderContactParamType(CAFParameterCylinderContact* self, int ParamType)
	{
		int num = GetCylinderParamType((CAFParameterCylinder*)self, ParamType);
		int result;
		// When the cylinder filter returns 0, only code 3 is admitted. For example, 3 maps to 3,
		// while 13 maps to 0 in both filters.
		if (num != 0)
		{
			result = num;
		}
		else if (ParamType == 3)
		{
			result = ParamType;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Returns 1 whatever Schema holds.
	/// </summary>
	internal static unsafe int GetCylinderContactSchema(CPCDAFCylinderContact* self, int Schema)
	{
		return 1;
	}

	internal static unsafe int GetCylinderContactCount(CPCDAFCylinderContact* self)
	{
		return 0;
	}

	internal static unsafe int GetCylinderContactVectorType(CPCDAFCylinderContact* self)
	{
		return 1;
	}

	/// <summary>
	/// Writes 1 through outVectorType without a null check and returns 1 as well, so the return
	/// value and the output agree.
	/// </summary>
	internal static unsafe int GetCylinderContactVectorTypeOut(CPCDAFCylinderContact* self, int* outVectorType)
	{
		*outVectorType = 1;
		return 1;
	}

	internal static unsafe int GetCylinderContactFlag(CPCDAFCylinderContact* self)
	{
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCylinderContactSupported(CPCDAFCylinderContact* self)
	{
		return true;
	}

	internal static unsafe int GetLineParamType(CAFParameterLine* self, int ParamType)
	{
		int result;
		// The ParamType > 0 test rejects 0 and negatives first. After that, 1, 2, 3, 6 and 12 pass
		// unchanged. For example, 4 fails both inner tests and returns 0.
		if (ParamType > 0 && (ParamType <= 3 || ParamType == 6 || ParamType == 12))
		{
			result = ParamType;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal static unsafe uint GetLineTypeId(CPCDAFLine* self)
	{
		return 308u;
	}

	internal static unsafe uint GetLineSchemaId(CPCDAFLine* self)
	{
		return 26016u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLineVectorValid(CPCDAFLine* self)
	{
		return true;
	}

	internal static unsafe uint GetLineSchemaCode(CPCDAFLine* self)
	{
		return 4331u;
	}

	/// <summary>
	/// The line reports vector type 2, while the other shapes here report 1.
	/// </summary>
	internal static unsafe int GetLineVectorType(CPCDAFLine* self)
	{
		return 2;
	}

	internal static unsafe int GetLineCount(CPCDAFLine* self)
	{
		return 1;
	}

	internal static unsafe int GetLineContactSchemaFlag(CPCDAFLineContact* self, int Schema)
	{
		// A threshold on Schema: 799 gives 0 and 800 gives 1.
		return ((Schema >= 800) ? 1 : 0);
	}

	internal static unsafe int GetLineContactCount(CPCDAFLineContact* self)
	{
		return 1;
	}

	internal static unsafe int GetLineContactFlag(CPCDAFLineContact* self)
	{
		return 1;
	}

	internal static unsafe void GenerateLineContactHits(CPCDAFLineContact* self, [MarshalAs(UnmanagedType.U1)] bool bExternalCallToGenerateHits)
	{
		// Fixes the host mode at 2 and passes the external-call flag through as given.
		GenerateContactHits(self, 2, bExternalCallToGenerateHits);
	}

	/// <summary>
	/// Same path as GetCylinderValue: a pointer cast followed by the basic-feature forwarder.
	/// </summary>
	internal static unsafe ulong GetConeValue(CPCDcone_feature* self, ulong hCad, int MeasOrTheo, CPCDcommand* pAlign, int CoorSys)
	{
		return GetBasicFeatureValue((CPCDbasic_feature*)self, hCad, MeasOrTheo, pAlign, CoorSys);
	}

	internal static unsafe int GetConeParamType(CAFParameterCone* self, int ParamType)
	{
		int result;
		// The accepted set is identical to the cylinder filter: 1, 2, 5, 6, 7, 8 and 12 map to
		// themselves, 9 to 11 map to 5, and everything else gives 0.
		switch (ParamType - 1)
		{
		case 0:
		case 1:
		case 4:
		case 5:
		case 6:
		case 7:
		case 11:
			result = ParamType;
			break;
		case 8:
		case 9:
		case 10:
			result = 5;
			break;
		default:
			result = 0;
			break;
		}
		return result;
	}

	internal static unsafe uint GetConeTypeId(CPCDAFCone* self)
	{
		return 276u;
	}

	internal static unsafe uint GetConeSchemaId(CPCDAFCone* self)
	{
		return 26008u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsConeVectorValid(CPCDAFCone* self)
	{
		return true;
	}

	internal static unsafe int GetConeVectorType(CPCDAFCone* self)
	{
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsConeSupported(CPCDAFCone* self)
	{
		return true;
	}

	internal static unsafe uint GetConeSchemaCode(CPCDAFCone* self)
	{
		return 11013u;
	}

	internal static unsafe int GetConeContactParamType(CAFParameterConeContact* self, int ParamType)
	{
		int num = GetConeParamType((CAFParameterCone*)self, ParamType);
		int result;
		// Mirrors the cylinder contact: a non-zero cone mapping wins, and otherwise only 3 is
		// admitted.
		if (num != 0)
		{
			result = num;
		}
		else if (ParamType == 3)
		{
			result = ParamType;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal static unsafe int GetConeContactId(CPCDAFConeContact* self)
	{
		return 615;
	}

	internal static unsafe int GetConeContactSchemaFlag(CPCDAFConeContact* self, int Schema)
	{
		// Threshold check: a Schema of 611 gives 0 and 612 gives 1.
		return ((Schema >= 612) ? 1 : 0);
	}

	internal static unsafe int GetConeContactCount(CPCDAFConeContact* self)
	{
		return 0;
	}

	internal static unsafe int GetConeContactVectorType(CPCDAFConeContact* self)
	{
		return 1;
	}

	/// <summary>
	/// Writes 1 through the unchecked pointer and also returns 1.
	/// </summary>
	internal static unsafe int GetConeContactVectorTypeOut(CPCDAFConeContact* self, int* outVectorType)
	{
		*outVectorType = 1;
		return 1;
	}

	internal static unsafe int GetConeContactFlag(CPCDAFConeContact* self)
	{
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsConeContactSupported(CPCDAFConeContact* self)
	{
		return true;
	}

	internal static unsafe int GetPointFeatureCount(CPCDpoint_feature* self)
	{
		return 1;
	}

	internal static unsafe int GetVectorPointParamType(CAFParameterVectorPoint* self, int ParamType)
	{
		int result;
		// Accepts 1, 2, 12 and 13. For example, 11 fails both ParamType <= 2 and ParamType > 11
		// and returns 0, 13 passes, and 14 fails the upper bound.
		if (ParamType > 0 && (ParamType <= 2 || (ParamType > 11 && ParamType <= 13)))
		{
			result = ParamType;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The same constant as GetHighPointTypeId.
	/// </summary>
	internal static unsafe uint GetVectorPointTypeId(CPCDAFVectorPoint* self)
	{
		return 13u;
	}

	internal static unsafe int GetVectorPointVectorType(CPCDAFVectorPoint* self)
	{
		return 1;
	}

	internal static unsafe int GetVectorPointCount(CPCDAFVectorPoint* self)
	{
		return 1;
	}

	internal static unsafe uint GetVectorPointSchemaCode(CPCDAFVectorPoint* self)
	{
		return 11000u;
	}

	internal static unsafe int GetVectorPointContactSchema(CPCDAFVectorPointContact* self, int Schema)
	{
		return 1;
	}

	internal static unsafe int GetVectorPointContactCount(CPCDAFVectorPointContact* self)
	{
		return 0;
	}

	/// <summary>
	/// Writes 1 through outVectorType but returns 0, unlike the cylinder and cone variants, which
	/// return 1. outVectorType must be non-null.
	/// </summary>
	internal static unsafe int GetVectorPointContactVectorType(CPCDAFVectorPointContact* self, int* outVectorType)
	{
		*outVectorType = 1;
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsVectorPointContactSupported(CPCDAFVectorPointContact* self)
	{
		return true;
	}

	internal static unsafe int GetVectorPointContactFlag(CPCDAFVectorPointContact* self)
	{
		return 1;
	}

	internal static unsafe int GetHighPointParamType(CAFParameterHighPoint* self, int ParamType)
	{
		int result;
		// Accepts 1, 2, 6, 9 and 12 unchanged. Unlike the circle filter, 9 is not collapsed to 5,
		// and 10 or 11 give 0.
		if (ParamType > 0 && (ParamType <= 2 || ParamType == 6 || ParamType == 9 || ParamType == 12))
		{
			result = ParamType;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal static unsafe uint GetHighPointTypeId(CPCDAFHighPoint* self)
	{
		return 13u;
	}

	internal static unsafe int GetHighPointCount(CPCDAFHighPoint* self)
	{
		return 1;
	}
}
