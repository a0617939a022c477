static internal partial class Module1
{
    internal static unsafe void DestroyRange(std.NativeBlock16H* _First, std.NativeBlock16H* _Last, std.VectorBase* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        // Elements with a destructor are destroyed one at a time, front to back; the storage
        // itself stays with the vector.
        for (; _First != _Last; ++_First)
        {
            DestroyElement(_Al, _First);
        }
    }

    internal static unsafe std.ElementPointer* AssignFromNarrowString(std.ElementPointer* @this, sbyte* _Ptr, ulong _Count)
    {
        // Layout as in TidyElementPointer: the text inline from +0 while the capacity at +24 is
        // below 16, else a block pointer at +0; the length at +16. The terminating null is always
        // written after the _Count characters.
        byte* pText = (byte*)@this;
        ulong* pSize = (ulong*)(pText + 16);
        ulong* pCapacity = (ulong*)(pText + 24);
        byte* pData = (*pCapacity) >= 16ul ? (*(byte**)pText) : pText;
        if (_Count <= (*pCapacity))
        {
            memmove(pData, _Ptr, _Count);
        }
        else
        {
            byte* pBlock = (byte*)AllocateByteBlock(_Count + 1ul, null);
            memcpy(pBlock, _Ptr, _Count);
            if ((*pCapacity) >= 16ul)
            {
                delete(pData);
            }
            (*(byte**)pText) = pBlock;
            (*pCapacity) = _Count;
            pData = pBlock;
        }
        (*pSize) = _Count;
        pData[_Count] = 0;
        return @this;
    }

    internal static unsafe void InitSharedConfig(std.SharedConfigBase* @this)
    {
        // An empty shared pointer: no object and no control block.
        ((long*)@this)[0] = 0L;
        ((long*)@this)[1] = 0L;
    }
}
