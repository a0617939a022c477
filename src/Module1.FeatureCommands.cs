/*
 * Bridges native measurement-command objects, passed in as raw pointers, to the routines that act
 * on them, with one group of methods per feature kind: construction, cylinder, cone, vector point,
 * high point, sphere and plane. Almost every method reinterprets the incoming pointer as the
 * native class a target routine expects, forwards the arguments and returns the result unchanged.
 * Correctness rests on the caller passing a pointer whose object really is that class, since C#
 * pointer casts check nothing. The toolkit object from GetIToolkitCommand is the one lookup shared
 * across groups: the GUID readers prefer its GUIDs over the native fallbacks, and the activity and
 * blade/move checks read it. No state is kept between calls; each answer is computed afresh from
 * the command.
 */
using System;
using ATL;

internal partial class Module1
{
    /// <summary>
    /// The returned pointer is always the caller's result buffer, so the call can be used inline. A
    /// command with a toolkit object reports that object's CreationGUID. A command without one
    /// falls back to GetCreationGuid, which takes only the buffer, so that value does not depend on the
    /// command.
    /// </summary>
    internal static unsafe PCDMISGuid* ReadConstructionCreationGuid(OpaqueBlockLarge* command, PCDMISGuid* result)
    {
        PCDMISGuid* returned;
        // The toolkit object is not kept in a local, so GetIToolkitCommand runs twice, once for
        // this test and again below to read the GUID.
        if (GetIToolkitCommand((CPCDcommand*)command) != null)
        {
            // The explicit cast to IObjectDescription throws InvalidCastException if the toolkit
            // object does not implement that interface, and nothing in this method catches it, so
            // the exception reaches the caller.
            Guid guid = ((CytaVik.Toolkit.IObjectDescription)GetIToolkitCommand((CPCDcommand*)command)).CreationGUID;
            // The managed Guid and the caller's buffer go to SetGuid. The same buffer pointer is
            // then handed back, so the caller reads the result from storage it owns.
            SetGuid(result, guid);
            returned = result;
        }
        else
        {
            GetCreationGuid(result);
            returned = result;
        }
        // Both branches set returned to result, so the local only joins the two paths and never
        // holds another pointer.
        return returned;
    }

    /// <summary>
    /// The language value is forwarded with no range check, so any int, including negative ones,
    /// reaches SetLanguage on the CPCDcons_set view.
    /// </summary>
    internal static unsafe void SetConstructionLanguage(OpaqueBlockLarge* command, int language)
    {
        SetLanguage((CPCDcons_set*)command, language);
    }

    /// <summary>
    /// The seven data pointers pass through in the same order and are neither read nor checked
    /// here, so null pointers and buffer sizes follow whatever rules ComputeMinMaxAverage has.
    /// </summary>
    internal static unsafe void ComputeConstructionMinMaxAverage(OpaqueBlockLarge* command, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        ComputeMinMaxAverage((CPCDcons_set*)command, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    /// <summary>
    /// The list pointer comes straight from GetObjectList. This wrapper takes no ownership and does not copy
    /// the list.
    /// </summary>
    internal static unsafe DTypeInfoObjectList* GetConstructionTypeInfoList(OpaqueBlockLarge* command)
    {
        return GetObjectList((CPCDcons_set*)command);
    }

    /// <summary>
    /// FormatInfo, dtype and typeindex are forwarded unchecked, and the int from GetFormatInfo is
    /// returned as is; its meaning, whether index or status, belongs to that routine.
    /// </summary>
    internal static unsafe int FindConstructionFormatIndex(OpaqueBlockLarge* command, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return GetFormatInfo((CPCDcons_set*)command, FormatInfo, dtype, typeindex);
    }

    /// <summary>
    /// Construction flags come from GetFlags on the CPCDcons_set view. The cylinder, cone, sphere
    /// and plane versions call other routines for the value they return as flags.
    /// </summary>
    internal static unsafe uint GetConstructionFlags(OpaqueBlockLarge* command)
    {
        return GetFlags((CPCDcons_set*)command);
    }

    /// <summary>
    /// ToggleString and ToggleValue are out parameters filled by GetToggleData. The returned pointer is
    /// whatever GetToggleData yields.
    /// </summary>
    internal static unsafe D_TYPES.D_TYPE2* GetConstructionToggleData(OpaqueBlockLarge* command, D_TYPES.D_TYPE dtype, int typeindex, HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleData((CPCDcons_set*)command, dtype, typeindex, ToggleString, ToggleValue);
    }

    /// <summary>
    /// Identical arguments to GetConstructionToggleData, but the pointer is viewed as
    /// CPCDbasic_feature, so a different GetToggleData overload is bound. The object must match
    /// whichever class view is chosen.
    /// </summary>
    internal static unsafe D_TYPES.D_TYPE2* GetConstructionFeatureToggleData(OpaqueBlockLarge* command, D_TYPES.D_TYPE dtype, int typeindex, HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleData((CPCDbasic_feature*)command, dtype, typeindex, ToggleString, ToggleValue);
    }

    /// <summary>
    /// In this group only the schema check casts to the base CPCDcommand and calls SupportsSchema.
    /// The other construction calls use the CPCDcons_set view.
    /// </summary>
    internal static unsafe int ValidateConstructionSchema(OpaqueBlockLarge* command, int Schema)
    {
        return SupportsSchema((CPCDcommand*)command, Schema);
    }

    /// <summary>
    /// MarshalAs U1 sends the bool across the interop boundary as a single byte rather than the
    /// default four-byte form.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConstructionCommandActive(OpaqueBlockLarge* command)
    {
        bool result;
        CytaVik.Toolkit.Command.IToolkitCommand toolkitCommand = null;
        // Nothing tests for null here, so a command without a toolkit object passes null into
        // IsStepExecute. There is no try block, so any exception from the lookup or from
        // IsStepExecute reaches the caller.
        toolkitCommand = GetIToolkitCommand((CPCDcommand*)command);
        result = IsStepExecute(toolkitCommand);
        return result;
    }

    internal static unsafe int GetConstructionStepResult(OpaqueBlockLarge* command, int step_number, int mode)
    {
        // step_number and mode go to RunStep unchanged, and its int is returned without
        // interpretation.
        return RunStep((CPCDcons_set*)command, step_number, mode);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConstructionBladeOrMoveCommand(OpaqueBlockLarge* command)
    {
        string typeDescription;
        CytaVik.Toolkit.Command.IToolkitCommand toolkitCommand = null;
        typeDescription = null;
        bool isBladeOrMove = false;
        // Everything that can throw sits in this try block, so an exception from the lookup or
        // from reading TypeDescription becomes a plain false.
        try
        {
            toolkitCommand = GetIToolkitCommand((CPCDcommand*)command);
            // A command without a toolkit object yields false, the same answer as a toolkit object
            // of any other type.
            if (toolkitCommand != null)
            {
                typeDescription = toolkitCommand.TypeDescription;
                // String == is ordinal and case-sensitive. For example, "Blade Scan" and
                // "MoveFeature" give true, while "blade scan", "Move Feature" or a null
                // TypeDescription give false.
                if (typeDescription == "Blade Scan" || typeDescription == "MoveFeature")
                {
                    isBladeOrMove = true;
                }
            }
        }
        catch (Exception)
        {
            return false;
        }
        return isBladeOrMove;
    }

    /// <summary>
    /// The meaning of theo_or_meas and of the returned int is defined by GetTheoMeasMode. This wrapper passes
    /// both through unchanged.
    /// </summary>
    internal static unsafe int GetConstructionTheoOrMeasMode(OpaqueBlockLarge* command, int theo_or_meas)
    {
        return GetTheoMeasMode((CPCDcons_set*)command, theo_or_meas);
    }

    /// <summary>
    /// The method returns at once and does not touch command or outArray, so calling it changes
    /// nothing in the cylinder's output.
    /// </summary>
    internal static unsafe void ResetCylinderOutput(CommandTypeE* command, OutputArray* outArray)
    {
    }

    /// <summary>
    /// The result is 0 for any ExcludeEnd and ExcludeScans. Neither argument nor the command is
    /// read.
    /// </summary>
    internal static unsafe int CountCylinderExcludedScans(CommandTypeE* command, int ExcludeEnd, int ExcludeScans)
    {
        return 0;
    }

    /// <summary>
    /// Yields 1 for every cylinder without looking at the command.
    /// </summary>
    internal static unsafe int GetCylinderDefaultCount(CommandTypeE* command)
    {
        return 1;
    }

    /// <summary>
    /// The bit count comes from the shared CountMaskedHits on the base command type. Every feature kind in this
    /// file uses that same routine.
    /// </summary>
    internal static unsafe int CountCylinderMaskedBits(CommandTypeE* command, CBitVector* mask)
    {
        return CountMaskedHits((CPCDcommand*)command, mask);
    }

    /// <summary>
    /// The cylinder uses GetHitCount on CPCDcylinder_feature. The cone, vector point, high point, sphere
    /// and plane all share GetHitCount on CPCDbasic_feature instead.
    /// </summary>
    internal static unsafe int GetCylinderFeatureCount(CommandTypeE* command)
    {
        return GetHitCount((CPCDcylinder_feature*)command);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsCylinderEnabled(CommandTypeE* command)
    {
        // Enabled means only what HasChildren reports for the base CPCDcommand view; no
        // cylinder-specific state is read.
        return HasChildren((CPCDcommand*)command);
    }

    /// <summary>
    /// The returned pointer is always the caller's result buffer. With a toolkit object present,
    /// its InstanceGUID is used. Without one, GetInstanceGuid fills the buffer from the command itself, unlike
    /// the creation reader, whose fallback ignores the command.
    /// </summary>
    internal static unsafe PCDMISGuid* ReadCylinderInstanceGuid(CommandTypeE* command, PCDMISGuid* result)
    {
        PCDMISGuid* returned;
        if (GetIToolkitCommand((CPCDcommand*)command) != null)
        {
            // Only InstanceGUID is read here. The creation GUID comes from
            // ReadCylinderCreationGuid, so each identity needs its own call.
            Guid guid = ((CytaVik.Toolkit.IObjectDescription)GetIToolkitCommand((CPCDcommand*)command)).InstanceGUID;
            SetGuid(result, guid);
            returned = result;
        }
        else
        {
            GetInstanceGuid((CPCDcommand*)command, result);
            returned = result;
        }
        return returned;
    }

    /// <summary>
    /// Same contract as the construction creation reader. The fallback GetCreationGuid does not receive the
    /// command, so every cylinder without a toolkit object gets the same kind of value.
    /// </summary>
    internal static unsafe PCDMISGuid* ReadCylinderCreationGuid(CommandTypeE* command, PCDMISGuid* result)
    {
        PCDMISGuid* returned;
        if (GetIToolkitCommand((CPCDcommand*)command) != null)
        {
            Guid guid = ((CytaVik.Toolkit.IObjectDescription)GetIToolkitCommand((CPCDcommand*)command)).CreationGUID;
            SetGuid(result, guid);
            returned = result;
        }
        else
        {
            GetCreationGuid(result);
            returned = result;
        }
        return returned;
    }

    /// <summary>
    /// Language, type info, toggles, schema, step and theo/meas calls view this pointer as
    /// CPCDAFCylinderContact. Min/max/average, format lookup and flags view the same pointer as
    /// CPCDAFCylinder, so both casts must hold for the object passed in.
    /// </summary>
    internal static unsafe void SetCylinderLanguage(CommandTypeE* command, int language)
    {
        SetLanguage((CPCDAFCylinderContact*)command, language);
    }

    internal static unsafe void ComputeCylinderMinMaxAverage(CommandTypeE* command, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        // This takes the CPCDAFCylinder view, not the contact view used for language and type
        // info.
        ComputeMinMaxAverage((CPCDAFCylinder*)command, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static unsafe DTypeInfoObjectList* GetCylinderTypeInfoList(CommandTypeE* command)
    {
        // The list pointer is returned straight from GetObjectList on the contact view, with no
        // copy taken here.
        return GetObjectList((CPCDAFCylinderContact*)command);
    }

    internal static unsafe int FindCylinderFormatIndex(CommandTypeE* command, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        // The format lookup takes the CPCDAFCylinder view, so the GetFormatInfo overload differs
        // from the construction one on CPCDcons_set.
        return GetFormatInfo((CPCDAFCylinder*)command, FormatInfo, dtype, typeindex);
    }

    internal static unsafe uint GetCylinderFlags(CommandTypeE* command)
    {
        // The uint returned as the cylinder's flags is the result of GetCylinderSchemaId, not
        // GetFlags.
        return GetCylinderSchemaId((CPCDAFCylinder*)command);
    }

    internal static unsafe D_TYPES.D_TYPE2* GetCylinderToggleData(CommandTypeE* command, D_TYPES.D_TYPE dtype, int typeindex, HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleData((CPCDAFCylinderContact*)command, dtype, typeindex, ToggleString, ToggleValue);
    }

    /// <summary>
    /// This has the same signature as GetCylinderToggleData but calls a different native routine,
    /// GetToggleState instead of GetToggleData. The two are not interchangeable.
    /// </summary>
    internal static unsafe D_TYPES.D_TYPE2* GetCylinderToggleState(CommandTypeE* command, D_TYPES.D_TYPE dtype, int typeindex, HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleState((CPCDAFCylinderContact*)command, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static unsafe int ValidateCylinderSchema(CommandTypeE* command, int Schema)
    {
        // GetCylinderContactSchema answers the schema query. Its int, including whatever it uses
        // for unsupported schemas, passes back unchanged.
        return GetCylinderContactSchema((CPCDAFCylinderContact*)command, Schema);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsCylinderCommandActive(CommandTypeE* command)
    {
        bool result;
        CytaVik.Toolkit.Command.IToolkitCommand toolkitCommand = null;
        // Same unguarded path as the construction check: a null toolkit object still reaches
        // IsStepExecute, and nothing catches exceptions.
        toolkitCommand = GetIToolkitCommand((CPCDcommand*)command);
        result = IsStepExecute(toolkitCommand);
        return result;
    }

    internal static unsafe int GetCylinderStepResult(CommandTypeE* command, int step_number, int mode)
    {
        // RunStep is bound through the CPCDAFCylinderContact view, so the cylinder uses the
        // contact class's step routine.
        return RunStep((CPCDAFCylinderContact*)command, step_number, mode);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsCylinderBladeOrMoveCommand(CommandTypeE* command)
    {
        string typeDescription;
        CytaVik.Toolkit.Command.IToolkitCommand toolkitCommand = null;
        typeDescription = null;
        bool isBladeOrMove = false;
        try
        {
            // The same rule as the construction check: exceptions and a missing toolkit object
            // give false, and only the two exact type strings give true.
            toolkitCommand = GetIToolkitCommand((CPCDcommand*)command);
            if (toolkitCommand != null)
            {
                typeDescription = toolkitCommand.TypeDescription;
                if (typeDescription == "Blade Scan" || typeDescription == "MoveFeature")
                {
                    isBladeOrMove = true;
                }
            }
        }
        catch (Exception)
        {
            return false;
        }
        return isBladeOrMove;
    }

    internal static unsafe int GetCylinderTheoOrMeasMode(CommandTypeE* command, int theo_or_meas)
    {
        // theo_or_meas is forwarded unchanged to the GetTheoMeasMode overload on the cylinder
        // contact view.
        return GetTheoMeasMode((CPCDAFCylinderContact*)command, theo_or_meas);
    }

    /// <summary>
    /// The call returns with command and outArray untouched, like the cylinder version.
    /// </summary>
    internal static unsafe void ResetConeOutput(CommandTypeF* command, OutputArray* outArray)
    {
    }

    /// <summary>
    /// 0 is returned for any exclusion arguments, and none of them is read.
    /// </summary>
    internal static unsafe int CountConeExcludedScans(CommandTypeF* command, int ExcludeEnd, int ExcludeScans)
    {
        return 0;
    }

    /// <summary>
    /// Yields 1 for every cone without inspecting it.
    /// </summary>
    internal static unsafe int GetConeDefaultCount(CommandTypeF* command)
    {
        return 1;
    }

    internal static unsafe int CountConeMaskedBits(CommandTypeF* command, CBitVector* mask)
    {
        return CountMaskedHits((CPCDcommand*)command, mask);
    }

    /// <summary>
    /// Shares GetHitCount with the vector point, high point, sphere and plane.
    /// </summary>
    internal static unsafe int GetConeFeatureCount(CommandTypeF* command)
    {
        return GetHitCount((CPCDbasic_feature*)command);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConeEnabled(CommandTypeF* command)
    {
        // The cone counts as enabled exactly when HasChildren on the base command view says so.
        return HasChildren((CPCDcommand*)command);
    }

    /// <summary>
    /// The result buffer is always returned. The fallback GetInstanceGuid uses the command's own data when no
    /// toolkit object exists.
    /// </summary>
    internal static unsafe PCDMISGuid* ReadConeInstanceGuid(CommandTypeF* command, PCDMISGuid* result)
    {
        PCDMISGuid* returned;
        if (GetIToolkitCommand((CPCDcommand*)command) != null)
        {
            // Only the toolkit object's InstanceGUID is copied into result on this branch; its
            // CreationGUID is ignored.
            Guid guid = ((CytaVik.Toolkit.IObjectDescription)GetIToolkitCommand((CPCDcommand*)command)).InstanceGUID;
            SetGuid(result, guid);
            returned = result;
        }
        else
        {
            GetInstanceGuid((CPCDcommand*)command, result);
            returned = result;
        }
        return returned;
    }

    /// <summary>
    /// The fallback GetCreationGuid ignores the command.
    /// </summary>
    internal static unsafe PCDMISGuid* ReadConeCreationGuid(CommandTypeF* command, PCDMISGuid* result)
    {
        PCDMISGuid* returned;
        if (GetIToolkitCommand((CPCDcommand*)command) != null)
        {
            Guid guid = ((CytaVik.Toolkit.IObjectDescription)GetIToolkitCommand((CPCDcommand*)command)).CreationGUID;
            SetGuid(result, guid);
            returned = result;
        }
        else
        {
            GetCreationGuid(result);
            returned = result;
        }
        return returned;
    }

    internal static unsafe void SetConeLanguage(CommandTypeF* command, int language)
    {
        // Cone calls split across two views of one pointer as the cylinder's do: contact view for
        // language, type info, toggles, schema, step and theo/meas, and CPCDAFCone for
        // min/max/average, format lookup and flags.
        SetLanguage((CPCDAFConeContact*)command, language);
    }

    internal static unsafe void ComputeConeMinMaxAverage(CommandTypeF* command, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        // This takes the CPCDAFCone view, so the ComputeMinMaxAverage overload differs from the
        // contact-view calls around it.
        ComputeMinMaxAverage((CPCDAFCone*)command, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static unsafe DTypeInfoObjectList* GetConeTypeInfoList(CommandTypeF* command)
    {
        // The object list comes from the CPCDAFConeContact view and is returned as given.
        return GetObjectList((CPCDAFConeContact*)command);
    }

    internal static unsafe int FindConeFormatIndex(CommandTypeF* command, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        // The format lookup uses the CPCDAFCone view and returns GetFormatInfo's int unchanged.
        return GetFormatInfo((CPCDAFCone*)command, FormatInfo, dtype, typeindex);
    }

    internal static unsafe uint GetConeFlags(CommandTypeF* command)
    {
        // GetConeSchemaId supplies the value this method returns as the cone's flags.
        return GetConeSchemaId((CPCDAFCone*)command);
    }

    internal static unsafe D_TYPES.D_TYPE2* GetConeToggleData(CommandTypeF* command, D_TYPES.D_TYPE dtype, int typeindex, HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleData((CPCDAFConeContact*)command, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static unsafe D_TYPES.D_TYPE2* GetConeToggleState(CommandTypeF* command, D_TYPES.D_TYPE dtype, int typeindex, HandleWrapper* ToggleString, int* ToggleValue)
    {
        // Like the cylinder, the cone has both a toggle-data and a toggle-state method on the
        // contact view, each bound to its own native routine.
        return GetToggleState((CPCDAFConeContact*)command, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static unsafe int ValidateConeSchema(CommandTypeF* command, int Schema)
    {
        // GetConeContactSchemaFlag answers the query. The cylinder, cone, vector point, high point
        // and sphere each call their own schema routine, while the construction calls
        // SupportsSchema on the base class.
        return GetConeContactSchemaFlag((CPCDAFConeContact*)command, Schema);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConeCommandActive(CommandTypeF* command)
    {
        bool result;
        CytaVik.Toolkit.Command.IToolkitCommand toolkitCommand = null;
        // A null toolkit object is not filtered out before IsStepExecute, and exceptions are not
        // caught.
        toolkitCommand = GetIToolkitCommand((CPCDcommand*)command);
        result = IsStepExecute(toolkitCommand);
        return result;
    }

    internal static unsafe int GetConeStepResult(CommandTypeF* command, int step_number, int mode)
    {
        // step_number and mode go unchanged to RunStep on the cone contact view.
        return RunStep((CPCDAFConeContact*)command, step_number, mode);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConeBladeOrMoveCommand(CommandTypeF* command)
    {
        string typeDescription;
        CytaVik.Toolkit.Command.IToolkitCommand toolkitCommand = null;
        typeDescription = null;
        bool isBladeOrMove = false;
        try
        {
            // Exceptions from the lookup or from TypeDescription give false; a match needs the
            // exact, case-sensitive strings below.
            toolkitCommand = GetIToolkitCommand((CPCDcommand*)command);
            if (toolkitCommand != null)
            {
                typeDescription = toolkitCommand.TypeDescription;
                if (typeDescription == "Blade Scan" || typeDescription == "MoveFeature")
                {
                    isBladeOrMove = true;
                }
            }
        }
        catch (Exception)
        {
            return false;
        }
        return isBladeOrMove;
    }

    internal static unsafe int GetConeTheoOrMeasMode(CommandTypeF* command, int theo_or_meas)
    {
        // The cone uses the contact-view overload of GetTheoMeasMode, not the CPCDbasic_feature
        // one shared by the high point and sphere.
        return GetTheoMeasMode((CPCDAFConeContact*)command, theo_or_meas);
    }

    /// <summary>
    /// The call has no effect on the command or on outArray.
    /// </summary>
    internal static unsafe void ResetVectorPointOutput(CommandTypeG* command, OutputArray* outArray)
    {
    }

    /// <summary>
    /// 0 is returned whatever the exclusion arguments hold.
    /// </summary>
    internal static unsafe int CountVectorPointExcludedScans(CommandTypeG* command, int ExcludeEnd, int ExcludeScans)
    {
        return 0;
    }

    /// <summary>
    /// Yields 1 for every vector point; the command is not read.
    /// </summary>
    internal static unsafe int GetVectorPointDefaultCount(CommandTypeG* command)
    {
        return 1;
    }

    internal static unsafe int CountVectorPointMaskedBits(CommandTypeG* command, CBitVector* mask)
    {
        // The mask is passed straight to CountMaskedHits on the base command view, and its count
        // is returned.
        return CountMaskedHits((CPCDcommand*)command, mask);
    }

    internal static unsafe int GetVectorPointFeatureCount(CommandTypeG* command)
    {
        // The hit count uses the CPCDbasic_feature view, not a vector-point class.
        return GetHitCount((CPCDbasic_feature*)command);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsVectorPointEnabled(CommandTypeG* command)
    {
        // Enabled is the HasChildren answer for the base command view.
        return HasChildren((CPCDcommand*)command);
    }

    /// <summary>
    /// The result buffer is always returned. The fallback GetInstanceGuid reads from the command.
    /// </summary>
    internal static unsafe PCDMISGuid* ReadVectorPointInstanceGuid(CommandTypeG* command, PCDMISGuid* result)
    {
        PCDMISGuid* returned;
        if (GetIToolkitCommand((CPCDcommand*)command) != null)
        {
            Guid guid = ((CytaVik.Toolkit.IObjectDescription)GetIToolkitCommand((CPCDcommand*)command)).InstanceGUID;
            SetGuid(result, guid);
            returned = result;
        }
        else
        {
            GetInstanceGuid((CPCDcommand*)command, result);
            returned = result;
        }
        return returned;
    }

    /// <summary>
    /// The fallback GetCreationGuid does not receive the command.
    /// </summary>
    internal static unsafe PCDMISGuid* ReadVectorPointCreationGuid(CommandTypeG* command, PCDMISGuid* result)
    {
        PCDMISGuid* returned;
        if (GetIToolkitCommand((CPCDcommand*)command) != null)
        {
            Guid guid = ((CytaVik.Toolkit.IObjectDescription)GetIToolkitCommand((CPCDcommand*)command)).CreationGUID;
            SetGuid(result, guid);
            returned = result;
        }
        else
        {
            GetCreationGuid(result);
            returned = result;
        }
        return returned;
    }

    internal static unsafe void SetVectorPointLanguage(CommandTypeG* command, int language)
    {
        // Vector point calls also use two views: CPCDAFVectorPointContact for language, type info,
        // toggles, schema, step and theo/meas, and CPCDAFVectorPoint for min/max/average, format
        // lookup and flags.
        SetLanguage((CPCDAFVectorPointContact*)command, language);
    }

    internal static unsafe void ComputeVectorPointMinMaxAverage(CommandTypeG* command, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        // This takes the CPCDAFVectorPoint view, not the contact view.
        ComputeMinMaxAverage((CPCDAFVectorPoint*)command, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static unsafe DTypeInfoObjectList* GetVectorPointTypeInfoList(CommandTypeG* command)
    {
        // The list pointer from GetObjectList on the contact view is returned without a copy.
        return GetObjectList((CPCDAFVectorPointContact*)command);
    }

    internal static unsafe int FindVectorPointFormatIndex(CommandTypeG* command, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        // The int from GetFormatInfo on the CPCDAFVectorPoint view is returned unchanged.
        return GetFormatInfo((CPCDAFVectorPoint*)command, FormatInfo, dtype, typeindex);
    }

    internal static unsafe uint GetVectorPointFlags(CommandTypeG* command)
    {
        // Unlike the cylinder and cone, the vector point's flags come from GetFlags, here on the
        // CPCDAFVectorPoint view.
        return GetFlags((CPCDAFVectorPoint*)command);
    }

    internal static unsafe D_TYPES.D_TYPE2* GetVectorPointToggleData(CommandTypeG* command, D_TYPES.D_TYPE dtype, int typeindex, HandleWrapper* ToggleString, int* ToggleValue)
    {
        // ToggleString and ToggleValue go to GetToggleData unchanged, and its D_TYPE2 pointer is
        // returned as given.
        return GetToggleData((CPCDAFVectorPointContact*)command, dtype, typeindex, ToggleString, ToggleValue);
    }

    /// <summary>
    /// Uses GetToggleState, a routine separate from GetToggleData in GetVectorPointToggleData.
    /// </summary>
    internal static unsafe D_TYPES.D_TYPE2* GetVectorPointToggleState(CommandTypeG* command, D_TYPES.D_TYPE dtype, int typeindex, HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleState((CPCDAFVectorPointContact*)command, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static unsafe int ValidateVectorPointSchema(CommandTypeG* command, int Schema)
    {
        // GetVectorPointContactSchema answers the schema query, and its int is returned unchanged.
        return GetVectorPointContactSchema((CPCDAFVectorPointContact*)command, Schema);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsVectorPointCommandActive(CommandTypeG* command)
    {
        bool result;
        CytaVik.Toolkit.Command.IToolkitCommand toolkitCommand = null;
        toolkitCommand = GetIToolkitCommand((CPCDcommand*)command);
        // A missing toolkit object is not screened out, so null reaches IsStepExecute; no try
        // block is present.
        result = IsStepExecute(toolkitCommand);
        return result;
    }

    internal static unsafe int GetVectorPointStepResult(CommandTypeG* command, int step_number, int mode)
    {
        // RunStep on the contact view supplies the step result unchanged.
        return RunStep((CPCDAFVectorPointContact*)command, step_number, mode);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsVectorPointBladeOrMoveCommand(CommandTypeG* command)
    {
        string typeDescription;
        CytaVik.Toolkit.Command.IToolkitCommand toolkitCommand = null;
        typeDescription = null;
        bool isBladeOrMove = false;
        try
        {
            // Exceptions in the lookup or the type read give false, and so does any type
            // description other than the two exact strings.
            toolkitCommand = GetIToolkitCommand((CPCDcommand*)command);
            if (toolkitCommand != null)
            {
                typeDescription = toolkitCommand.TypeDescription;
                if (typeDescription == "Blade Scan" || typeDescription == "MoveFeature")
                {
                    isBladeOrMove = true;
                }
            }
        }
        catch (Exception)
        {
            return false;
        }
        return isBladeOrMove;
    }

    internal static unsafe int GetVectorPointTheoOrMeasMode(CommandTypeG* command, int theo_or_meas)
    {
        // The vector point keeps the contact-view GetTheoMeasMode overload, as the cylinder and
        // cone do.
        return GetTheoMeasMode((CPCDAFVectorPointContact*)command, theo_or_meas);
    }

    /// <summary>
    /// The method returns without touching command or outArray.
    /// </summary>
    internal static unsafe void ResetHighPointOutput(CommandTypeH* command, OutputArray* outArray)
    {
    }

    /// <summary>
    /// 0 is returned for any exclusion arguments.
    /// </summary>
    internal static unsafe int CountHighPointExcludedScans(CommandTypeH* command, int ExcludeEnd, int ExcludeScans)
    {
        return 0;
    }

    /// <summary>
    /// Yields 1 for every high point without reading it.
    /// </summary>
    internal static unsafe int GetHighPointDefaultCount(CommandTypeH* command)
    {
        return 1;
    }

    internal static unsafe int CountHighPointMaskedBits(CommandTypeH* command, CBitVector* mask)
    {
        // CountMaskedHits on the base command view supplies the count for this mask.
        return CountMaskedHits((CPCDcommand*)command, mask);
    }

    internal static unsafe int GetHighPointFeatureCount(CommandTypeH* command)
    {
        // The hit count comes from the CPCDbasic_feature view.
        return GetHitCount((CPCDbasic_feature*)command);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsHighPointEnabled(CommandTypeH* command)
    {
        // Enabled follows HasChildren on the base command view.
        return HasChildren((CPCDcommand*)command);
    }

    /// <summary>
    /// The result buffer is always returned. The fallback GetInstanceGuid reads from the command.
    /// </summary>
    internal static unsafe PCDMISGuid* ReadHighPointInstanceGuid(CommandTypeH* command, PCDMISGuid* result)
    {
        PCDMISGuid* returned;
        if (GetIToolkitCommand((CPCDcommand*)command) != null)
        {
            // The toolkit object's InstanceGUID alone is taken on this branch.
            Guid guid = ((CytaVik.Toolkit.IObjectDescription)GetIToolkitCommand((CPCDcommand*)command)).InstanceGUID;
            SetGuid(result, guid);
            returned = result;
        }
        else
        {
            GetInstanceGuid((CPCDcommand*)command, result);
            returned = result;
        }
        return returned;
    }

    /// <summary>
    /// The fallback GetCreationGuid ignores the command.
    /// </summary>
    internal static unsafe PCDMISGuid* ReadHighPointCreationGuid(CommandTypeH* command, PCDMISGuid* result)
    {
        PCDMISGuid* returned;
        if (GetIToolkitCommand((CPCDcommand*)command) != null)
        {
            Guid guid = ((CytaVik.Toolkit.IObjectDescription)GetIToolkitCommand((CPCDcommand*)command)).CreationGUID;
            SetGuid(result, guid);
            returned = result;
        }
        else
        {
            GetCreationGuid(result);
            returned = result;
        }
        return returned;
    }

    internal static unsafe void SetHighPointLanguage(CommandTypeH* command, int language)
    {
        // High point calls use CPCDAFHighPointContact for language, type info, toggles, schema and
        // step, and CPCDAFHighPoint for min/max/average, format lookup and flags. Theo/meas uses
        // CPCDbasic_feature.
        SetLanguage((CPCDAFHighPointContact*)command, language);
    }

    internal static unsafe void ComputeHighPointMinMaxAverage(CommandTypeH* command, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        // This takes the CPCDAFHighPoint view of the pointer.
        ComputeMinMaxAverage((CPCDAFHighPoint*)command, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static unsafe DTypeInfoObjectList* GetHighPointTypeInfoList(CommandTypeH* command)
    {
        // The object list from the contact view is returned as given.
        return GetObjectList((CPCDAFHighPointContact*)command);
    }

    internal static unsafe int FindHighPointFormatIndex(CommandTypeH* command, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        // Format lookup on the CPCDAFHighPoint view; the int passes back unchanged.
        return GetFormatInfo((CPCDAFHighPoint*)command, FormatInfo, dtype, typeindex);
    }

    internal static unsafe uint GetHighPointFlags(CommandTypeH* command)
    {
        // Like the vector point, the high point's flags come from GetFlags, here on the
        // CPCDAFHighPoint view.
        return GetFlags((CPCDAFHighPoint*)command);
    }

    internal static unsafe D_TYPES.D_TYPE2* GetHighPointToggleData(CommandTypeH* command, D_TYPES.D_TYPE dtype, int typeindex, HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleData((CPCDAFHighPointContact*)command, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static unsafe D_TYPES.D_TYPE2* GetHighPointToggleState(CommandTypeH* command, D_TYPES.D_TYPE dtype, int typeindex, HandleWrapper* ToggleString, int* ToggleValue)
    {
        // Toggle state and toggle data for the high point both use the contact view but call
        // separate native routines.
        return GetToggleState((CPCDAFHighPointContact*)command, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static unsafe int ValidateHighPointSchema(CommandTypeH* command, int Schema)
    {
        // HighPointContactSupportsSchema supplies the answer; the int passes through unchanged.
        return HighPointContactSupportsSchema((CPCDAFHighPointContact*)command, Schema);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsHighPointCommandActive(CommandTypeH* command)
    {
        bool result;
        CytaVik.Toolkit.Command.IToolkitCommand toolkitCommand = null;
        toolkitCommand = GetIToolkitCommand((CPCDcommand*)command);
        // A null toolkit object reaches IsStepExecute unscreened, and no try block catches
        // exceptions.
        result = IsStepExecute(toolkitCommand);
        return result;
    }

    internal static unsafe int GetHighPointStepResult(CommandTypeH* command, int step_number, int mode)
    {
        // step_number and mode go unchanged to RunStep on the high point contact view.
        return RunStep((CPCDAFHighPointContact*)command, step_number, mode);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsHighPointBladeOrMoveCommand(CommandTypeH* command)
    {
        string typeDescription;
        CytaVik.Toolkit.Command.IToolkitCommand toolkitCommand = null;
        typeDescription = null;
        bool isBladeOrMove = false;
        try
        {
            // The same exact, case-sensitive test as the other blade/move checks, with exceptions
            // turned into false.
            toolkitCommand = GetIToolkitCommand((CPCDcommand*)command);
            if (toolkitCommand != null)
            {
                typeDescription = toolkitCommand.TypeDescription;
                if (typeDescription == "Blade Scan" || typeDescription == "MoveFeature")
                {
                    isBladeOrMove = true;
                }
            }
        }
        catch (Exception)
        {
            return false;
        }
        return isBladeOrMove;
    }

    /// <summary>
    /// Unlike the cylinder, cone and vector point, the high point and sphere both use the shared
    /// GetTheoMeasMode on CPCDbasic_feature. Changing GetTheoMeasMode affects both.
    /// </summary>
    internal static unsafe int GetHighPointTheoOrMeasMode(CommandTypeH* command, int theo_or_meas)
    {
        return GetTheoMeasMode((CPCDbasic_feature*)command, theo_or_meas);
    }

    /// <summary>
    /// The call returns without effect on command or outArray.
    /// </summary>
    internal static unsafe void ResetSphereOutput(CommandTypeI* command, OutputArray* outArray)
    {
    }

    /// <summary>
    /// 0 is returned for any ExcludeEnd and ExcludeScans.
    /// </summary>
    internal static unsafe int CountSphereExcludedScans(CommandTypeI* command, int ExcludeEnd, int ExcludeScans)
    {
        return 0;
    }

    /// <summary>
    /// Yields 1 for every sphere without inspecting it.
    /// </summary>
    internal static unsafe int GetSphereDefaultCount(CommandTypeI* command)
    {
        return 1;
    }

    internal static unsafe int CountSphereMaskedBits(CommandTypeI* command, CBitVector* mask)
    {
        // The count of masked hits comes from CountMaskedHits on the base command view.
        return CountMaskedHits((CPCDcommand*)command, mask);
    }

    internal static unsafe int GetSphereFeatureCount(CommandTypeI* command)
    {
        // The hit count uses the CPCDbasic_feature view.
        return GetHitCount((CPCDbasic_feature*)command);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSphereEnabled(CommandTypeI* command)
    {
        // Enabled follows HasChildren on the base command view.
        return HasChildren((CPCDcommand*)command);
    }

    /// <summary>
    /// The result buffer is always returned. The fallback GetInstanceGuid reads from the command.
    /// </summary>
    internal static unsafe PCDMISGuid* ReadSphereInstanceGuid(CommandTypeI* command, PCDMISGuid* result)
    {
        PCDMISGuid* returned;
        if (GetIToolkitCommand((CPCDcommand*)command) != null)
        {
            // Only InstanceGUID is read from the toolkit object on this branch.
            Guid guid = ((CytaVik.Toolkit.IObjectDescription)GetIToolkitCommand((CPCDcommand*)command)).InstanceGUID;
            SetGuid(result, guid);
            returned = result;
        }
        else
        {
            GetInstanceGuid((CPCDcommand*)command, result);
            returned = result;
        }
        return returned;
    }

    /// <summary>
    /// The fallback GetCreationGuid ignores the command.
    /// </summary>
    internal static unsafe PCDMISGuid* ReadSphereCreationGuid(CommandTypeI* command, PCDMISGuid* result)
    {
        PCDMISGuid* returned;
        if (GetIToolkitCommand((CPCDcommand*)command) != null)
        {
            Guid guid = ((CytaVik.Toolkit.IObjectDescription)GetIToolkitCommand((CPCDcommand*)command)).CreationGUID;
            SetGuid(result, guid);
            returned = result;
        }
        else
        {
            GetCreationGuid(result);
            returned = result;
        }
        return returned;
    }

    internal static unsafe void SetSphereLanguage(CommandTypeI* command, int language)
    {
        // Sphere calls use CPCDAFSphereContact for language, type info, toggles, schema and step,
        // CPCDAFSphere for format lookup and flags, CPCDsphere_feature for min/max/average and
        // CPCDbasic_feature for theo/meas.
        SetLanguage((CPCDAFSphereContact*)command, language);
    }

    internal static unsafe void ComputeSphereMinMaxAverage(CommandTypeI* command, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        // The cylinder, cone, vector point, high point and plane versions cast to their CPCDAF
        // class, but this one views the sphere as CPCDsphere_feature.
        ComputeMinMaxAverage((CPCDsphere_feature*)command, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static unsafe DTypeInfoObjectList* GetSphereTypeInfoList(CommandTypeI* command)
    {
        // The object list from the sphere contact view is returned without a copy.
        return GetObjectList((CPCDAFSphereContact*)command);
    }

    internal static unsafe int FindSphereFormatIndex(CommandTypeI* command, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        // Format lookup takes the CPCDAFSphere view, and the int passes back unchanged.
        return GetFormatInfo((CPCDAFSphere*)command, FormatInfo, dtype, typeindex);
    }

    internal static unsafe uint GetSphereFlags(CommandTypeI* command)
    {
        // The uint returned as the sphere's flags is the result of SphereDataSize, not of
        // GetFlags.
        return SphereDataSize((CPCDAFSphere*)command);
    }

    internal static unsafe D_TYPES.D_TYPE2* GetSphereToggleData(CommandTypeI* command, D_TYPES.D_TYPE dtype, int typeindex, HandleWrapper* ToggleString, int* ToggleValue)
    {
        return GetToggleData((CPCDAFSphereContact*)command, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static unsafe D_TYPES.D_TYPE2* GetSphereToggleState(CommandTypeI* command, D_TYPES.D_TYPE dtype, int typeindex, HandleWrapper* ToggleString, int* ToggleValue)
    {
        // Toggle state and toggle data both use the sphere contact view but different native
        // routines.
        return GetToggleState((CPCDAFSphereContact*)command, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static unsafe int ValidateSphereSchema(CommandTypeI* command, int Schema)
    {
        // SphereContactSupportsSchema supplies the schema answer unchanged.
        return SphereContactSupportsSchema((CPCDAFSphereContact*)command, Schema);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSphereCommandActive(CommandTypeI* command)
    {
        bool result;
        CytaVik.Toolkit.Command.IToolkitCommand toolkitCommand = null;
        toolkitCommand = GetIToolkitCommand((CPCDcommand*)command);
        // Null toolkit objects reach IsStepExecute unscreened, and exceptions propagate.
        result = IsStepExecute(toolkitCommand);
        return result;
    }

    internal static unsafe int GetSphereStepResult(CommandTypeI* command, int step_number, int mode)
    {
        // This step result comes from opt, where every other step-result method in this file calls
        // RunStep. Its int is returned unchanged.
        return opt((CPCDAFSphereContact*)command, step_number, mode);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSphereBladeOrMoveCommand(CommandTypeI* command)
    {
        string typeDescription;
        CytaVik.Toolkit.Command.IToolkitCommand toolkitCommand = null;
        typeDescription = null;
        bool isBladeOrMove = false;
        try
        {
            // Exceptions give false, and only the exact strings "Blade Scan" or "MoveFeature" give
            // true.
            toolkitCommand = GetIToolkitCommand((CPCDcommand*)command);
            if (toolkitCommand != null)
            {
                typeDescription = toolkitCommand.TypeDescription;
                if (typeDescription == "Blade Scan" || typeDescription == "MoveFeature")
                {
                    isBladeOrMove = true;
                }
            }
        }
        catch (Exception)
        {
            return false;
        }
        return isBladeOrMove;
    }

    /// <summary>
    /// Shares GetTheoMeasMode with the high point.
    /// </summary>
    internal static unsafe int GetSphereTheoOrMeasMode(CommandTypeI* command, int theo_or_meas)
    {
        return GetTheoMeasMode((CPCDbasic_feature*)command, theo_or_meas);
    }

    /// <summary>
    /// The method leaves command and outArray untouched.
    /// </summary>
    internal static unsafe void ResetPlaneOutput(CommandTypeJ* command, OutputArray* outArray)
    {
    }

    /// <summary>
    /// 0 is returned whatever the exclusion arguments are.
    /// </summary>
    internal static unsafe int CountPlaneExcludedScans(CommandTypeJ* command, int ExcludeEnd, int ExcludeScans)
    {
        return 0;
    }

    /// <summary>
    /// Yields 1 for every plane without reading the command.
    /// </summary>
    internal static unsafe int GetPlaneDefaultCount(CommandTypeJ* command)
    {
        return 1;
    }

    internal static unsafe int CountPlaneMaskedBits(CommandTypeJ* command, CBitVector* mask)
    {
        // CountMaskedHits on the base command view supplies the masked count.
        return CountMaskedHits((CPCDcommand*)command, mask);
    }

    internal static unsafe int GetPlaneFeatureCount(CommandTypeJ* command)
    {
        // The hit count comes from the CPCDbasic_feature view.
        return GetHitCount((CPCDbasic_feature*)command);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsPlaneEnabled(CommandTypeJ* command)
    {
        // Enabled is the HasChildren answer for the base command view.
        return HasChildren((CPCDcommand*)command);
    }

    /// <summary>
    /// The result buffer is always returned. The fallback GetInstanceGuid reads from the command.
    /// </summary>
    internal static unsafe PCDMISGuid* ReadPlaneInstanceGuid(CommandTypeJ* command, PCDMISGuid* result)
    {
        PCDMISGuid* returned;
        if (GetIToolkitCommand((CPCDcommand*)command) != null)
        {
            // The toolkit object's InstanceGUID alone is used on this branch.
            Guid guid = ((CytaVik.Toolkit.IObjectDescription)GetIToolkitCommand((CPCDcommand*)command)).InstanceGUID;
            SetGuid(result, guid);
            returned = result;
        }
        else
        {
            GetInstanceGuid((CPCDcommand*)command, result);
            returned = result;
        }
        return returned;
    }

    /// <summary>
    /// The fallback GetCreationGuid ignores the command.
    /// </summary>
    internal static unsafe PCDMISGuid* ReadPlaneCreationGuid(CommandTypeJ* command, PCDMISGuid* result)
    {
        PCDMISGuid* returned;
        if (GetIToolkitCommand((CPCDcommand*)command) != null)
        {
            Guid guid = ((CytaVik.Toolkit.IObjectDescription)GetIToolkitCommand((CPCDcommand*)command)).CreationGUID;
            SetGuid(result, guid);
            returned = result;
        }
        else
        {
            GetCreationGuid(result);
            returned = result;
        }
        return returned;
    }

    internal static unsafe void SetPlaneLanguage(CommandTypeJ* command, int language)
    {
        // Plane calls use CPCDAFPlaneContact for language and type info, and CPCDAFPlane for
        // min/max/average, format lookup and flags.
        SetLanguage((CPCDAFPlaneContact*)command, language);
    }

    internal static unsafe void ComputePlaneMinMaxAverage(CommandTypeJ* command, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        // This takes the CPCDAFPlane view, not the contact view used for language.
        ComputeMinMaxAverage((CPCDAFPlane*)command, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static unsafe DTypeInfoObjectList* GetPlaneTypeInfoList(CommandTypeJ* command)
    {
        // The list pointer from GetObjectList on the plane contact view is returned as given.
        return GetObjectList((CPCDAFPlaneContact*)command);
    }

    internal static unsafe int FindPlaneFormatIndex(CommandTypeJ* command, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        // Format lookup on the CPCDAFPlane view; GetFormatInfo's int is passed back unchanged.
        return GetFormatInfo((CPCDAFPlane*)command, FormatInfo, dtype, typeindex);
    }

    internal static unsafe uint GetPlaneFlags(CommandTypeJ* command)
    {
        // The uint returned as the plane's flags is the result of PlaneDataSize, as the sphere's
        // comes from SphereDataSize.
        return PlaneDataSize((CPCDAFPlane*)command);
    }
}
