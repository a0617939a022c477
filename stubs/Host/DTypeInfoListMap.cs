// Stand-in for the host's map from a name (CString) to a DTypeInfoObjectList*; its entries are kept per map address by Module1.GetPairValueSlot.
using System.Runtime.InteropServices;

internal struct DTypeInfoListMap
{
    /// <summary>One entry: the key (a CString) at +0 and the list pointer at +8.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct CPair
    {
        internal ATL.HandleWrapper key;
        internal DTypeInfoObjectList* value;
    }

    /// <summary>The map's node: the entry at +0, then the next node of the same hash bucket.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct CAssoc
    {
        internal CPair pair;
        internal CAssoc* next;
    }
}
