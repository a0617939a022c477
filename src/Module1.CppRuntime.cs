/*
 * Supplies managed versions of C runtime and standard-library helpers for the native-layout types.
 * These are byte-string search and bounded copy and append, sized allocation with overflow checks,
 * and one-line iterator, allocator and tree-node helpers that read or write the raw pointer held
 * in an iterator's first 8 bytes. Blocks are taken with @new and returned with delete, so a block
 * freed here must come from one of these allocators. It also writes event-log entries, turns an
 * exception into a negative error code, and sets up the ZFNOCLMService client with credentials and
 * an optional proxy taken from byte strings.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using clm_win32;
using clm_win32.services.sap;

internal partial class Module1 {

    /// <summary>
    /// Frees a block that @new took with Marshal.AllocHGlobal. A null block is ignored, as the CRT
    /// does.
    /// </summary>
    internal static unsafe void delete(void* block)
    {
        if (block != null)
        {
            Marshal.FreeHGlobal((IntPtr)block);
        }
    }


    // Raises the allocation failure (std::bad_alloc) as the managed out-of-memory exception.
    internal static void ThrowBadAlloc()
    {
        throw new OutOfMemoryException("bad allocation");
    }


    // Finds the first occurrence of pattern in text (strstr). An empty pattern matches at text;
    // no match, or a null argument, returns null.
    internal static unsafe sbyte* FindSubstring(sbyte* text, sbyte* pattern)
    {
        if (text == null || pattern == null)
        {
            return null;
        }
        if (*pattern == 0)
        {
            return text;
        }
        // Tries each start position in text. The inner loop advances t and p together while they
        // agree and text has not ended, and a match is when p reaches the pattern's terminator.
        // Example: for text "abcabd" and pattern "abd", start 0 stops at 'c' against 'd', while at
        // start 3 p reaches the end, so text + 3 is returned.
        for (sbyte* start = text; *start != 0; start++)
        {
            sbyte* t = start;
            sbyte* p = pattern;
            while (*t != 0 && *t == *p)
            {
                t++;
                p++;
            }
            // A pattern longer than the rest of text stops at text's terminator with *p non-zero,
            // so that start is no match.
            if (*p == 0)
            {
                return start;
            }
        }
        return null;
    }


    // Appends source to the string in destination within size bytes, terminator included.
    // Returns 0, or EINVAL (22) for a null argument, a zero size or an unterminated destination,
    // or ERANGE (34) when the result does not fit; on an error destination becomes empty.
    internal static unsafe int strcat_s(sbyte* destination, ulong size, sbyte* source)
    {
        if (destination == null || size == 0uL)
        {
            return 22;
        }
        if (source == null)
        {
            *destination = 0;
            return 22;
        }
        // Finds the current terminator, looking at no more than size bytes; end == size means no
        // terminator lies inside the buffer.
        ulong end = 0uL;
        while (end < size && destination[end] != 0)
        {
            end++;
        }
        if (end == size)
        {
            *destination = 0;
            return 22;
        }
        ulong i = 0uL;
        // Copies source, terminator included, into the bytes after end, and succeeds once the
        // terminator is written. Example with size 8 and destination "abc": source "defg" fills
        // indexes 3 to 7 and returns 0, while "defgh" reaches index 8 before its terminator, so
        // the loop ends and 34 is returned.
        for (; end + i < size; i++)
        {
            destination[end + i] = source[i];
            if (source[i] == 0)
            {
                return 0;
            }
        }
        *destination = 0;
        // The write just above empties the string by clearing only its first byte; bytes already
        // copied past it stay in the buffer.
        return 34;
    }


    // Copies source into destination within size bytes, terminator included. Returns 0, or
    // EINVAL (22) for a null argument or a zero size, or ERANGE (34) when source does not fit;
    // on an error destination becomes empty.
    internal static unsafe int strcpy_s(sbyte* destination, ulong size, sbyte* source)
    {
        if (destination == null || size == 0uL)
        {
            return 22;
        }
        if (source == null)
        {
            *destination = 0;
            return 22;
        }
        // Copies at most size bytes. Example with size 4: "abc" writes its 3 bytes and terminator
        // and returns 0, while "abcd" fills all 4 bytes with no terminator, so the loop ends and
        // the destination is emptied with 34.
        for (ulong i = 0uL; i < size; i++)
        {
            destination[i] = source[i];
            if (source[i] == 0)
            {
                return 0;
            }
        }
        *destination = 0;
        return 34;
    }


    internal static unsafe void NoOpDestroy(std.jq* target, std.ByteBase* _Comp)
    {
    }

    /// <summary>
    /// Returns the second argument, as PassThroughAllocRef and PassThroughComparer do, while
    /// PassThroughRight returns its first.
    /// </summary>
    internal static unsafe std.ByteBase* PassThroughIterator(std.ByteBase* left, std.ByteBase* _Right)
    {
        return _Right;
    }

    /// <summary>
    /// An iterator here is one raw pointer in its first 8 bytes. This stores _Parg there and
    /// ignores _Pstring, as AssignChar, SetVectorPointer, SetNodePointer and SetListNode do with
    /// their container arguments.
    /// </summary>
    internal static unsafe std.OffsetPointer* AssignPointer(std.OffsetPointer* pointer, sbyte* _Parg, std._Container_base0* _Pstring)
    {
        *(sbyte**)pointer = _Parg;
        return pointer;
    }

    /// <summary>
    /// Moves the raw pointer back one byte, the size of the sbyte it points at; RetreatPointer and
    /// AdvancePointer subtract or add _Off bytes the same way.
    /// </summary>
    internal static unsafe std.OffsetPointer* DecrementPointer(std.OffsetPointer* pointer)
    {
        *(long*)pointer -= 1L;
        return pointer;
    }

    internal static unsafe std.OffsetPointer* RetreatPointer(std.OffsetPointer* pointer, long _Off)
    {
        *(long*)pointer -= _Off;
        return pointer;
    }

    internal static unsafe sbyte* ReadPointer(std.CharIterator* iterator)
    {
        return *(sbyte**)iterator;
    }

    /// <summary>
    /// Compares the two stored pointers as 64-bit integers, so iterators are equal only when they
    /// hold the same address; NodeEquals and VectorPointerEquals do the same.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PointerEquals(std.CharIterator* iterator, std.CharIterator* _Right)
    {
        return *(long*)iterator == *(long*)_Right;
    }

    internal static unsafe void NoOpCopy(std.NativeBlock24C* block, clm.activatable_t* first, clm.activatable_t* last)
    {
    }

    internal static unsafe std.ArrayAllocator* PassThroughAllocRef(std.AllocatorRef* allocator, std.ArrayAllocator* _Right)
    {
        return _Right;
    }

    /// <summary>
    /// Writes the node FindLowerBound returns for _Keyval into the iterator _Pnode, and returns
    /// _Pnode, so the caller gets the result through the pointer it passed.
    /// </summary>
    internal static unsafe std.TreeIterator* FindNodeInto(std.TreeHeader* header, std.TreeIterator* _Pnode, std.ElementPointer* _Keyval)
    {
        std.TreeNode* node = FindLowerBound(header, _Keyval);
        *(std.TreeNode**)_Pnode = node;
        return _Pnode;
    }

    /// <summary>
    /// The header's first 8 bytes hold the head node's address. GetHeadSlot returns that address,
    /// GetLeftSlot the field 8 bytes in and GetRootSlot the field 16 bytes in, each as a TreeNode**
    /// the caller can read or write.
    /// </summary>
    internal static unsafe std.TreeNode** GetHeadSlot(std.TreeHeader* header)
    {
        return (std.TreeNode**)*(long*)header;
    }

    internal static unsafe std.TreeNode** GetRootSlot(std.TreeHeader* header)
    {
        return (std.TreeNode**)(*(long*)header + 16L);
    }

    internal static unsafe std.TreeNode** GetLeftSlot(std.TreeHeader* header)
    {
        return (std.TreeNode**)(*(long*)header + 8L);
    }

    /// <summary>
    /// Orders keys by IsStringLess alone; the comparer object is not consulted.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeyLess(std.KeyComparer* comparer, std.ElementPointer* _Left, std.ElementPointer* _Right)
    {
        return IsStringLess(_Left, _Right);
    }

    internal static unsafe std.KeyComparer* PassThroughComparer(std.ComparerRef* comparerRef, std.KeyComparer* _Right)
    {
        return _Right;
    }

    internal static unsafe std.ComparisonFunctor* PassThroughFunctor(std.ComparisonFunctor* functor)
    {
        return functor;
    }

    /// <summary>
    /// The deleter's first 8 bytes hold the block pointer that is passed to delete.
    /// </summary>
    internal static unsafe void FreeBuffer(std.NodeDeleter* deleter)
    {
        delete(*(void**)deleter);
    }

    internal static unsafe std.TreeIterator* SetNodePointer(std.TreeIterator* iterator, std.TreeNode* _Pnode, std.NodeList* _Plist)
    {
        *(std.TreeNode**)iterator = _Pnode;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NodeEquals(std.TreeIterator* iterator, std.TreeIterator* _Right)
    {
        return *(long*)iterator == *(long*)_Right;
    }

    internal static unsafe std.TreeNode* ReadNode(std.ListNodeIterator* iterator)
    {
        return *(std.TreeNode**)iterator;
    }

    internal static unsafe std.VectorIterator* SetVectorPointer(std.VectorIterator* iterator, clm.activatable_t* _Parg, std._Container_base0* _Pvector)
    {
        *(clm.activatable_t**)iterator = _Parg;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VectorPointerEquals(std.VectorIterator* iterator, std.VectorIterator* _Right)
    {
        return *(long*)iterator == *(long*)_Right;
    }

    internal static unsafe std.ByteBase* PassThroughRight(std.ByteBase* value, std.AllocTag* _Right)
    {
        return value;
    }

    internal static unsafe std.AllocTag* PassThroughAllocTag(std.AllocTag* tag, std.AllocTag* _Al)
    {
        return tag;
    }

    internal static unsafe std.OffsetPointer* AdvancePointer(std.OffsetPointer* pointer, long _Off)
    {
        *(long*)pointer += _Off;
        return pointer;
    }

    internal static unsafe std.CharIterator* AssignChar(std.CharIterator* iterator, sbyte* _Parg, std._Container_base0* _Pstring)
    {
        *(sbyte**)iterator = _Parg;
        return iterator;
    }

    internal static unsafe std.CharIterator* DecrementChar(std.CharIterator* iterator)
    {
        *(long*)iterator -= 1L;
        return iterator;
    }

    /// <summary>
    /// Byte difference of the stored addresses, which is also a count of sbyte elements; for
    /// example, it is 5 when iterator points 5 bytes past _Right.
    /// </summary>
    internal static unsafe long DistanceBetween(std.CharIterator* iterator, std.CharIterator* _Right)
    {
        return *(long*)iterator - *(long*)_Right;
    }

    internal static unsafe void NoOpSwapChars(std.CharIterator* iterator, std.CharIterator* other)
    {
    }

    /// <summary>
    /// 43506471871956489 is ulong.MaxValue divided by 424 and rounded down, the largest count
    /// AllocateBlock can multiply by its 424-byte element size without overflow; MaxBlockCount,
    /// MaxRawCount and MaxAllocSize return the same value.
    /// </summary>
    internal static unsafe ulong MaxAllocationCount(std.NativeBlock24C* block)
    {
        return 43506471871956489uL;
    }

    internal static unsafe std.ArrayAllocator* PassThroughAllocState(std.ArrayAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Copies the header's first pointer, the head node's address, into result.
    /// </summary>
    internal static unsafe std.TreeIterator* CopyNodeTo(std.TreeHeader* header, std.TreeIterator* result)
    {
        *(std.TreeNode**)result = *(std.TreeNode**)header;
        return result;
    }

    internal static unsafe std.ElementPointer* PassThroughValue(std.TreeHeader* header, std.ElementPointer* _Val)
    {
        return _Val;
    }

    internal static unsafe void FreeNode(std.NodeDeleter* deleter, std.TreeNode* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe std.NodeAllocatorRef* PassThroughDeallocator(std.NodeDeleter* deleter, std.NodeAllocatorRef* allocator)
    {
        return allocator;
    }

    internal static unsafe void FreeNodes(std.NodeAllocatorRef* allocator, std.TreeNode* _Ptr, ulong _Count)
    {
        delete(_Ptr);
    }

    internal static unsafe std.TreeNode** CastToSlot(std.TreeNode* _Pnode)
    {
        return (std.TreeNode**)_Pnode;
    }

    internal static unsafe std.ListNodeIterator* SetListNode(std.ListNodeIterator* iterator, std.TreeNode* _Pnode, std.NodeList* _Plist)
    {
        *(std.TreeNode**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// Maps _Mode bit by bit: a clear value 1 adds 4, a clear value 2 adds 2, a set value 8 adds 8
    /// and a set value 4 adds 16. Example: _Mode 1 gives 2, 3 gives 0, 0 gives 6 and 12 gives 30.
    /// </summary>
    internal static unsafe int ConvertOpenMode(std.OpenModeFlags* flags, int _Mode)
    {
        int mode = 0;
        if ((_Mode & 1) == 0)
        {
            mode |= 4;
        }
        if ((_Mode & 2) == 0)
        {
            mode |= 2;
        }
        if ((_Mode & 8) != 0)
        {
            mode |= 8;
        }
        if ((_Mode & 4) != 0)
        {
            mode |= 16;
        }
        return mode;
    }

    /// <summary>
    /// Reports every pair as not unequal, whatever the pointers; AlwaysTrue and AlwaysTrueAlloc
    /// give true for every pair.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqual(std.ByteBase* _Left, std.ByteBase* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrue(std.ByteBase* _Left, std.ByteBase* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrueAlloc(std.AllocTag* left, std.AllocTag* right)
    {
        return true;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag DefaultIteratorTag(clm.activatable_t* first, clm.activatable_t* last)
    {
        return new std._Nonscalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Forwards the range, destination and allocator to odw with 0 and a default iterator tag, and
    /// returns odw's result.
    /// </summary>
    internal static unsafe clm.activatable_t* MoveRange(clm.activatable_t* _First, clm.activatable_t* _Last, clm.activatable_t* _Dest, std.ArrayAllocator* _Al)
    {
        return odw(_First, _Last, _Dest, _Al, 0L, new std._Nonscalar_ptr_iterator_tag());
    }

    /// <summary>
    /// 288230376151711743 is ulong.MaxValue divided by 64 and rounded down, the largest count of
    /// 64-byte nodes AllocateNodes can size without overflow; the three Max…Count methods below
    /// return it too.
    /// </summary>
    internal static unsafe ulong MaxNodeCount(std.TreeHeader* header)
    {
        return 288230376151711743uL;
    }

    internal static unsafe ulong MaxListCount(std.NodeAllocatorRef* allocator)
    {
        return 288230376151711743uL;
    }

    internal static unsafe ulong MaxAllocCount(std.NodeAllocator* _Al)
    {
        return 288230376151711743uL;
    }

    internal static unsafe ulong MaxAllocatorCount(std.NodeAllocator* allocator)
    {
        return 288230376151711743uL;
    }

    internal static unsafe void NoOpSwapVector(std.VectorIterator* iterator, std.VectorIterator* other)
    {
    }

    /// <summary>
    /// Returns the second argument, not the first as PassThroughAllocTag does.
    /// </summary>
    internal static unsafe std.AllocTag* PassThroughFunc(std.AllocTag* tag, std.AllocTag* _Al)
    {
        return _Al;
    }

    internal static unsafe std.CharIterator* AdvanceCursor(std.CharIterator* iterator, long _Off)
    {
        *(long*)iterator += _Off;
        return iterator;
    }

    internal static unsafe std.BlockAllocator* PassThroughTag(std.BlockAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// A count of zero returns null without calling ThrowBadAlloc. Any other count above 43506471871956489
    /// leaves block null, so ThrowBadAlloc is called instead of letting count times 424 overflow.
    /// </summary>
    internal static unsafe clm.activatable_t* AllocateBlock(std.ArrayAllocator* allocator, ulong _Count)
    {
        void* block = null;
        if (_Count != 0uL)
        {
            if (43506471871956489uL >= _Count)
            {
                // Example: a _Count of 3 asks @new for 1272 bytes; the check above keeps the
                // product within a ulong.
                block = @new(_Count * 424uL);
            }
            // A null block here means either the count was over the limit or @new returned null.
            // ThrowBadAlloc throws, so the return below runs only with a block or a zero count.
            if (block == null)
            {
                ThrowBadAlloc();
            }
        }
        return (clm.activatable_t*)block;
    }

    internal static unsafe void FreeBlock(std.ArrayAllocator* allocator, clm.activatable_t* _Ptr, ulong _Count)
    {
        delete(_Ptr);
    }

    internal static unsafe ulong MaxBlockCount(std.ArrayAllocator* allocator)
    {
        return 43506471871956489uL;
    }

    internal static unsafe std.ElementPointer* PassThroughElement(std.ElementPointer* _Val)
    {
        return _Val;
    }

    internal static unsafe std.NodeAllocatorRef* PassThroughNode(std.NodeAllocatorRef* allocator)
    {
        return allocator;
    }

    internal static unsafe void FreeNodesRaw(std.NodeAllocator* allocator, std.TreeNode* _Ptr, ulong _Count)
    {
        delete(_Ptr);
    }

    internal static unsafe void FreeRawBlock(std.BlockAllocator* allocator, clm.activatable_t* _Ptr, ulong _Count)
    {
        delete(_Ptr);
    }

    internal static unsafe clm.activatable_t* AllocateRawBlock(std.BlockAllocator* allocator, ulong _Count)
    {
        void* block = null;
        if (_Count != 0uL)
        {
            if (43506471871956489uL >= _Count)
            {
                block = @new(_Count * 424uL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
            }
        }
        return (clm.activatable_t*)block;
    }

    internal static unsafe ulong MaxRawCount(std.BlockAllocator* _Al)
    {
        return 43506471871956489uL;
    }

    internal static unsafe std.NodeAllocator* PassThroughRef(std.NodeAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// The cast selects the ListNodeIterator* overload, which does the stepping; this overload then
    /// returns the same iterator. DecrementTreeIterator works the same way.
    /// </summary>
    internal static unsafe std.TreeIterator* IncrementTreeIterator(std.TreeIterator* iterator)
    {
        IncrementTreeIterator((std.ListNodeIterator*)iterator);
        return iterator;
    }

    internal static unsafe ulong MaxAllocSize(std.BlockAllocator* allocator)
    {
        return 43506471871956489uL;
    }

    /// <summary>
    /// A count of zero returns null. Nodes are 64 bytes each, and a count above 288230376151711743
    /// goes to ThrowBadAlloc rather than overflowing the size.
    /// </summary>
    internal static unsafe std.TreeNode* AllocateNodes(std.NodeAllocatorRef* allocator, ulong _Count)
    {
        void* block = null;
        if (_Count != 0uL)
        {
            if (288230376151711743uL >= _Count)
            {
                block = @new(_Count * 64uL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
            }
        }
        return (std.TreeNode*)block;
    }

    /// <summary>
    /// Repeats AllocateNodes: 64 bytes per node, null for a zero count, and ThrowBadAlloc for a
    /// count past 288230376151711743 or a null block. AllocateNodeArray is the same.
    /// </summary>
    internal static unsafe std.TreeNode* AllocateNodesFromAlloc(std.NodeAllocator* _Al, ulong _Count)
    {
        void* block = null;
        if (_Count != 0uL)
        {
            if (288230376151711743uL >= _Count)
            {
                block = @new(_Count * 64uL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
            }
        }
        return (std.TreeNode*)block;
    }

    internal static unsafe clm.activatable_t* AllocateAligned(ulong _Count, clm.activatable_t* hint)
    {
        void* block = null;
        if (_Count != 0uL)
        {
            if (43506471871956489uL >= _Count)
            {
                block = @new(_Count * 424uL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
            }
        }
        return (clm.activatable_t*)block;
    }

    internal static unsafe std.TreeNode* AllocateNodeArray(ulong _Count, std.TreeNode* hint)
    {
        void* block = null;
        if (_Count != 0uL)
        {
            if (288230376151711743uL >= _Count)
            {
                block = @new(_Count * 64uL);
            }
            if (block == null)
            {
                ThrowBadAlloc();
            }
        }
        return (std.TreeNode*)block;
    }

    internal static unsafe std.ElementPointer* PassThroughArg(std.ElementPointer* _Arg)
    {
        return _Arg;
    }

    internal static unsafe clm.activatable_t* PassThroughValuePtr(clm.activatable_t* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Calls TidyString on the element with true and 0 and leaves the memory at _Ptr itself to the
    /// caller; DestroyPoint and DestroyElementRef do the same.
    /// </summary>
    internal static unsafe void DestroyElement(std.NodeAllocatorRef* allocator, std.ElementPointer* _Ptr)
    {
        TidyString(_Ptr, true, 0uL);
    }

    internal static unsafe void NoOpDeleteTag(std.ExceptionTag* tag)
    {
    }

    internal static unsafe std.TreeNode** PassThroughSlot(std.TreeNode** _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpDestroySlot(std.NodeAllocatorRef* allocator, std.TreeNode** _Ptr)
    {
    }

    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        sbyte left = *_Left;
        *_Left = *_Right;
        *_Right = left;
    }

    internal static unsafe void NoOpSentinel(std.TreeHeader* header, std.NilTag sentinel)
    {
    }

    internal static unsafe std.TreeIterator* DecrementTreeIterator(std.TreeIterator* iterator)
    {
        DecrementTreeIterator((std.ListNodeIterator*)iterator);
        return iterator;
    }

    internal static unsafe byte* ReadBytePointer(std.ByteIterator* iterator)
    {
        return *(byte**)iterator;
    }

    internal static unsafe byte* ReadTextPointer(std.TextIterator* iterator)
    {
        return *(byte**)iterator;
    }

    internal static unsafe clm.activatable_t* PassThroughArgPtr(clm.activatable_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe clm.activatable_t* PassThroughCtx(clm.activatable_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.TreeIterator* PassThroughNodeArg(std.TreeIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* PassThroughBoolPtr(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ElementPointer* PassThroughVal(std.ElementPointer* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ElementPointer* PassThroughFl(std.ElementPointer* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyPoint(std.NodeAllocator* _Al, std.ElementPointer* _Ptr)
    {
        TidyString(_Ptr, true, 0uL);
    }

    internal static unsafe void NoOpDeallocSlot(std.NodeAllocator* _Al, std.TreeNode** _Ptr)
    {
    }

    internal static unsafe sbyte* PassThroughByte(sbyte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.TreeNode** PassThroughSlotPtr(std.TreeNode** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyBlock(std.ArrayAllocator* allocator, clm.activatable_t* _Ptr)
    {
        nuv(_Ptr);
    }

    /// <summary>
    /// Treats the header as the node allocator and hands _Val to CreateTreeNode, returning the new
    /// node.
    /// </summary>
    internal static unsafe std.TreeNode* CreateNode(std.TreeHeader* header, std.NilTag sentinel, std.ElementPointer* _Val)
    {
        return CreateTreeNode((std.TreeNodeAllocator*)header, _Val);
    }

    internal static unsafe std.TreeIterator* PassThroughNodeRef(std.TreeIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyElementRef(std.NodeAllocator* _Al, std.ElementPointer* _Ptr)
    {
        TidyString(_Ptr, true, 0uL);
    }

    /// <summary>
    /// Returns null whatever value is passed.
    /// </summary>
    internal static unsafe clm.activatable_t* NullPointer(clm.activatable_t* value)
    {
        return null;
    }

    internal static unsafe void NoOpDestroyRef(std.NodeAllocator* _Al, std.TreeNode** _Ptr)
    {
    }

    /// <summary>
    /// Calls TidyString first, then frees element only when flags has value 1 set. With that bit
    /// set, the returned address no longer refers to allocated memory and must not be read.
    /// </summary>
    internal static unsafe void* ReleaseBuffer(std.ElementPointer* element, uint flags)
    {
        TidyString(element, true, 0uL);
        if ((flags & 1u) != 0u)
        {
            delete(element);
        }
        return element;
    }

    internal static unsafe void DestroyAllocElement(std.BlockAllocator* _Al, clm.activatable_t* _Ptr)
    {
        nuv(_Ptr);
    }

    internal static unsafe void FreeTreeNode(std.TreeNodeAllocator* allocator, std.TreeNode* _Pnode)
    {
        delete(_Pnode);
    }

    internal static unsafe void DestroyPtr(std.BlockAllocator* _Al, clm.activatable_t* _Ptr)
    {
        nuv(_Ptr);
    }

    /// <summary>
    /// Casts the allocator reference and builds a copy of _V0 at _Ptr with ConstructStringCopy;
    /// ConstructAlloc does the same without the cast.
    /// </summary>
    internal static unsafe void ConstructElement(std.NodeAllocatorRef* _Al, std.ElementPointer* _Ptr, std.ElementPointer* _V0)
    {
        ConstructStringCopy((std.NodeAllocator*)_Al, _Ptr, _V0);
    }

    internal static unsafe clm.activatable_t* PassThroughBlock(clm.activatable_t* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Follows the same pattern with nuv as the first step: flags value 1 frees the block
    /// afterwards, and the returned pointer is then stale.
    /// </summary>
    internal static unsafe void* ReleaseBlock(clm.activatable_t* block, uint flags)
    {
        nuv(block);
        if ((flags & 1u) != 0u)
        {
            delete(block);
        }
        return block;
    }

    internal static unsafe void ConstructAlloc(std.NodeAllocator* _Al, std.ElementPointer* _Ptr, std.ElementPointer* _V0)
    {
        ConstructStringCopy(_Al, _Ptr, _V0);
    }

    /// <summary>
    /// Skips null or empty messages, then converts the byte string and writes an Information entry
    /// through EventLogger; LogWarning and LogError differ only in the entry type.
    /// </summary>
    internal static unsafe void LogInfo(sbyte* msg)
    {
        if (msg != null && *msg != 0)
        {
            EventLogger.Write(new string(msg), EventLogEntryType.Information);
        }
    }

    internal static unsafe void LogWarning(sbyte* msg)
    {
        if (msg != null && *msg != 0)
        {
            EventLogger.Write(new string(msg), EventLogEntryType.Warning);
        }
    }

    internal static unsafe void LogError(sbyte* msg)
    {
        if (msg != null && *msg != 0)
        {
            EventLogger.Write(new string(msg), EventLogEntryType.Error);
        }
    }

    internal static unsafe sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
    {
        return FindSubstring(_Str, _SubStr);
    }

    internal static unsafe LicenseServerTools* PassThroughLicense(LicenseServerTools* tools)
    {
        return tools;
    }

    internal static unsafe void NoOpLicense(LicenseServerTools* tools)
    {
    }

    /// <summary>
    /// Treats _Dest as a 260-byte buffer, so a source of 260 or more bytes before its terminator
    /// returns 34 and empties _Dest. AppendPath applies the same bound to the combined string.
    /// </summary>
    internal static unsafe int CopyPath(a.aqz* _Dest, sbyte* _Source)
    {
        return strcpy_s((sbyte*)_Dest, 260uL, _Source);
    }

    internal static unsafe int AppendPath(a.aqz* _Dest, sbyte* _Source)
    {
        return strcat_s((sbyte*)_Dest, 260uL, _Source);
    }

    internal static unsafe int InitSapService(sbyte* urlSAPServices, sbyte* _serviceCredential, int requestTimeout, sbyte* proxy, ref ZFNOCLMService zfnos)
    {
        if (urlSAPServices == null || *urlSAPServices == 0)
        {
            return -2147024809;
        }

        // The client is created and stored in zfnos before the credential check, so a bad
        // credential returns -2147024809 with zfnos holding a client that has no credentials.
        zfnos = new ZFNOCLMService(new string(urlSAPServices), requestTimeout);

        string strHelpStrSplit = _serviceCredential != null ? new string(_serviceCredential) : null;
        // The credential must split on ':' into exactly two non-empty parts: "user:pw" passes,
        // while "user:p:w", ":pw" and a null credential return -2147024809.
        string[] parts = strHelpStrSplit != null ? strHelpStrSplit.Split(new char[] { ':' }) : null;
        if (parts == null || parts.Length != 2 || string.IsNullOrEmpty(parts[0]) || string.IsNullOrEmpty(parts[1]))
        {
            return -2147024809;
        }

        zfnos.Credentials = new NetworkCredential(parts[0], parts[1]);
        parts[1] = null;
        parts[0] = null;
        zfnos.PreAuthenticate = true;
        // A proxy is set only for a non-empty address; otherwise the client keeps its default
        // proxy setting.
        if (proxy != null && *proxy != 0)
        {
            zfnos.Proxy = createWebProxy(proxy);
        }

        // 0 means success, with zfnos holding credentials and, if one was given, a proxy.
        return 0;
    }

    /// <summary>
    /// Builds the proxy from its address, such as "http://proxy:8080" or "proxy:8080". Nothing is
    /// contacted here.
    /// </summary>
    internal static unsafe IWebProxy createWebProxy(sbyte* proxy)
    {
        return new WebProxy(new string(proxy));
    }

    /// <summary>
    /// The node's value starts 32 bytes past the node's start, inside the 64-byte nodes from
    /// AllocateNodes; this reads the iterator's node address and adds 32.
    /// </summary>
    internal static unsafe std.ElementPointer* GetValueSlot(std.TreeIterator* iterator)
    {
        return (std.ElementPointer*)(*(long*)iterator + 32L);
    }

    /// <summary>
    /// Reads HResult through reflection as a non-public instance property. A negative value is
    /// returned as it is; a missing property, a zero or positive value, a null e or any exception
    /// while reading gives -2147418113. Example: an exception with HResult -2147024809 returns
    /// -2147024809, and one with HResult 0 returns -2147418113.
    /// </summary>
    internal static int GetHResult(System.Exception e)
    {
        int num = -2147418113;
        try
        {
            var property = typeof(System.Exception).GetProperty("HResult", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty);
            if (property != null)
            {
                num = (int)property.GetValue(e, null);
                if (num < 0)
                {
                    return num;
                }
            }
        }
        catch (Exception)
        {
        }
        return -2147418113;
    }
}
