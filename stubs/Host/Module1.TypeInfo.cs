// Stand-in for the host's routines on data-type information lists and the host's type-information library.
using System.Collections.Generic;

static internal unsafe partial class Module1
{
    /// <summary>The entries (data type, type index) of each list, by list address.</summary>
    private static readonly Dictionary<long, List<KeyValuePair<int, int>>> s_DTypeInfoEntries = new Dictionary<long, List<KeyValuePair<int, int>>>();
    private static DTypeInformationLibrary* s_pTypeInfoLibrary;

    /// <summary>
    /// The list's deleting destructor: drops the list's entries, and frees its own block only when
    /// bit 0 of the flags asks for it.
    /// </summary>
    internal static void* DeleteDTypeInfoObjectList(DTypeInfoObjectList* i_pList, uint i_Flags)
    {
        lock (s_DTypeInfoEntries)
        {
            s_DTypeInfoEntries.Remove((long)i_pList);
        }
        if ((i_Flags & 1u) != 0u)
        {
            delete(i_pList);
        }
        return i_pList;
    }

    /// <summary>The list's entries, in the order added (a live view).</summary>
    internal static List<KeyValuePair<int, int>> GetDTypeInfoEntries(DTypeInfoObjectList* i_pList)
    {
        lock (s_DTypeInfoEntries)
        {
            List<KeyValuePair<int, int>> entries;
            if (!s_DTypeInfoEntries.TryGetValue((long)i_pList, out entries))
            {
                s_DTypeInfoEntries[(long)i_pList] = entries = new List<KeyValuePair<int, int>>();
            }
            return entries;
        }
    }

    /// <summary>Adds an entry for the data type and type index at the end of the list.</summary>
    internal static void AddDTypeInfo(DTypeInfoObjectList* i_pList, D_TYPES.D_TYPE dtype, int typeindex)
    {
        GetDTypeInfoEntries(i_pList).Add(new KeyValuePair<int, int>((int)dtype, typeindex));
    }

    /// <summary>new DTypeInfoObjectList(other): a list of its own with the same entries.</summary>
    internal static DTypeInfoObjectList* CopyDTypeInfoObjectList(DTypeInfoObjectList* i_pOther)
    {
        DTypeInfoObjectList* list = (DTypeInfoObjectList*)@new((ulong)sizeof(DTypeInfoObjectList));
        GetDTypeInfoEntries(list).AddRange(GetDTypeInfoEntries(i_pOther));
        return list;
    }

    /// <summary>The host's library of data-type information (one for the program).</summary>
    internal static DTypeInformationLibrary* GetDTypeInformationLibrary()
    {
        lock (s_DTypeInfoEntries)
        {
            if (s_pTypeInfoLibrary == null)
            {
                s_pTypeInfoLibrary = (DTypeInformationLibrary*)@new((ulong)sizeof(DTypeInformationLibrary));
            }
            return s_pTypeInfoLibrary;
        }
    }
}
