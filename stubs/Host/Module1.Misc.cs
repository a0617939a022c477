// Stand-in for the host program's construction, cylinder, cone, vector point, high point, sphere and plane feature functions, command destructors, DTypeInfo maps and libraries, and a few geometry and Win32 helpers.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

static internal unsafe partial class Module1
{
    // ---- Shared routines of this file; the host's member functions below point at them. ----

    /// <summary>The command's type flags.</summary>
    internal static uint HostFlags(void* i_pCommand)
    {
        HostCommand command = HostCommand.Find(i_pCommand);
        return command != null ? command.Flags : 0u;
    }

    /// <summary>1 when the file schema can hold the command (it is not older than the command), else 0.</summary>
    internal static int HostSupportsSchema(void* i_pCommand, int i_Schema)
    {
        HostCommand command = HostCommand.Find(i_pCommand);
        int minSchema = command != null ? command.MinSchema : 0;
        return i_Schema >= minSchema ? 1 : 0;
    }

    /// <summary>Destructing a native command drops what the host keeps about it.</summary>
    internal static void HostDestructCommand(void* i_pCommand)
    {
        HostCommand.Remove(i_pCommand);
    }

    // ---- CPCDcommand, CPCDbasic_feature, CPCDcons_set (constructions) ----

    internal static int SupportsSchema(CPCDcommand* i_pCommand, int Schema)
    {
        return HostSupportsSchema(i_pCommand, Schema);
    }

    internal static D_TYPES.D_TYPE2* GetToggleData(CPCDbasic_feature* i_pFeature, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pFeature, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static int GetTheoMeasMode(CPCDbasic_feature* i_pFeature, int theo_or_meas)
    {
        return HostTheoMeasMode(i_pFeature, theo_or_meas);
    }

    internal static void SetLanguage(CPCDcons_set* i_pConstruction, int language)
    {
        HostSetLanguage(i_pConstruction, language);
    }

    internal static void ComputeMinMaxAverage(CPCDcons_set* i_pConstruction, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        HostMeasureStats(i_pConstruction, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static DTypeInfoObjectList* GetObjectList(CPCDcons_set* i_pConstruction)
    {
        return HostObjectList(i_pConstruction);
    }

    internal static int GetFormatInfo(CPCDcons_set* i_pConstruction, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return HostFormatInfo(i_pConstruction, FormatInfo, dtype, typeindex);
    }

    internal static uint GetFlags(CPCDcons_set* i_pConstruction)
    {
        return HostFlags(i_pConstruction);
    }

    internal static D_TYPES.D_TYPE2* GetToggleData(CPCDcons_set* i_pConstruction, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pConstruction, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static int RunStep(CPCDcons_set* i_pConstruction, int step_number, int mode)
    {
        return HostRunStep(i_pConstruction, step_number, mode);
    }

    internal static int GetTheoMeasMode(CPCDcons_set* i_pConstruction, int theo_or_meas)
    {
        return HostTheoMeasMode(i_pConstruction, theo_or_meas);
    }

    // ---- CPCDcylinder_feature, CPCDAFCylinder, CPCDAFCylinderContact ----

    internal static int GetHitCount(CPCDcylinder_feature* i_pFeature)
    {
        return HostHitCount(i_pFeature);
    }

    internal static void SetLanguage(CPCDAFCylinderContact* i_pContact, int language)
    {
        HostSetLanguage(i_pContact, language);
    }

    internal static void ComputeMinMaxAverage(CPCDAFCylinder* i_pCylinder, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        HostMeasureStats(i_pCylinder, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static DTypeInfoObjectList* GetObjectList(CPCDAFCylinderContact* i_pContact)
    {
        return HostObjectList(i_pContact);
    }

    internal static int GetFormatInfo(CPCDAFCylinder* i_pCylinder, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return HostFormatInfo(i_pCylinder, FormatInfo, dtype, typeindex);
    }

    internal static D_TYPES.D_TYPE2* GetToggleData(CPCDAFCylinderContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static D_TYPES.D_TYPE2* GetToggleState(CPCDAFCylinderContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static int RunStep(CPCDAFCylinderContact* i_pContact, int step_number, int mode)
    {
        return HostRunStep(i_pContact, step_number, mode);
    }

    internal static int GetTheoMeasMode(CPCDAFCylinderContact* i_pContact, int theo_or_meas)
    {
        return HostTheoMeasMode(i_pContact, theo_or_meas);
    }

    // ---- CPCDAFCone, CPCDAFConeContact ----

    internal static void SetLanguage(CPCDAFConeContact* i_pContact, int language)
    {
        HostSetLanguage(i_pContact, language);
    }

    internal static void ComputeMinMaxAverage(CPCDAFCone* i_pCone, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        HostMeasureStats(i_pCone, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static DTypeInfoObjectList* GetObjectList(CPCDAFConeContact* i_pContact)
    {
        return HostObjectList(i_pContact);
    }

    internal static int GetFormatInfo(CPCDAFCone* i_pCone, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return HostFormatInfo(i_pCone, FormatInfo, dtype, typeindex);
    }

    internal static D_TYPES.D_TYPE2* GetToggleData(CPCDAFConeContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static D_TYPES.D_TYPE2* GetToggleState(CPCDAFConeContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static int RunStep(CPCDAFConeContact* i_pContact, int step_number, int mode)
    {
        return HostRunStep(i_pContact, step_number, mode);
    }

    internal static int GetTheoMeasMode(CPCDAFConeContact* i_pContact, int theo_or_meas)
    {
        return HostTheoMeasMode(i_pContact, theo_or_meas);
    }

    // ---- CPCDAFVectorPoint, CPCDAFVectorPointContact ----

    internal static void SetLanguage(CPCDAFVectorPointContact* i_pContact, int language)
    {
        HostSetLanguage(i_pContact, language);
    }

    internal static void ComputeMinMaxAverage(CPCDAFVectorPoint* i_pPoint, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        HostMeasureStats(i_pPoint, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static DTypeInfoObjectList* GetObjectList(CPCDAFVectorPointContact* i_pContact)
    {
        return HostObjectList(i_pContact);
    }

    internal static int GetFormatInfo(CPCDAFVectorPoint* i_pPoint, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return HostFormatInfo(i_pPoint, FormatInfo, dtype, typeindex);
    }

    internal static uint GetFlags(CPCDAFVectorPoint* i_pPoint)
    {
        return HostFlags(i_pPoint);
    }

    internal static D_TYPES.D_TYPE2* GetToggleData(CPCDAFVectorPointContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static D_TYPES.D_TYPE2* GetToggleState(CPCDAFVectorPointContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static int RunStep(CPCDAFVectorPointContact* i_pContact, int step_number, int mode)
    {
        return HostRunStep(i_pContact, step_number, mode);
    }

    internal static int GetTheoMeasMode(CPCDAFVectorPointContact* i_pContact, int theo_or_meas)
    {
        return HostTheoMeasMode(i_pContact, theo_or_meas);
    }

    // ---- CPCDAFHighPoint, CPCDAFHighPointContact ----

    internal static void SetLanguage(CPCDAFHighPointContact* i_pContact, int language)
    {
        HostSetLanguage(i_pContact, language);
    }

    internal static void ComputeMinMaxAverage(CPCDAFHighPoint* i_pPoint, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        HostMeasureStats(i_pPoint, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static DTypeInfoObjectList* GetObjectList(CPCDAFHighPointContact* i_pContact)
    {
        return HostObjectList(i_pContact);
    }

    internal static int GetFormatInfo(CPCDAFHighPoint* i_pPoint, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return HostFormatInfo(i_pPoint, FormatInfo, dtype, typeindex);
    }

    internal static uint GetFlags(CPCDAFHighPoint* i_pPoint)
    {
        return HostFlags(i_pPoint);
    }

    internal static D_TYPES.D_TYPE2* GetToggleData(CPCDAFHighPointContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static D_TYPES.D_TYPE2* GetToggleState(CPCDAFHighPointContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static int RunStep(CPCDAFHighPointContact* i_pContact, int step_number, int mode)
    {
        return HostRunStep(i_pContact, step_number, mode);
    }

    // ---- CPCDsphere_feature, CPCDAFSphere, CPCDAFSphereContact ----

    internal static void SetLanguage(CPCDAFSphereContact* i_pContact, int language)
    {
        HostSetLanguage(i_pContact, language);
    }

    internal static void ComputeMinMaxAverage(CPCDsphere_feature* i_pFeature, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        HostMeasureStats(i_pFeature, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static DTypeInfoObjectList* GetObjectList(CPCDAFSphereContact* i_pContact)
    {
        return HostObjectList(i_pContact);
    }

    internal static int GetFormatInfo(CPCDAFSphere* i_pSphere, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return HostFormatInfo(i_pSphere, FormatInfo, dtype, typeindex);
    }

    internal static D_TYPES.D_TYPE2* GetToggleData(CPCDAFSphereContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static D_TYPES.D_TYPE2* GetToggleState(CPCDAFSphereContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static int opt(CPCDAFSphereContact* i_pContact, int step_number, int mode)
    {
        return HostRunStep(i_pContact, step_number, mode);
    }

    // ---- CPCDAFPlane, CPCDAFPlaneContact ----

    internal static void SetLanguage(CPCDAFPlaneContact* i_pContact, int language)
    {
        HostSetLanguage(i_pContact, language);
    }

    internal static void ComputeMinMaxAverage(CPCDAFPlane* i_pPlane, double* in_vect, double* out_max, double* out_min, double* out_ave, DeviationResults* out_dev, myOwnForMaxMinDev* max_dev, myOwnForMaxMinDev* min_dev)
    {
        HostMeasureStats(i_pPlane, in_vect, out_max, out_min, out_ave, out_dev, max_dev, min_dev);
    }

    internal static DTypeInfoObjectList* GetObjectList(CPCDAFPlaneContact* i_pContact)
    {
        return HostObjectList(i_pContact);
    }

    internal static int GetFormatInfo(CPCDAFPlane* i_pPlane, DTypeInfoFormat* FormatInfo, D_TYPES.D_TYPE dtype, int typeindex)
    {
        return HostFormatInfo(i_pPlane, FormatInfo, dtype, typeindex);
    }

    internal static D_TYPES.D_TYPE2* PlaneContactGetTypeInfo(CPCDAFPlaneContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static D_TYPES.D_TYPE2* PlaneContactGetTypeRecord(CPCDAFPlaneContact* i_pContact, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
    {
        return HostToggleRecord(i_pContact, dtype, typeindex, ToggleString, ToggleValue);
    }

    internal static int PlaneContactProcessStep(CPCDAFPlaneContact* i_pContact, int step_number, int mode)
    {
        return HostRunStep(i_pContact, step_number, mode);
    }

    internal static int PlaneContactGetTheoMeasMode(CPCDAFPlaneContact* i_pContact, int theo_or_meas)
    {
        return HostTheoMeasMode(i_pContact, theo_or_meas);
    }

    // ---- Destructors of the native command kinds ----

    internal static void DestructCommandTypeA(CommandTypeA* i_pCommand)
    {
        HostDestructCommand(i_pCommand);
    }

    internal static void DestructOpaqueBlockMedium(OpaqueBlockMedium* i_pCommand)
    {
        HostDestructCommand(i_pCommand);
    }

    internal static void DestructCommandTypeC(CommandTypeC* i_pCommand)
    {
        HostDestructCommand(i_pCommand);
    }

    internal static void DestructCommandTypeK(CommandTypeK* i_pCommand)
    {
        HostDestructCommand(i_pCommand);
    }

    internal static void DestructOpaqueBlockLarge(OpaqueBlockLarge* i_pCommand)
    {
        HostDestructCommand(i_pCommand);
    }

    internal static void DestructCommandTypeE(CommandTypeE* i_pCommand)
    {
        HostDestructCommand(i_pCommand);
    }

    internal static void DestructCommandTypeF(CommandTypeF* i_pCommand)
    {
        HostDestructCommand(i_pCommand);
    }

    internal static void DestructCommandTypeG(CommandTypeG* i_pCommand)
    {
        HostDestructCommand(i_pCommand);
    }

    internal static void DestructCommandTypeH(CommandTypeH* i_pCommand)
    {
        HostDestructCommand(i_pCommand);
    }

    internal static void DestructCommandTypeI(CommandTypeI* i_pCommand)
    {
        HostDestructCommand(i_pCommand);
    }

    internal static void DestructCommandTypeJ(CommandTypeJ* i_pCommand)
    {
        HostDestructCommand(i_pCommand);
    }

    // ---- DTypeInfo: the name-to-list map and the type-information library ----

    /// <summary>The entries (CAssoc*) of each DTypeInfoListMap, by map address and key.</summary>
    private static readonly Dictionary<long, Dictionary<string, long>> s_DTypeInfoListMaps = new Dictionary<long, Dictionary<string, long>>();

    /// <summary>The list of each object type of each DTypeInformationLibrary, by library address.</summary>
    private static readonly Dictionary<long, Dictionary<int, long>> s_DTypeInfoLibraries = new Dictionary<long, Dictionary<int, long>>();

    /// <summary>
    /// The value slot of the key's entry; a missing entry is added (key copied, value null) first.
    /// </summary>
    internal static DTypeInfoObjectList** GetPairValueSlot(DTypeInfoListMap* i_pMap, char* key)
    {
        Dictionary<string, long> entries;
        if (!s_DTypeInfoListMaps.TryGetValue((long)i_pMap, out entries))
        {
            entries = new Dictionary<string, long>();
            s_DTypeInfoListMaps[(long)i_pMap] = entries;
        }
        string name = new string(key);
        long entry;
        if (!entries.TryGetValue(name, out entry))
        {
            DTypeInfoListMap.CAssoc* assoc = (DTypeInfoListMap.CAssoc*)Marshal.AllocHGlobal(sizeof(DTypeInfoListMap.CAssoc));
            SetAssocKey(assoc, key);
            assoc->pair.value = null;
            assoc->next = null;
            entry = (long)assoc;
            entries[name] = entry;
        }
        return &((DTypeInfoListMap.CAssoc*)entry)->pair.value;
    }

    /// <summary>The library's list for the object type; the library makes it (empty) on first request.</summary>
    internal static DTypeInfoObjectList* GetObjectInfoListBase(DTypeInformationLibraryBase* i_pLibrary, int ObjectType)
    {
        Dictionary<int, long> lists;
        if (!s_DTypeInfoLibraries.TryGetValue((long)i_pLibrary, out lists))
        {
            lists = new Dictionary<int, long>();
            s_DTypeInfoLibraries[(long)i_pLibrary] = lists;
        }
        long list;
        if (!lists.TryGetValue(ObjectType, out list))
        {
            list = (long)Marshal.AllocHGlobal(sizeof(DTypeInfoObjectList));
            lists[ObjectType] = list;
        }
        return (DTypeInfoObjectList*)list;
    }

    // ---- Generic arrays and geometry ----

    /// <summary>The address of item i, or null when i is outside the array.</summary>
    internal static void* CPCDGenArray_Item(CPCDGenArray* i_pArray, int i)
    {
        if (i < 0 || i >= i_pArray->count)
        {
            return null;
        }
        return i_pArray->data + (long)i * i_pArray->itemSize;
    }

    internal static double DisVector_LengthSquared(DisVector* i_pVector)
    {
        return (double)i_pVector->x * i_pVector->x + (double)i_pVector->y * i_pVector->y + (double)i_pVector->z * i_pVector->z;
    }

    /// <summary>Component j (0 x, 1 y, 2 z) of the vector.</summary>
    internal static double GetComponent(VectorBase3* i_pVector, int j)
    {
        return (&i_pVector->x)[j];
    }

    internal static void CopyVectorComponents(VectorBase3* o_pVector, VectorBase3* i_pVector)
    {
        o_pVector->x = i_pVector->x;
        o_pVector->y = i_pVector->y;
        o_pVector->z = i_pVector->z;
    }

    internal static void SetPointBaseFromPoint(PointBase* o_pPoint, Point* i_pPoint)
    {
        o_pPoint->x = (float)i_pPoint->x;
        o_pPoint->y = (float)i_pPoint->y;
        o_pPoint->z = (float)i_pPoint->z;
    }

    internal static void StoreCoordinates(Association* o_pPoint, float x, float y, float z)
    {
        o_pPoint->point.x = x;
        o_pPoint->point.y = y;
        o_pPoint->point.z = z;
    }

    // ---- Win32 and the host's assert hook ----

    /// <summary>
    /// No window is shown: the text goes to the trace and the box answers with its default button
    /// (MB_DEFBUTTON1..4 of the button set that uType names).
    /// </summary>
    internal static int MessageBoxW(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
    {
        int[][] buttons =
        {
            new[] { 1 },        // MB_OK: IDOK
            new[] { 1, 2 },     // MB_OKCANCEL: IDOK, IDCANCEL
            new[] { 3, 4, 5 },  // MB_ABORTRETRYIGNORE: IDABORT, IDRETRY, IDIGNORE
            new[] { 6, 7, 2 },  // MB_YESNOCANCEL: IDYES, IDNO, IDCANCEL
            new[] { 6, 7 },     // MB_YESNO: IDYES, IDNO
            new[] { 4, 2 },     // MB_RETRYCANCEL: IDRETRY, IDCANCEL
            new[] { 2, 10, 11 } // MB_CANCELTRYCONTINUE: IDCANCEL, IDTRYAGAIN, IDCONTINUE
        };
        // Unlike Win32 MessageBoxW, which waits for the user and returns the button they click,
        // this stub returns at once. It ignores hWnd and reads only two parts of uType: the low
        // four bits, which pick the button set, and bits 8 to 11, which pick the default button.
        // Icon, modality and other flags change nothing here. A low nibble past 6 falls back to
        // the MB_OK set.
        int[] set = buttons[(uType & 0xF) < buttons.Length ? (int)(uType & 0xF) : 0];
        int defaultButton = (int)((uType >> 8) & 0xF);
        Trace.WriteLine((lpCaption != null ? new string(lpCaption) + ": " : "") + (lpText != null ? new string(lpText) : ""));
        // For uType 0x103 (MB_YESNOCANCEL with MB_DEFBUTTON2) the set is {6, 7, 2} and the index
        // is 1, so the answer is 7, IDNO. A default-button index past the set's end, such as
        // MB_DEFBUTTON3 with MB_YESNO, gives the set's last button. The Win32 call returns 0 on
        // failure, but this stub never answers 0.
        return set[Math.Min(defaultButton, set.Length - 1)];
    }

    /// <summary>The host's report of a value changed by narrowing to 32 bits: written to the trace.</summary>
    internal static void NoNarrowingFunctionAsserts(sbyte* File, int lineNum)
    {
        Trace.WriteLine("Narrowing changed a value at " + (File != null ? new string(File) : "?") + "(" + lineNum + ")");
    }
}
