// Stand-in for the host program's command, feature and contact functions (CPCDcommand, CPCDAF*, CPCDrecall_align, ...).
using System;
using CytaVik.Toolkit.Command;

static internal unsafe partial class Module1
{
    // ---- The shared routines; the host's member functions below point at them. ----

    /// <summary>Records a hit-generation request (mode and whether it came from outside).</summary>
    internal static void HostGenerateHits(void* i_pContact, int i_Mode, bool i_ExternalCall)
    {
        HostCommand command = HostCommand.Of(i_pContact);
        command.HitGenerationMode = i_Mode;
        command.HitGenerationExternal = i_ExternalCall;
        command.HitGenerations++;
    }

    internal static void HostGenerateContactHits(CPCDAFLineContact* i_pContact, int i_Mode, bool i_ExternalCall)
    {
        HostGenerateHits(i_pContact, i_Mode, i_ExternalCall);
    }

    /// <summary>The CAD value that the host keeps for the feature in this CAD, kind, alignment and coordinate system; 0 when none was made.</summary>
    internal static ulong HostGetBasicFeatureValue(CPCDbasic_feature* i_pFeature, ulong i_hCad, int i_MeasOrTheo, CPCDcommand* i_pAlign, int i_CoorSys)
    {
        HostCommand command = HostCommand.Find(i_pFeature);
        ulong value = 0;
        if (command != null)
        {
            command.CadValues.TryGetValue(Tuple.Create(i_hCad, i_MeasOrTheo, (long)i_pAlign, i_CoorSys), out value);
        }
        return value;
    }

    internal static int HostHitCount(void* i_pCommand)
    {
        HostCommand command = HostCommand.Find(i_pCommand);
        return command != null ? command.Hits.Count : 0;
    }

    /// <summary>Writes the x, y and z of the command's hit at the index (a CPoint3); false when it has no such hit.</summary>
    internal static bool HostHitCenter(void* i_pCommand, int i_Index, CPoint3* o_pCenter)
    {
        HostCommand command = HostCommand.Find(i_pCommand);
        if (command == null || i_Index < 0 || i_Index >= command.Hits.Count)
        {
            return false;
        }
        double* xyz = (double*)o_pCenter;
        for (int i = 0; i < 3; i++)
        {
            xyz[i] = command.Hits[i_Index][i];
        }
        return true;
    }

    internal static void HostSetLanguage(void* i_pCommand, int i_Language)
    {
        HostCommand.Of(i_pCommand).Language = i_Language;
    }

    /// <summary>The command's mode for the theoretical or the measured values; 0 when none is set.</summary>
    internal static int HostTheoMeasMode(void* i_pCommand, int i_TheoOrMeas)
    {
        HostCommand command = HostCommand.Find(i_pCommand);
        int mode = 0;
        if (command != null)
        {
            command.TheoMeasModes.TryGetValue(i_TheoOrMeas, out mode);
        }
        return mode;
    }

    /// <summary>Runs one step of the command: records it and answers how many steps have run.</summary>
    internal static int HostRunStep(void* i_pCommand, int i_StepNumber, int i_Mode)
    {
        HostCommand command = HostCommand.Of(i_pCommand);
        command.StepsRun.Add(new int[] { i_StepNumber, i_Mode });
        return command.StepsRun.Count;
    }

    /// <summary>The data-type record of a toggle field, with its toggle value written out; null when the command has no such field.</summary>
    internal static D_TYPES.D_TYPE2* HostToggleRecord(void* i_pCommand, D_TYPES.D_TYPE i_DType, int i_TypeIndex, ATL.HandleWrapper* o_ToggleString, int* o_ToggleValue)
    {
        HostCommand command = HostCommand.Find(i_pCommand);
        long key = HostCommand.FieldKey((int)i_DType, i_TypeIndex);
        long record;
        if (command == null || !command.TypeRecords.TryGetValue(key, out record))
        {
            return null;
        }
        int toggleValue;
        if (o_ToggleValue != null && command.ToggleValues.TryGetValue(key, out toggleValue))
        {
            *o_ToggleValue = toggleValue;
        }
        return (D_TYPES.D_TYPE2*)record;
    }

    /// <summary>1 when the command has a data-type record for the field, else 0.</summary>
    internal static int HostFormatInfo(void* i_pCommand, DTypeInfoFormat* o_FormatInfo, D_TYPES.D_TYPE i_DType, int i_TypeIndex)
    {
        HostCommand command = HostCommand.Find(i_pCommand);
        return command != null && command.TypeRecords.ContainsKey(HostCommand.FieldKey((int)i_DType, i_TypeIndex)) ? 1 : 0;
    }

    internal static DTypeInfoObjectList* HostObjectList(void* i_pCommand)
    {
        HostCommand command = HostCommand.Find(i_pCommand);
        return command != null ? (DTypeInfoObjectList*)command.ObjectList : null;
    }

    /// <summary>
    /// Largest, smallest and average of the command's hits projected on the vector in_vect (three
    /// doubles); all 0 without hits.
    /// </summary>
    internal static void HostMeasureStats(void* i_pCommand, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        HostCommand command = HostCommand.Find(i_pCommand);
        double max = 0.0, min = 0.0, sum = 0.0;
        int count = command != null ? command.Hits.Count : 0;
        for (int i = 0; i < count; i++)
        {
            double[] hit = command.Hits[i];
            double d = hit[0] * in_vect[0] + hit[1] * in_vect[1] + hit[2] * in_vect[2];
            if (i == 0 || d > max)
            {
                max = d;
            }
            if (i == 0 || d < min)
            {
                min = d;
            }
            sum += d;
        }
        *out_max = max;
        *out_min = min;
        *out_ave = count > 0 ? sum / count : 0.0;
    }

    // ---- CPCDcommand ----

    internal static void mark_me_and_my_align(CPCDcommand* i_pCommand, int same_or_new_align)
    {
        HostCommand.Of(i_pCommand).AlignMark = same_or_new_align;
    }

    /// <summary>The number of the command's hits whose bit is set in the mask.</summary>
    internal static int CountMaskedHits(CPCDcommand* i_pCommand, CBitVector* mask)
    {
        HostCommand command = HostCommand.Find(i_pCommand);
        System.Collections.BitArray bits;
        if (command == null || !HostCommand.s_BitVectors.TryGetValue((long)mask, out bits))
        {
            return 0;
        }
        int count = 0;
        for (int i = 0; i < command.Hits.Count && i < bits.Length; i++)
        {
            if (bits[i])
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>True when the command has child commands.</summary>
    internal static bool HasChildren(CPCDcommand* i_pCommand)
    {
        HostCommand command = HostCommand.Find(i_pCommand);
        return command != null && command.Children.Count > 0;
    }

    /// <summary>Writes the command's own instance GUID.</summary>
    internal static PCDMISGuid* GetInstanceGuid(CPCDcommand* i_pCommand, PCDMISGuid* o_pGuid)
    {
        SetGuid(o_pGuid, HostCommand.Of(i_pCommand).InstanceGuid);
        return o_pGuid;
    }

    /// <summary>The creation GUID of a command made natively: it has none, so the null GUID.</summary>
    internal static PCDMISGuid* GetCreationGuid(PCDMISGuid* o_pGuid)
    {
        SetGuid(o_pGuid, Guid.Empty);
        return o_pGuid;
    }

    internal static uint GetHitCount(CPCDcommand* i_pCommand)
    {
        return (uint)HostHitCount(i_pCommand);
    }

    internal static D_TYPES.D_TYPE2* GetToggleData(CPCDcommand* i_pCommand, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pCommand, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static int GetTheoMeasMode(CPCDcommand* i_pCommand, int theo_or_meas)
    {
        return HostTheoMeasMode(i_pCommand, theo_or_meas);
    }

    internal static void ComputeMinMaxAverage(CPCDcommand* i_pCommand, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        HostMeasureStats(i_pCommand, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    // ---- CPCDbasic_feature, CPCDcircle_feature ----

    /// <summary>The number of the feature's hits.</summary>
    internal static int GetHitCount(CPCDbasic_feature* i_pFeature)
    {
        return HostHitCount(i_pFeature);
    }

    internal static int GetHitCount(CPCDcircle_feature* i_pFeature)
    {
        return HostHitCount(i_pFeature);
    }

    internal static void ComputeMinMaxAverage(CPCDcircle_feature* i_pFeature, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        HostMeasureStats(i_pFeature, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    // ---- CPCDrecall_align ----

    /// <summary>The recall alignment's measured mode.</summary>
    internal static int GetMeasuredMode(CPCDrecall_align* i_pAlign)
    {
        HostCommand command = HostCommand.Find(i_pAlign);
        return command != null ? command.RecallMode : 0;
    }

    internal static void SetLanguage(CPCDrecall_align* i_pAlign, int language)
    {
        HostSetLanguage(i_pAlign, language);
    }

    internal static int GetFormatInfo(CPCDrecall_align* i_pAlign, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return HostFormatInfo(i_pAlign, FormatInfo, dtype, typeindex);
    }

    internal static D_TYPES.D_TYPE2* GetToggleData(CPCDrecall_align* i_pAlign, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pAlign, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static D_TYPES.D_TYPE2* GetToggleState(CPCDrecall_align* i_pAlign, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pAlign, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static int RunStep(CPCDrecall_align* i_pAlign, int step_number, int mode)
    {
        return HostRunStep(i_pAlign, step_number, mode);
    }

    // ---- CPCDAFLine, CPCDAFLineContact ----

    internal static void SetLanguage(CPCDAFLineContact* i_pContact, int language)
    {
        HostSetLanguage(i_pContact, language);
    }

    internal static void ComputeMinMaxAverage(CPCDAFLine* i_pLine, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        HostMeasureStats(i_pLine, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static DTypeInfoObjectList* GetObjectList(CPCDAFLineContact* i_pContact)
    {
        return HostObjectList(i_pContact);
    }

    internal static int GetFormatInfo(CPCDAFLine* i_pLine, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return HostFormatInfo(i_pLine, FormatInfo, dtype, typeindex);
    }

    internal static D_TYPES.D_TYPE2* GetToggleData(CPCDAFLineContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static D_TYPES.D_TYPE2* GetToggleState(CPCDAFLineContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static int RunStep(CPCDAFLineContact* i_pContact, int step_number, int mode)
    {
        return HostRunStep(i_pContact, step_number, mode);
    }

    internal static int GetTheoMeasMode(CPCDAFLineContact* i_pContact, int theo_or_meas)
    {
        return HostTheoMeasMode(i_pContact, theo_or_meas);
    }

    // ---- CPCDAFCircle, CPCDAFCircleContact ----

    internal static void SetLanguage(CPCDAFCircleContact* i_pContact, int language)
    {
        HostSetLanguage(i_pContact, language);
    }

    internal static DTypeInfoObjectList* GetObjectList(CPCDAFCircleContact* i_pContact)
    {
        return HostObjectList(i_pContact);
    }

    internal static int GetFormatInfo(CPCDAFCircle* i_pCircle, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return HostFormatInfo(i_pCircle, FormatInfo, dtype, typeindex);
    }

    internal static D_TYPES.D_TYPE2* GetToggleData(CPCDAFCircleContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static D_TYPES.D_TYPE2* GetToggleState(CPCDAFCircleContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static int RunStep(CPCDAFCircleContact* i_pContact, int step_number, int mode)
    {
        return HostRunStep(i_pContact, step_number, mode);
    }

    internal static int GetTheoMeasMode(CPCDAFCircleContact* i_pContact, int theo_or_meas)
    {
        return HostTheoMeasMode(i_pContact, theo_or_meas);
    }

    // ---- CPCDAFPlaneContact ----

    internal static void GenerateHits(CPCDAFPlaneContact* i_pContact, int mode, bool bExternalCallToGenerateHits)
    {
        HostGenerateHits(i_pContact, mode, bExternalCallToGenerateHits);
    }
}
