/*
 * Supplies per-kind callbacks for measurement features and commands, and each one receives a raw
 * pointer to a native instance. Many return fixed values, such as type numbers, sizes, validity or
 * state flags and schema answers, without reading the instance. The others reinterpret the pointer
 * as a broader command, feature, line or circle type and forward to shared helpers for hit counts,
 * toggle tables, format info, statistics, steps and GUIDs. The GUID methods first ask
 * GetIToolkitCommand for a toolkit command and fall back to native lookups when it returns null.
 * No state is kept here, so these methods can be called in any order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CytaVik.PCDMIS;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;

internal partial class Module1
{
    /// <summary>
    /// Returns a fixed type number for every high point and never dereferences the instance
    /// pointer, so the answer does not depend on which object is passed.
    /// </summary>
    internal static unsafe uint HighPointTypeNumber(CPCDAFHighPoint* instance)
    {
        return 0x2afd;
    }

    /// <summary>
    /// Always reports the high point as active, with 1 standing for true in this integer form.
    /// </summary>
    internal static unsafe int HighPointIsActive(CPCDAFHighPoint* instance)
    {
        return 1;
    }

    /// <summary>
    /// Claims support for every Schema value, because the argument is not compared with anything.
    /// </summary>
    internal static unsafe int HighPointContactSupportsSchema(CPCDAFHighPointContact* instance, int Schema)
    {
        return 1;
    }

    /// <summary>
    /// Reports level 0 for every high point contact, whatever the instance holds.
    /// </summary>
    internal static unsafe int HighPointContactLevel(CPCDAFHighPointContact* instance)
    {
        return 0;
    }

    /// <summary>
    /// Reduces a parameter type to the subset the sphere accepts. The values 1, 2, 5, 7, 8 and 12
    /// come back unchanged, 9, 10 and 11 fold into 5, and every other value gives 0. That includes
    /// 0, 3, 4, 6, values above 12 and negatives. The result depends only on ParamType, and
    /// SphereParameterContactKind reads a 0 from here as no match.
    /// </summary>
    internal static unsafe int SphereParameterNormalize(CAFParameterSphere* instance, int ParamType)
    {
        switch (ParamType)
        {
            case 1:
            case 2:
            case 5:
            case 7:
            case 8:
            case 12:
                {
                    return ParamType;
                }

            // These three types collapse onto one code, so ParamType 10 returns 5. A caller cannot
            // tell afterwards whether 9, 10 or 11 went in.
            case 9:
            case 10:
            case 11:
                {
                    return 5;
                }
        }
        // Reached for every value not listed in the switch. For example, 3 gives 0 here even
        // though the contact variant later accepts it.
        return 0;
    }

    /// <summary>
    /// Fixed sphere type number, the same for every instance.
    /// </summary>
    internal static unsafe uint SphereTypeNumber(CPCDAFSphere* instance)
    {
        return 10u;
    }

    /// <summary>
    /// Fixed data size reported for every sphere, never computed from the instance.
    /// </summary>
    internal static unsafe uint SphereDataSize(CPCDAFSphere* instance)
    {
        return 0x659a;
    }

    /// <summary>
    /// The U1 marshalling makes the bool cross to native code as a single byte, not a four-byte
    /// value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SphereHasFlagA(CPCDAFSphere* instance)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SphereHasFlagB(CPCDAFSphere* instance)
    {
        return true;
    }

    /// <summary>
    /// Fixed colour code, the same for every sphere.
    /// </summary>
    internal static unsafe uint SphereColorCode(CPCDAFSphere* instance)
    {
        return 0x10f4;
    }

    /// <summary>
    /// Always status 0, alongside the enabled value of 1 below.
    /// </summary>
    internal static unsafe int SphereStatus(CPCDAFSphere* instance)
    {
        return 0;
    }

    internal static unsafe int SphereIsEnabled(CPCDAFSphere* instance)
    {
        return 1;
    }

    /// <summary>
    /// Widens the sphere parameter rule by one value. It applies SphereParameterNormalize first,
    /// and only when that yields 0 does it accept 3 as itself. Traced: 9 gives 5 from the first
    /// step, 3 gives 0 there and then returns 3, and 4 gives 0 from both checks.
    /// </summary>
    internal static unsafe int SphereParameterContactKind(CAFParameterSphereContact* instance, int ParamType)
    {
        int num;
        // The contact pointer is reinterpreted as the sphere parameter type.
        // SphereParameterNormalize never reads it, so the cast only satisfies the signature.
        num = SphereParameterNormalize((CAFParameterSphere*)instance, ParamType);
        if (num != 0)
        {
            return num;
        }

        // Type 3 is accepted for contacts only; the plain sphere normalizer rejects it.
        if (ParamType == 3)
        {
            return ParamType;
        }

        return 0;
    }

    /// <summary>
    /// Like the high point contact, it accepts any Schema without checking it.
    /// </summary>
    internal static unsafe int SphereContactSupportsSchema(CPCDAFSphereContact* instance, int Schema)
    {
        return 1;
    }

    /// <summary>
    /// Reports a count of 0 for every sphere contact, which differs from the plane contact's 1.
    /// </summary>
    internal static unsafe int SphereContactCount(CPCDAFSphereContact* instance)
    {
        return 0;
    }

    internal static unsafe int SphereContactIsValid(CPCDAFSphereContact* instance)
    {
        return 1;
    }

    /// <summary>
    /// Accepts 1, 2, 3 and 12 unchanged and returns 0 for everything else.
    /// </summary>
    internal static unsafe int PlaneParameterNormalize(CAFParameterPlane* instance, int ParamType)
    {
        int num;
        // The ParamType > 0 test must come first, because 0 and negatives also satisfy ParamType
        // <= 3. Traced: -1 gives 0, 0 gives 0, 3 gives 3, 4 gives 0 and 12 gives 12.
        if (ParamType > 0 && (ParamType <= 3 || ParamType == 12))
        {
            num = ParamType;
        }
        else
        {
            num = 0;
        }

        return num;
    }

    /// <summary>
    /// Fixed plane type number, independent of the instance.
    /// </summary>
    internal static unsafe uint PlaneTypeNumber(CPCDAFPlane* instance)
    {
        return 0x133u;
    }

    /// <summary>
    /// Fixed data size for every plane.
    /// </summary>
    internal static unsafe uint PlaneDataSize(CPCDAFPlane* instance)
    {
        return 0x65a1;
    }

    /// <summary>
    /// Fixed colour code for planes, distinct from the sphere's.
    /// </summary>
    internal static unsafe uint PlaneColorCode(CPCDAFPlane* instance)
    {
        return 0x10ecu;
    }

    internal static unsafe int PlaneIsEnabled(CPCDAFPlane* instance)
    {
        return 1;
    }

    /// <summary>
    /// Returns exactly what PlaneParameterNormalize returns for every ParamType, so 12 gives 12 and
    /// 5 gives 0. It has no extra accepted value like the sphere contact's 3.
    /// </summary>
    internal static unsafe int PlaneParameterContactKind(CAFParameterPlaneContact* instance, int ParamType)
    {
        int num;
        num = PlaneParameterNormalize((CAFParameterPlane*)instance, ParamType);
        if (num != 0)
        {
            return num;
        }
        return 0;
    }

    internal static unsafe int PlaneContactIsValid(CPCDAFPlaneContact* instance)
    {
        return 1;
    }

    /// <summary>
    /// This overload returns 1 and writes nothing; the overload below also reports a value through
    /// a pointer.
    /// </summary>
    internal static unsafe int PlaneContactCount(CPCDAFPlaneContact* instance)
    {
        return 1;
    }

    /// <summary>
    /// outVectorType must point to writable memory, because 1 is stored through it before the
    /// method returns 1.
    /// </summary>
    internal static unsafe int PlaneContactCount(CPCDAFPlaneContact* instance, int* outVectorType)
    {
        *outVectorType = 1;
        return 1;
    }

    /// <summary>
    /// Fixed flag value of 1 for every plane contact.
    /// </summary>
    internal static unsafe int PlaneContactFlag(CPCDAFPlaneContact* instance)
    {
        return 1;
    }

    /// <summary>
    /// Hands hit generation to the shared GenerateHits with a fixed second argument of 2. The
    /// external-call flag passes through unchanged.
    /// </summary>
    internal static unsafe void PlaneContactGenerateHits(CPCDAFPlaneContact* instance, [MarshalAs(UnmanagedType.U1)] bool bExternalCallToGenerateHits)
    {
        GenerateHits(instance, 2, bExternalCallToGenerateHits);
    }

    /// <summary>
    /// Always reports the set as ready with 1.
    /// </summary>
    internal static unsafe int ConsSetIsReady(CPCDcons_set* instance)
    {
        return 1;
    }

    /// <summary>
    /// Fixed maximum for CommandTypeA, not derived from the instance.
    /// </summary>
    internal static unsafe int CommandTypeAMaxValue(CommandTypeA* instance)
    {
        return 0x7d00;
    }

    /// <summary>
    /// Forwards to mark_me_and_my_align on the base command view and passes same_or_new_align
    /// through without validation. The pointer cast is an unchecked reinterpretation, so the
    /// instance must really have the CPCDcommand layout.
    /// </summary>
    internal static unsafe void CommandTypeAApplyAlign(CommandTypeA* instance, int same_or_new_align)
    {
        mark_me_and_my_align((CPCDcommand*)instance, same_or_new_align);
    }

    /// <summary>
    /// Reports 0 for every step and mode combination, so callers get no per-step status from this
    /// kind.
    /// </summary>
    internal static unsafe int CommandTypeAStepStatus(CommandTypeA* instance, int step_number, int mode)
    {
        return 0;
    }

    /// <summary>
    /// Returns a null list pointer, so callers of this kind have to handle null rather than walk a
    /// list.
    /// </summary>
    internal static unsafe DTypeInfoObjectList* CommandTypeBObjectList(OpaqueBlockMedium* instance)
    {
        return null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeCIsValid(CommandTypeC* instance)
    {
        return true;
    }

    /// <summary>
    /// Schema support is a threshold test: 3700 gives 1, 3699 gives 0, and anything higher also
    /// gives 1.
    /// </summary>
    internal static unsafe int CommandTypeASupportsSchema(CommandTypeA* instance, int Schema)
    {
        return (Schema >= 3700) ? 1 : 0;
    }

    /// <summary>
    /// Uses the same 3700 threshold as the CommandTypeA version.
    /// </summary>
    internal static unsafe int CommandTypeBSupportsSchema(OpaqueBlockMedium* instance, int Schema)
    {
        return (Schema >= 3700) ? 1 : 0;
    }

    /// <summary>
    /// The flag setters for kinds B, D and A have empty bodies. The flags are dropped and later
    /// reads see no change.
    /// </summary>
    internal static unsafe void CommandTypeBSetFlags(OpaqueBlockMedium* instance, uint flags)
    {
    }

    internal static unsafe void CommandTypeDSetFlags(OpaqueBlockLarge* instance, uint flags)
    {
    }

    internal static unsafe void CommandTypeASetFlags(CommandTypeA* instance, uint flags)
    {
    }

    /// <summary>
    /// Answers from GetMeasuredMode after viewing the instance as a CPCDrecall_align.
    /// </summary>
    internal static unsafe int CommandTypeBMeasureKind(OpaqueBlockMedium* instance, int theo_or_meas)
    {
        return GetMeasuredMode((CPCDrecall_align*)instance);
    }

    /// <summary>
    /// The zero-returning methods for kinds A, D and B give 0 regardless of the instance.
    /// </summary>
    internal static unsafe int CommandTypeAZero(CommandTypeA* instance)
    {
        return 0;
    }

    internal static unsafe int CommandTypeDZero(OpaqueBlockLarge* instance)
    {
        return 0;
    }

    internal static unsafe int CommandTypeBZero(OpaqueBlockMedium* instance)
    {
        return 0;
    }

    /// <summary>
    /// CommandTypeA reports itself valid and returns 1 from all four state methods without reading
    /// the instance. Each later kind repeats this fixed pattern.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeAIsValid(CommandTypeA* instance)
    {
        return true;
    }

    internal static unsafe int CommandTypeAStateA(CommandTypeA* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeAStateB(CommandTypeA* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeAStateC(CommandTypeA* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeAStateD(CommandTypeA* instance)
    {
        return 1;
    }

    /// <summary>
    /// Kind B follows the same fixed pattern: valid, and every state equals 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeBIsValid(OpaqueBlockMedium* instance)
    {
        return true;
    }

    internal static unsafe int CommandTypeBStateA(OpaqueBlockMedium* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeBStateB(OpaqueBlockMedium* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeBStateC(OpaqueBlockMedium* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeBStateD(OpaqueBlockMedium* instance)
    {
        return 1;
    }

    /// <summary>
    /// Kind C has a flag check in place of a validity check here; its validity answer is
    /// CommandTypeCIsValid higher up, and both return true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeCIsFlagged(CommandTypeC* instance)
    {
        return true;
    }

    internal static unsafe int CommandTypeCStateA(CommandTypeC* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeCStateB(CommandTypeC* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeCStateC(CommandTypeC* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeCStateD(CommandTypeC* instance)
    {
        return 1;
    }

    /// <summary>
    /// Kind K reports valid and returns 1 from states A to D, like the kinds above.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeKIsValid(CommandTypeK* instance)
    {
        return true;
    }

    internal static unsafe int CommandTypeKStateA(CommandTypeK* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeKStateB(CommandTypeK* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeKStateC(CommandTypeK* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeKStateD(CommandTypeK* instance)
    {
        return 1;
    }

    /// <summary>
    /// Kind D answers the same fixed way; none of its state methods touch the large block.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeDIsValid(OpaqueBlockLarge* instance)
    {
        return true;
    }

    internal static unsafe int CommandTypeDStateA(OpaqueBlockLarge* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeDStateB(OpaqueBlockLarge* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeDStateC(OpaqueBlockLarge* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeDStateD(OpaqueBlockLarge* instance)
    {
        return 1;
    }

    /// <summary>
    /// Kinds E through J below keep the identical constant answers, so changing one kind's state
    /// does not affect the others.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeEIsValid(CommandTypeE* instance)
    {
        return true;
    }

    internal static unsafe int CommandTypeEStateA(CommandTypeE* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeEStateB(CommandTypeE* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeEStateC(CommandTypeE* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeEStateD(CommandTypeE* instance)
    {
        return 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeFIsValid(CommandTypeF* instance)
    {
        return true;
    }

    internal static unsafe int CommandTypeFStateA(CommandTypeF* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeFStateB(CommandTypeF* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeFStateC(CommandTypeF* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeFStateD(CommandTypeF* instance)
    {
        return 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeGIsValid(CommandTypeG* instance)
    {
        return true;
    }

    internal static unsafe int CommandTypeGStateA(CommandTypeG* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeGStateB(CommandTypeG* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeGStateC(CommandTypeG* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeGStateD(CommandTypeG* instance)
    {
        return 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeHIsValid(CommandTypeH* instance)
    {
        return true;
    }

    internal static unsafe int CommandTypeHStateA(CommandTypeH* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeHStateB(CommandTypeH* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeHStateC(CommandTypeH* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeHStateD(CommandTypeH* instance)
    {
        return 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeIIsValid(CommandTypeI* instance)
    {
        return true;
    }

    internal static unsafe int CommandTypeIStateA(CommandTypeI* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeIStateB(CommandTypeI* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeIStateC(CommandTypeI* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeIStateD(CommandTypeI* instance)
    {
        return 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeJIsValid(CommandTypeJ* instance)
    {
        return true;
    }

    internal static unsafe int CommandTypeJStateA(CommandTypeJ* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeJStateB(CommandTypeJ* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeJStateC(CommandTypeJ* instance)
    {
        return 1;
    }

    internal static unsafe int CommandTypeJStateD(CommandTypeJ* instance)
    {
        return 1;
    }

    /// <summary>
    /// The body is empty, so outArray keeps whatever it held before the call.
    /// </summary>
    internal static unsafe void CommandTypeAFillArray(CommandTypeA* instance, OutputArray* outArray)
    {
    }

    /// <summary>
    /// Returns 0 for any ExcludeEnd and ExcludeScans, and nothing is excluded here.
    /// </summary>
    internal static unsafe int CommandTypeAExcludeRange(CommandTypeA* instance, int ExcludeEnd, int ExcludeScans)
    {
        return 0;
    }

    /// <summary>
    /// Always reports completion with 1.
    /// </summary>
    internal static unsafe int CommandTypeAIsComplete(CommandTypeA* instance)
    {
        return 1;
    }

    /// <summary>
    /// Counts hits through the shared CountMaskedHits on the base command view and passes the mask
    /// pointer as given.
    /// </summary>
    internal static unsafe int CommandTypeAMaskedCount(CommandTypeA* instance, CBitVector* mask)
    {
        return CountMaskedHits((CPCDcommand*)instance, mask);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeAHasChildren(CommandTypeA* instance)
    {
        // Defers the child check to HasChildren on the base command view.
        return HasChildren((CPCDcommand*)instance);
    }

    /// <summary>
    /// Fills the caller's guid buffer and returns that same pointer on both paths. When
    /// GetIToolkitCommand yields a toolkit command, its InstanceGUID is copied in through SetGuid.
    /// Otherwise GetInstanceGuid reads the GUID from the native command.
    /// </summary>
    internal static unsafe PCDMISGuid* CommandTypeAGetInstanceGuid(CommandTypeA* instance, PCDMISGuid* guid)
    {
        PCDMISGuid* obj;
        var argresult = GetIToolkitCommand((CPCDcommand*)instance);
        if ((!ReferenceEquals(argresult, null)))
        {
            // The explicit cast needs the toolkit command to also implement IObjectDescription; if
            // it does not, InvalidCastException is thrown and nothing here catches it.
            Guid instanceGuid = ((IObjectDescription)argresult).InstanceGUID;
            SetGuid(guid, instanceGuid);
            obj = guid;
        }
        else
        {
            GetInstanceGuid((CPCDcommand*)instance, guid);
            obj = guid;
        }
        return obj;
    }

    /// <summary>
    /// The creation GUID comes from the toolkit command when there is one. Without it, GetCreationGuid fills
    /// the buffer and the instance is not used at all, unlike the instance-GUID path.
    /// </summary>
    internal static unsafe PCDMISGuid* CommandTypeAGetCreationGuid(CommandTypeA* instance, PCDMISGuid* guid)
    {
        PCDMISGuid* obj;
        var argresult = GetIToolkitCommand((CPCDcommand*)instance);
        if ((!ReferenceEquals(argresult, null)))
        {
            // Reads CreationGUID rather than InstanceGUID, and the value is still written into the
            // caller's buffer.
            Guid creationGuid = ((IObjectDescription)argresult).CreationGUID;
            SetGuid(guid, creationGuid);
            obj = guid;
        }
        else
        {
            GetCreationGuid(guid);
            obj = guid;
        }
        return obj;
    }

    /// <summary>
    /// The hit count comes straight from GetHitCount on the base command view.
    /// </summary>
    internal static unsafe uint CommandTypeACount(CommandTypeA* instance)
    {
        return GetHitCount((CPCDcommand*)instance);
    }

    /// <summary>
    /// Forwards the type, index and both toggle out pointers unchanged to GetToggleData.
    /// </summary>
    internal static unsafe D_TYPES.D_TYPE2* CommandTypeAGetToggleTable(CommandTypeA* instance, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleData((CPCDcommand*)instance, dtype, typeindex, ToggleString, ToggleValue);
    }

    /// <summary>
    /// Passes the toolkit command directly to IsStepExecute, including a null one when no toolkit
    /// command exists, so IsStepExecute decides the null case.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeAIsToolkitMatch(CommandTypeA* instance)
    {
        var argresult = GetIToolkitCommand((CPCDcommand*)instance);
        return IsStepExecute(argresult);
    }

    /// <summary>
    /// True only when a toolkit command exists and its TypeDescription equals "Blade Scan" or
    /// "MoveFeature" exactly. String == is ordinal and case-sensitive, so "blade scan" gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeAIsBladeOrMove(CommandTypeA* instance)
    {
        bool result = false;
        try
        {
            IToolkitCommand argresult = GetIToolkitCommand((CPCDcommand*)instance);
            if ((!ReferenceEquals(argresult, null)))
            {
                string argrealItem = argresult.TypeDescription;
                if ((argrealItem == "Blade Scan" || argrealItem == "MoveFeature"))
                {
                    result = true;
                }
            }
        }
        catch (Exception)
        {
            // Any exception from the lookup or the property read is swallowed and reported as
            // false, so callers cannot tell an error from a non-matching type.
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Returns GetTheoMeasMode for the requested theo_or_meas on the base command view.
    /// </summary>
    internal static unsafe int CommandTypeAPassCount(CommandTypeA* instance, int theo_or_meas)
    {
        return GetTheoMeasMode((CPCDcommand*)instance, theo_or_meas);
    }

    /// <summary>
    /// A plain type test: true when the command implements ILeaderLineID. A null command gives
    /// false because the is operator rejects null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLeaderLineCommand(IToolkitCommand command)
    {
        return command is ILeaderLineID;
    }

    /// <summary>
    /// Empty like the CommandTypeA version, so outArray is left as it was.
    /// </summary>
    internal static unsafe void CommandTypeBFillArray(OpaqueBlockMedium* instance, OutputArray* outArray)
    {
    }

    /// <summary>
    /// Reports 0 for any exclusion range, matching kind A.
    /// </summary>
    internal static unsafe int CommandTypeBExcludeRange(OpaqueBlockMedium* instance, int ExcludeEnd, int ExcludeScans)
    {
        return 0;
    }

    internal static unsafe int CommandTypeBIsComplete(OpaqueBlockMedium* instance)
    {
        return 1;
    }

    /// <summary>
    /// Uses the same CountMaskedHits helper and base command view as kind A.
    /// </summary>
    internal static unsafe int CommandTypeBMaskedCount(OpaqueBlockMedium* instance, CBitVector* mask)
    {
        return CountMaskedHits((CPCDcommand*)instance, mask);
    }

    [return: MarshalAs(UnmanagedType.U1)]

    internal static unsafe bool CommandTypeBHasChildren(OpaqueBlockMedium* instance)
    {
        return HasChildren((CPCDcommand*)instance);
    }

    /// <summary>
    /// Uses the same toolkit-first rule as CommandTypeAGetInstanceGuid and returns the caller's
    /// buffer on both paths.
    /// </summary>
    internal static unsafe PCDMISGuid* CommandTypeBGetInstanceGuid(OpaqueBlockMedium* instance, PCDMISGuid* guid)
    {
        PCDMISGuid* obj;
        var argresult = GetIToolkitCommand((CPCDcommand*)instance);
        if ((!ReferenceEquals(argresult, null)))
        {
            Guid instanceGuid = ((IObjectDescription)argresult).InstanceGUID;
            SetGuid(guid, instanceGuid);
            obj = guid;
        }
        else
        {
            GetInstanceGuid((CPCDcommand*)instance, guid);
            obj = guid;
        }
        return obj;
    }

    /// <summary>
    /// This uses the same creation-GUID rule as the first command kind; without a toolkit command
    /// the result comes from GetCreationGuid.
    /// </summary>
    internal static unsafe PCDMISGuid* CommandTypeBGetCreationGuid(OpaqueBlockMedium* instance, PCDMISGuid* guid)
    {
        PCDMISGuid* obj;
        var argresult = GetIToolkitCommand((CPCDcommand*)instance);
        if ((!ReferenceEquals(argresult, null)))
        {
            Guid creationGuid = ((IObjectDescription)argresult).CreationGUID;
            SetGuid(guid, creationGuid);
            obj = guid;
        }
        else
        {
            GetCreationGuid(guid);
            obj = guid;
        }
        return obj;
    }

    /// <summary>
    /// Kind B routes language changes through the CPCDrecall_align view instead of the base command
    /// view.
    /// </summary>
    internal static unsafe void CommandTypeBSetLanguage(OpaqueBlockMedium* instance, int language)
    {
        SetLanguage((CPCDrecall_align*)instance, language);
    }

    /// <summary>
    /// Passes every pointer unchanged to ComputeMinMaxAverage on the base command view; this method
    /// itself reads and writes none of them.
    /// </summary>
    internal static unsafe void CommandTypeBMeasureStats(OpaqueBlockMedium* instance, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        ComputeMinMaxAverage((CPCDcommand*)instance, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    /// <summary>
    /// Format info comes from GetFormatInfo on the CPCDrecall_align view with dtype and typeindex
    /// as given.
    /// </summary>
    internal static unsafe int CommandTypeBFormatInfo(OpaqueBlockMedium* instance, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return GetFormatInfo((CPCDrecall_align*)instance, FormatInfo, dtype, typeindex);
    }

    internal static unsafe uint CommandTypeBCount(OpaqueBlockMedium* instance)
    {
        return GetHitCount((CPCDcommand*)instance);
    }

    /// <summary>
    /// Takes the same arguments as the alternate method below but is answered by GetToggleData
    /// rather than GetToggleState.
    /// </summary>
    internal static unsafe D_TYPES.D_TYPE2* CommandTypeBGetToggleTable(OpaqueBlockMedium* instance, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleData((CPCDrecall_align*)instance, dtype, typeindex, ToggleString, ToggleValue);
    }

    /// <summary>
    /// Identical arguments to CommandTypeBGetToggleTable; only the helper differs, GetToggleState
    /// here.
    /// </summary>
    internal static unsafe D_TYPES.D_TYPE2* CommandTypeBGetToggleTableAlt(OpaqueBlockMedium* instance, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleState((CPCDrecall_align*)instance, dtype, typeindex, ToggleString, ToggleValue);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeBIsToolkitMatch(OpaqueBlockMedium* instance)
    {
        // Same rule as kind A: the toolkit command, possibly null, goes straight to IsStepExecute.
        var argresult = GetIToolkitCommand((CPCDcommand*)instance);
        return IsStepExecute(argresult);
    }

    /// <summary>
    /// Returns whatever RunStep gives for step_number and mode on the CPCDrecall_align view, so
    /// this kind runs the step rather than returning a fixed 0 like kind A.
    /// </summary>
    internal static unsafe int CommandTypeBPassCount(OpaqueBlockMedium* instance, int step_number, int mode)
    {
        return RunStep((CPCDrecall_align*)instance, step_number, mode);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeBIsBladeOrMove(OpaqueBlockMedium* instance)
    {
        // Starts from false so that a missing toolkit command and a caught exception both end as
        // false.
        bool result = false;
        try
        {
            IToolkitCommand argresult = GetIToolkitCommand((CPCDcommand*)instance);
            if ((!ReferenceEquals(argresult, null)))
            {
                string argrealItem = argresult.TypeDescription;
                if ((argrealItem == "Blade Scan" || argrealItem == "MoveFeature"))
                {
                    result = true;
                }
            }
        }
        catch (Exception)
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// True only when the toolkit command is a Command or derives from it. Null yields false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCommandInstance(IToolkitCommand command)
    {
        return command is Command;
    }

    /// <summary>
    /// Empty body, so outArray is not touched for kind C either.
    /// </summary>
    internal static unsafe void CommandTypeCFillArray(CommandTypeC* instance, OutputArray* outArray)
    {
    }

    internal static unsafe int CommandTypeCExcludeRange(CommandTypeC* instance, int ExcludeEnd, int ExcludeScans)
    {
        return 0;
    }

    internal static unsafe int CommandTypeCIsComplete(CommandTypeC* instance)
    {
        return 1;
    }

    /// <summary>
    /// Shares CountMaskedHits on the base command view with the other kinds.
    /// </summary>
    internal static unsafe int CommandTypeCMaskedCount(CommandTypeC* instance, CBitVector* mask)
    {
        return CountMaskedHits((CPCDcommand*)instance, mask);
    }

    /// <summary>
    /// The value comes from GetHitCount on the CPCDbasic_feature view, not on the base command view
    /// used by kinds A and B.
    /// </summary>
    internal static unsafe int CommandTypeCFeatureCode(CommandTypeC* instance)
    {
        return GetHitCount((CPCDbasic_feature*)instance);
    }

    /// <summary>
    /// Same toolkit-first instance GUID rule as the other kinds, writing into and returning the
    /// caller's buffer.
    /// </summary>
    internal static unsafe PCDMISGuid* CommandTypeCGetInstanceGuid(CommandTypeC* instance, PCDMISGuid* guid)
    {
        PCDMISGuid* obj;
        var argresult = GetIToolkitCommand((CPCDcommand*)instance);
        if ((!ReferenceEquals(argresult, null)))
        {
            Guid instanceGuid = ((IObjectDescription)argresult).InstanceGUID;
            SetGuid(guid, instanceGuid);
            obj = guid;
        }
        else
        {
            GetInstanceGuid((CPCDcommand*)instance, guid);
            obj = guid;
        }
        return obj;
    }

    /// <summary>
    /// Without a toolkit command, the creation GUID comes from GetCreationGuid and this instance is ignored.
    /// </summary>
    internal static unsafe PCDMISGuid* CommandTypeCGetCreationGuid(CommandTypeC* instance, PCDMISGuid* guid)
    {
        PCDMISGuid* obj;
        var argresult = GetIToolkitCommand((CPCDcommand*)instance);
        if ((!ReferenceEquals(argresult, null)))
        {
            Guid creationGuid = ((IObjectDescription)argresult).CreationGUID;
            SetGuid(guid, creationGuid);
            obj = guid;
        }
        else
        {
            GetCreationGuid(guid);
            obj = guid;
        }
        return obj;
    }

    /// <summary>
    /// Kind C uses two native views. Language, object list, toggles, schema, steps and theo/meas
    /// mode go through CPCDAFLineContact, while statistics, format info and the schema id go
    /// through CPCDAFLine.
    /// </summary>
    internal static unsafe void CommandTypeCSetLanguage(CommandTypeC* instance, int language)
    {
        SetLanguage((CPCDAFLineContact*)instance, language);
    }

    internal static unsafe void CommandTypeCMeasureStats(CommandTypeC* instance, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        // Statistics use the CPCDAFLine view, unlike kind B, which uses the base command view.
        ComputeMinMaxAverage((CPCDAFLine*)instance, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static unsafe DTypeInfoObjectList* CommandTypeCObjectList(CommandTypeC* instance)
    {
        // Unlike kind B's null result, this returns whatever GetObjectList yields for the line
        // contact.
        return GetObjectList((CPCDAFLineContact*)instance);
    }

    internal static unsafe int CommandTypeCFormatInfo(CommandTypeC* instance, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return GetFormatInfo((CPCDAFLine*)instance, FormatInfo, dtype, typeindex);
    }

    /// <summary>
    /// Despite its name, the value is the line schema id from GetLineSchemaId.
    /// </summary>
    internal static unsafe uint CommandTypeCCountValue(CommandTypeC* instance)
    {
        return GetLineSchemaId((CPCDAFLine*)instance);
    }

    internal static unsafe D_TYPES.D_TYPE2* CommandTypeCGetToggleTable(CommandTypeC* instance, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleData((CPCDAFLineContact*)instance, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static unsafe D_TYPES.D_TYPE2* CommandTypeCGetToggleTableAlt(CommandTypeC* instance, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleState((CPCDAFLineContact*)instance, dtype, typeindex, ToggleString, ToggleValue);
    }

    /// <summary>
    /// Schema support is decided by GetLineContactSchemaFlag instead of the fixed 3700 threshold
    /// used by kinds A and B.
    /// </summary>
    internal static unsafe int CommandTypeCSupportsSchema(CommandTypeC* instance, int Schema)
    {
        return GetLineContactSchemaFlag((CPCDAFLineContact*)instance, Schema);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeCIsToolkitMatch(CommandTypeC* instance)
    {
        var argresult = GetIToolkitCommand((CPCDcommand*)instance);
        return IsStepExecute(argresult);
    }

    /// <summary>
    /// Runs the step through RunStep on the line contact view, with step_number and mode passed as
    /// given.
    /// </summary>
    internal static unsafe int CommandTypeCPassCount(CommandTypeC* instance, int step_number, int mode)
    {
        return RunStep((CPCDAFLineContact*)instance, step_number, mode);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeCIsBladeOrMove(CommandTypeC* instance)
    {
        // As in the other kinds, only an exact "Blade Scan" or "MoveFeature" description gives
        // true, and any exception gives false.
        bool result = false;
        try
        {
            IToolkitCommand argresult = GetIToolkitCommand((CPCDcommand*)instance);
            if ((!ReferenceEquals(argresult, null)))
            {
                string argrealItem = argresult.TypeDescription;
                if ((argrealItem == "Blade Scan" || argrealItem == "MoveFeature"))
                {
                    result = true;
                }
            }
        }
        catch (Exception)
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Answers with GetTheoMeasMode on the line contact view for the given theo_or_meas.
    /// </summary>
    internal static unsafe int CommandTypeCMeasureKind(CommandTypeC* instance, int theo_or_meas)
    {
        return GetTheoMeasMode((CPCDAFLineContact*)instance, theo_or_meas);
    }

    /// <summary>
    /// Kind K leaves outArray untouched as well.
    /// </summary>
    internal static unsafe void CommandTypeKFillArray(CommandTypeK* instance, OutputArray* outArray)
    {
    }

    /// <summary>
    /// Always 0 for any range arguments.
    /// </summary>
    internal static unsafe int CommandTypeKExcludeRange(CommandTypeK* instance, int ExcludeEnd, int ExcludeScans)
    {
        return 0;
    }

    internal static unsafe int CommandTypeKIsComplete(CommandTypeK* instance)
    {
        return 1;
    }

    /// <summary>
    /// Hit masking goes through the same CountMaskedHits helper on the base command view.
    /// </summary>
    internal static unsafe int CommandTypeKMaskedCount(CommandTypeK* instance, CBitVector* mask)
    {
        return CountMaskedHits((CPCDcommand*)instance, mask);
    }

    /// <summary>
    /// The value is GetHitCount on the CPCDcircle_feature view.
    /// </summary>
    internal static unsafe int CommandTypeKCircleCode(CommandTypeK* instance)
    {
        return GetHitCount((CPCDcircle_feature*)instance);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeKHasChildren(CommandTypeK* instance)
    {
        return HasChildren((CPCDcommand*)instance);
    }

    /// <summary>
    /// Toolkit InstanceGUID first, then GetInstanceGuid on the base command view; the caller's
    /// buffer is returned either way.
    /// </summary>
    internal static unsafe PCDMISGuid* CommandTypeKGetInstanceGuid(CommandTypeK* instance, PCDMISGuid* guid)
    {
        PCDMISGuid* obj;
        var argresult = GetIToolkitCommand((CPCDcommand*)instance);
        if ((!ReferenceEquals(argresult, null)))
        {
            Guid instanceGuid = ((IObjectDescription)argresult).InstanceGUID;
            SetGuid(guid, instanceGuid);
            obj = guid;
        }
        else
        {
            GetInstanceGuid((CPCDcommand*)instance, guid);
            obj = guid;
        }
        return obj;
    }

    /// <summary>
    /// Toolkit CreationGUID first. Without a toolkit command, GetCreationGuid fills the buffer
    /// without using the instance.
    /// </summary>
    internal static unsafe PCDMISGuid* CommandTypeKGetCreationGuid(CommandTypeK* instance, PCDMISGuid* guid)
    {
        PCDMISGuid* obj;
        var argresult = GetIToolkitCommand((CPCDcommand*)instance);
        if ((!ReferenceEquals(argresult, null)))
        {
            Guid creationGuid = ((IObjectDescription)argresult).CreationGUID;
            SetGuid(guid, creationGuid);
            obj = guid;
        }
        else
        {
            GetCreationGuid(guid);
            obj = guid;
        }
        return obj;
    }

    /// <summary>
    /// Kind K mirrors kind C with circle views. CPCDAFCircleContact serves language, object list,
    /// toggles, schema, steps and mode, and CPCDAFCircle serves format info and the schema id.
    /// </summary>
    internal static unsafe void CommandTypeKSetLanguage(CommandTypeK* instance, int language)
    {
        SetLanguage((CPCDAFCircleContact*)instance, language);
    }

    /// <summary>
    /// Statistics use the CPCDcircle_feature view, not CPCDAFCircle as the format and schema id
    /// methods do.
    /// </summary>
    internal static unsafe void CommandTypeKMeasureStats(CommandTypeK* instance, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        ComputeMinMaxAverage((CPCDcircle_feature*)instance, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static unsafe DTypeInfoObjectList* CommandTypeKObjectList(CommandTypeK* instance)
    {
        return GetObjectList((CPCDAFCircleContact*)instance);
    }

    internal static unsafe int CommandTypeKFormatInfo(CommandTypeK* instance, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return GetFormatInfo((CPCDAFCircle*)instance, FormatInfo, dtype, typeindex);
    }

    internal static unsafe uint CommandTypeKCountValue(CommandTypeK* instance)
    {
        // Despite its name, the value is the circle schema id from GetCircleSchemaId.
        return GetCircleSchemaId((CPCDAFCircle*)instance);
    }

    /// <summary>
    /// GetToggleData and the alternate GetToggleState both take the circle contact view with
    /// identical arguments.
    /// </summary>
    internal static unsafe D_TYPES.D_TYPE2* CommandTypeKGetToggleTable(CommandTypeK* instance, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleData((CPCDAFCircleContact*)instance, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static unsafe D_TYPES.D_TYPE2* CommandTypeKGetToggleTableAlt(CommandTypeK* instance, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleState((CPCDAFCircleContact*)instance, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static unsafe int CommandTypeKSupportsSchema(CommandTypeK* instance, int Schema)
    {
        // Schema support is delegated to GetCircleContactSchema, not computed from a fixed
        // threshold.
        return GetCircleContactSchema((CPCDAFCircleContact*)instance, Schema);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeKIsToolkitMatch(CommandTypeK* instance)
    {
        var argresult = GetIToolkitCommand((CPCDcommand*)instance);
        return IsStepExecute(argresult);
    }

    /// <summary>
    /// RunStep on the circle contact view supplies the result for the given step_number and mode.
    /// </summary>
    internal static unsafe int CommandTypeKPassCount(CommandTypeK* instance, int step_number, int mode)
    {
        return RunStep((CPCDAFCircleContact*)instance, step_number, mode);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeKIsBladeOrMove(CommandTypeK* instance)
    {
        // The same guarded TypeDescription check as the other kinds; an exception or a missing
        // toolkit command gives false.
        bool result = false;
        try
        {
            IToolkitCommand argresult = GetIToolkitCommand((CPCDcommand*)instance);
            if ((!ReferenceEquals(argresult, null)))
            {
                string argrealItem = argresult.TypeDescription;
                if ((argrealItem == "Blade Scan" || argrealItem == "MoveFeature"))
                {
                    result = true;
                }
            }
        }
        catch (Exception)
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Theo/meas mode comes from GetTheoMeasMode on the circle contact view.
    /// </summary>
    internal static unsafe int CommandTypeKMeasureKind(CommandTypeK* instance, int theo_or_meas)
    {
        return GetTheoMeasMode((CPCDAFCircleContact*)instance, theo_or_meas);
    }

    /// <summary>
    /// Kind D reports 0 for every exclusion range, like the other kinds.
    /// </summary>
    internal static unsafe int CommandTypeDExcludeRange(OpaqueBlockLarge* instance, int ExcludeEnd, int ExcludeScans)
    {
        return 0;
    }

    /// <summary>
    /// Always complete with 1.
    /// </summary>
    internal static unsafe int CommandTypeDIsComplete(OpaqueBlockLarge* instance)
    {
        return 1;
    }

    /// <summary>
    /// Masked hits are counted on the base command view, the same as for every other kind.
    /// </summary>
    internal static unsafe int CommandTypeDMaskedCount(OpaqueBlockLarge* instance, CBitVector* mask)
    {
        return CountMaskedHits((CPCDcommand*)instance, mask);
    }

    /// <summary>
    /// Delegates to HasChildren on the base command view.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CommandTypeDHasChildren(OpaqueBlockLarge* instance)
    {
        return HasChildren((CPCDcommand*)instance);
    }

    /// <summary>
    /// Same toolkit-first instance GUID rule; the returned pointer is always the caller's guid
    /// buffer.
    /// </summary>
    internal static unsafe PCDMISGuid* CommandTypeDGetInstanceGuid(OpaqueBlockLarge* instance, PCDMISGuid* guid)
    {
        PCDMISGuid* obj;
        var argresult = GetIToolkitCommand((CPCDcommand*)instance);
        if ((!ReferenceEquals(argresult, null)))
        {
            Guid instanceGuid = ((IObjectDescription)argresult).InstanceGUID;
            SetGuid(guid, instanceGuid);
            obj = guid;
        }
        else
        {
            GetInstanceGuid((CPCDcommand*)instance, guid);
            obj = guid;
        }
        return obj;
    }
}
