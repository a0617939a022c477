// Stand-in for the host's routines on data-type information lists.
static internal unsafe partial class Module1
{
    /// <summary>
    /// The list's deleting destructor: the stand-in list owns nothing, so only its own block is
    /// freed, and only when bit 0 of the flags asks for it.
    /// </summary>
    internal static void* niq(DTypeInfoObjectList* i_pList, uint i_Flags)
    {
        if ((i_Flags & 1u) != 0u)
        {
            delete((void*)i_pList);
        }
        return (void*)i_pList;
    }
}
