/*
 * Low-level helpers for native memory layouts, all reached through raw pointers. Allocation for
 * 16-byte elements, chars and bytes runs through thin wrappers down to block allocators, which
 * check a per-type count limit before calling @new and throw on failure. Intrusive reference
 * pointers keep one pointer in their first 8 bytes: they release before they overwrite and add a
 * reference after they copy. Several methods take flags and free storage only when bit 0 is set.
 * There are also overflow-checked size arithmetic, 3D point and vector builders, calibration
 * queries on a part program, runtime type tests, and stubs that return fixed values.
 */
using PCDLRN;

internal partial class Module1
{
    /// <summary>
    /// The vector base is read as its allocator at the same address, and that allocator initializer
    /// only returns its argument. Returning self lets callers chain the result like a constructor.
    /// </summary>
    internal static unsafe std.VectorBase* InitVectorBase(
        [System.Runtime.InteropServices.OutAttribute()]
      std.VectorBase* self)
    {
        InitAllocator((std.AllocatorBase*)self);
        return self;
    }

    /// <summary>
    /// AssignAllocatorOp returns self without reading _Right, so the new vector base takes no state
    /// from the other allocator.
    /// </summary>
    internal static unsafe std.VectorBase* InitVectorBase(
        [System.Runtime.InteropServices.OutAttribute()]
      std.VectorBase* self, 
      std.AllocatorBase* _Right)
    {
        AssignAllocatorOp((std.AllocatorBase*)self, _Right);
        return self;
    }

    /// <summary>
    /// Goes through AllocateElementsRaw to AllocateElementBlock with a null hint. Each element is
    /// 16 bytes, and a count of zero yields null instead of an exception.
    /// </summary>
    internal static unsafe std.NativeBlock16H* AllocateElements(
        std.VectorBase* self, 
      ulong _Count)
    {
        return AllocateElementsRaw((std.AllocatorBase*)self, _Count);
    }

    /// <summary>
    /// FreeElements releases the block with delete and does not use the count, so _Ptr must be the
    /// start of a block from AllocateElements.
    /// </summary>
    internal static unsafe void DeallocateElements(
        std.VectorBase* self, 
      std.NativeBlock16H* _Ptr, 
      ulong _Count)
    {
        FreeElements((std.AllocatorBase*)self, _Ptr, _Count);
    }

    /// <summary>
    /// CopyAllocator takes (source, target), so passing (_Al, self) makes self the target. The
    /// result is the same self pointer.
    /// </summary>
    internal static unsafe std.AllocatorBase* AssignAllocator(
        [System.Runtime.InteropServices.OutAttribute()]
      std.AllocatorBase* self, 
      [System.Runtime.InteropServices.InAttribute()]
      std.AllocatorBase* _Al)
    {
        CopyAllocator(_Al, self);
        return self;
    }

    /// <summary>
    /// Same pattern as InitVectorBase, on the string allocator at the start of the string base.
    /// </summary>
    internal static unsafe std.StringBase* InitStringBase(
        [System.Runtime.InteropServices.OutAttribute()]
      std.StringBase* self)
    {
        InitStringAllocator((std.StringAllocator*)self);
        return self;
    }

    /// <summary>
    /// AssignStringAllocatorOp returns self without reading _Right, so nothing is copied from the
    /// other allocator.
    /// </summary>
    internal static unsafe std.StringBase* InitStringBase(
        [System.Runtime.InteropServices.OutAttribute()]
      std.StringBase* self, 
      std.StringAllocator* _Right)
    {
        AssignStringAllocatorOp((std.StringAllocator*)self, _Right);
        return self;
    }

    /// <summary>
    /// Pairs with AllocateChars. FreeChars calls delete on _Ptr, so the pointer must be the block
    /// start.
    /// </summary>
    internal static unsafe void DeallocateChars(
        std.StringBase* self, 
      char* _Ptr, 
      ulong _Count)
    {
        FreeChars((std.StringAllocator*)self, _Ptr, _Count);
    }

    /// <summary>
    /// Argument order follows CopyStringAllocatorValue(source, target), which makes self the
    /// target.
    /// </summary>
    internal static unsafe std.StringAllocator* CopyStringAllocator(
        [System.Runtime.InteropServices.OutAttribute()]
      std.StringAllocator* self, 
      [System.Runtime.InteropServices.InAttribute()]
      std.StringAllocator* _Al)
    {
        CopyStringAllocatorValue(_Al, self);
        return self;
    }

    /// <summary>
    /// The iterator's first 8 bytes hold the current element address. GetIteratorTarget reads this
    /// slot, AdvanceIterator steps it, and IteratorEquals compares it.
    /// </summary>
    internal static unsafe std.Iterator* InitIterator(
        [System.Runtime.InteropServices.OutAttribute()]
      std.Iterator* self, 
      std.NativeBlock16H* _Parg, 
      std._Container_base0* _Pvector)
    {
        ((long*)self)[0] = ((long)_Parg);
        // The container pointer is passed on to DisposeIteratorBase together with the iterator's
        // base part.
        DisposeIteratorBase((std._Iterator_base0*)self, _Pvector);
        return self;
    }

    /// <summary>
    /// Byte allocators carry no state, so assignment only hands back self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.AllocTag* AssignByteAllocator(
        [System.Runtime.InteropServices.OutAttribute()]
      std.AllocTag* self, 
      std.AllocTag* other)
    {
        return self;
    }

    /// <summary>
    /// Calls delete on the byte block and does not use _Count. _Ptr must be a block start from
    /// AllocateBytes.
    /// </summary>
    internal static unsafe void DeallocateBytes(
        std.AllocTag* self, 
      sbyte* _Ptr, 
      ulong _Count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Parameter names are reversed against the attributes: `source` is read and `target` is
    /// assigned to. Because AssignAllocatorOp is a no-op, the effect is to return target.
    /// </summary>
    internal static unsafe std.AllocatorBase* CopyAllocator(
        [System.Runtime.InteropServices.OutAttribute()]
      std.AllocatorBase* source, 
      [System.Runtime.InteropServices.InAttribute()]
      std.AllocatorBase* target)
    {
        AssignAllocatorOp(target, source);
        return target;
    }

    /// <summary>
    /// The allocator has nothing to initialize, so only self is returned.
    /// </summary>
    internal static unsafe std.AllocatorBase* InitAllocator(
        [System.Runtime.InteropServices.OutAttribute()]
      std.AllocatorBase* self)
    {
        return self;
    }

    /// <summary>
    /// Allocator assignment copies nothing and returns self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.AllocatorBase* AssignAllocatorOp(
        [System.Runtime.InteropServices.OutAttribute()]
      std.AllocatorBase* self, 
      std.AllocatorBase* other)
    {
        return self;
    }

    /// <summary>
    /// The release path for element blocks from AllocateElementBlock.
    /// </summary>
    internal static unsafe void FreeElements(
        std.AllocatorBase* self, 
      std.NativeBlock16H* _Ptr, 
      ulong _Count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// The hint slot is always null here.
    /// </summary>
    internal static unsafe std.NativeBlock16H* AllocateElementsRaw(
        std.AllocatorBase* self, 
      ulong _Count)
    {
        return AllocateElementBlock(_Count, null);
    }

    /// <summary>
    /// Resolves to GetAllocatorMaxCount, so a vector of 16-byte elements can hold at most
    /// 1152921504606846975 elements.
    /// </summary>
    internal static unsafe ulong GetVectorMaxSize(
        std.VectorBase* self)
    {
        return GetAllocatorMaxSize((std.AllocatorBase*)self);
    }

    /// <summary>
    /// Mirrors CopyAllocator for string allocators: the second argument receives the assignment and
    /// is returned.
    /// </summary>
    internal static unsafe std.StringAllocator* CopyStringAllocatorValue(
        [System.Runtime.InteropServices.OutAttribute()]
      std.StringAllocator* source, 
      [System.Runtime.InteropServices.InAttribute()]
      std.StringAllocator* target)
    {
        // Because of the reversed order here, the `target` parameter is the one written and
        // returned.
        AssignStringAllocatorOp(target, source);
        return target;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.StringAllocator* AssignStringAllocatorOp(
        [System.Runtime.InteropServices.OutAttribute()]
      std.StringAllocator* self, 
      std.StringAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Chars are released with delete and the count is not used.
    /// </summary>
    internal static unsafe void FreeChars(
        std.StringAllocator* self, 
      char* _Ptr, 
      ulong _Count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Vector size limits end here, and the answer does not depend on any allocator state.
    /// </summary>
    internal static unsafe ulong GetAllocatorMaxSize(
        std.AllocatorBase* _Al)
    {
        return GetAllocatorMaxCount(_Al);
    }

    /// <summary>
    /// Like AllocateElements, but for 2-byte chars capped by GetCharMaxCount.
    /// </summary>
    internal static unsafe char* AllocateChars(
        std.StringBase* self, 
      ulong _Count)
    {
        return AllocateCharsRaw((std.StringAllocator*)self, _Count);
    }

    /// <summary>
    /// Gives 9223372036854775807 through GetStringAllocMax and GetCharMaxCount.
    /// </summary>
    internal static unsafe ulong GetStringMaxSize(
        std.StringBase* self)
    {
        return GetStringAllocMax((std.StringAllocator*)self);
    }

    /// <summary>
    /// Byte buffers are allocated with one byte per element, capped at ulong.MaxValue.
    /// </summary>
    internal static unsafe sbyte* AllocateBytes(
        std.ByteBase* self, 
      ulong _Count)
    {
        return AllocateBytesRaw((std.AllocTag*)self, _Count);
    }

    internal static unsafe ulong GetByteMaxSize(
        std.ByteBase* self)
    {
        return GetByteAllocMax((std.AllocTag*)self);
    }

    /// <summary>
    /// This equals ulong.MaxValue / 16 rounded down (18446744073709551615 / 16 =
    /// 1152921504606846975.9375). Any count up to it multiplied by 16 fits in 64 bits, and
    /// AllocateElementBlock uses the same limit.
    /// </summary>
    internal static unsafe ulong GetAllocatorMaxCount(
        std.AllocatorBase* self)
    {
        return 1152921504606846975ul;
    }

    /// <summary>
    /// The char path ends at AllocateCharBlock with no hint.
    /// </summary>
    internal static unsafe char* AllocateCharsRaw(
        std.StringAllocator* self, 
      ulong _Count)
    {
        return AllocateCharBlock(_Count, null);
    }

    /// <summary>
    /// Indirection kept parallel with the vector and byte paths.
    /// </summary>
    internal static unsafe ulong GetStringAllocMax(
        std.StringAllocator* _Al)
    {
        return GetCharMaxCount(_Al);
    }

    internal static unsafe sbyte* AllocateBytesRaw(
        std.AllocTag* self, 
      ulong _Count)
    {
        return AllocateByteBlock(_Count, null);
    }

    internal static unsafe ulong GetByteAllocMax(
        std.AllocTag* _Al)
    {
        return GetByteMaxCount(_Al);
    }

    /// <summary>
    /// This equals ulong.MaxValue / 2 rounded down, so the byte size (count × 2) cannot wrap.
    /// AllocateCharBlock checks against the same value.
    /// </summary>
    internal static unsafe ulong GetCharMaxCount(
        std.StringAllocator* self)
    {
        return 9223372036854775807ul;
    }

    /// <summary>
    /// Each byte is one unit, so the full 64-bit range is allowed.
    /// </summary>
    internal static unsafe ulong GetByteMaxCount(
        std.AllocTag* self)
    {
        return ulong.MaxValue;
    }

    /// <summary>
    /// Adds two sizes and reports overflow as an error code instead of letting the sum wrap. It
    /// returns 0 on success.
    /// </summary>
    internal static unsafe int TryAddSize(
        [System.Runtime.InteropServices.OutAttribute()]
      ulong* ptResult, 
      ulong tLeft, 
      ulong tRight)
    {
        int returnValue;
        // The test is done without adding, so it cannot wrap itself. For example, tLeft =
        // ulong.MaxValue - 5 leaves 5 of headroom, and tRight = 6 then fails.
        if((ulong.MaxValue - tLeft < tRight))
        {
            // On failure *ptResult is left unwritten, so callers must check the return value
            // before reading it.
            returnValue = HRESULT_FROM_WIN32(534u);
        }
        else
        {
            ((long*)ptResult)[0] = ((long)(tLeft + tRight));
            // Writing through a long* stores the same 64-bit pattern as the unsigned sum.
            returnValue = 0;
        }
        return returnValue;
    }

    /// <summary>
    /// Multiplies two sizes with an overflow check and returns 0 on success or an error code on
    /// overflow.
    /// </summary>
    internal static unsafe int TryMultiplySize(
        [System.Runtime.InteropServices.OutAttribute()]
      ulong* ptResult, 
      ulong tLeft, 
      ulong tRight)
    {
        int returnValue;
        // Handling zero first avoids dividing by zero in the next test, and 0 × anything is 0.
        if((tLeft == 0ul))
        {
            ((long*)ptResult)[0] = 0L;
            returnValue = 0;
        }
        else
        {
            // Example: tLeft = 16 gives ulong.MaxValue / 16 = 1152921504606846975. A tRight of
            // 1152921504606846976 fails, and one less gives 18446744073709551600.
            if((ulong.MaxValue / tLeft < tRight))
            {
                returnValue = HRESULT_FROM_WIN32(534u);
            }
            else
            {
                ((long*)ptResult)[0] = ((long)(tLeft * tRight));
                returnValue = 0;
            }
        }
        return returnValue;
    }

    /// <summary>
    /// Clears the magnitude info by delegating to DisposeMagnitudeInfo.
    /// </summary>
    internal static unsafe void ResetState(
        [System.Runtime.InteropServices.OutAttribute()]
      MagnitudeInfo* self)
    {
        DisposeMagnitudeInfo(self);
    }

    /// <summary>
    /// Empties the list by asking SetOsListSize for size zero, with -1 as its last argument.
    /// </summary>
    internal static unsafe void ResetOsList(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.OwnerSecurityCore* self)
    {
        SetOsListSize(self, 0ul, -1);
    }

    /// <summary>
    /// Same reset as ResetOsList, applied to the map through SetOtMapSize.
    /// </summary>
    internal static unsafe void ResetOtMap(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.OwnerSaclCore* self)
    {
        SetOtMapSize(self, 0ul, -1);
    }

    /// <summary>
    /// Enumeration step. It reads the node stored at *pos, stores the next node from GetNextNode
    /// back into *pos, and returns the current node as a pair, since the pair sits at the node's
    /// start. *pos must be non-null on entry.
    /// </summary>
    internal static unsafe ATL.PairMap.CPair* NextPair(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.PairMap* self, 
      __POSITION** pos)
    {
        ATL.PairMap.CNode* pCNode = ((ATL.PairMap.CNode*)((long*)pos)[0]);
        ATL.PairMap.CPair* returnValue;
        ATL.PairMap.CNode* pCNode2 = GetNextNode(self, pCNode);
        ((long*)pos)[0] = ((long)pCNode2);
        returnValue = ((ATL.PairMap.CPair*)pCNode);
        return returnValue;
    }

    /// <summary>
    /// Same stepping logic as the PairMap overload, for the SID-keyed map.
    /// </summary>
    internal static unsafe ATL.SidMap.CPair* NextPair(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.SidMap* self, 
      __POSITION** pos)
    {
        ATL.SidMap.CNode* pCNode = ((ATL.SidMap.CNode*)((long*)pos)[0]);
        ATL.SidMap.CPair* returnValue;
        ATL.SidMap.CNode* pCNode2 = GetNextNode(self, pCNode);
        ((long*)pos)[0] = ((long)pCNode2);
        returnValue = ((ATL.SidMap.CPair*)pCNode);
        return returnValue;
    }

    /// <summary>
    /// A point needs no setup here; the coordinates are written afterwards, for example by
    /// CreatePoint3.
    /// </summary>
    internal static unsafe Point* InitPoint(
        [System.Runtime.InteropServices.OutAttribute()]
      Point* self)
    {
        return self;
    }

    /// <summary>
    /// Copy construction reuses the raw 24-byte copy in CopyPointData.
    /// </summary>
    internal static unsafe Point* CopyPoint(
        [System.Runtime.InteropServices.OutAttribute()]
      Point* self, 
      [System.Runtime.InteropServices.InAttribute()]
      Point* point)
    {
        CopyPointData(self, point);
        return self;
    }

    /// <summary>
    /// No setup; CreateVector3 fills the components right after this call.
    /// </summary>
    internal static unsafe VectorBase3* InitVectorBase3(
        [System.Runtime.InteropServices.OutAttribute()]
      VectorBase3* self)
    {
        return self;
    }

    /// <summary>
    /// Goes through ConstructByteAt and then ConstructByteSlot, passing _V0 through the identity
    /// ForwardBytePtr.
    /// </summary>
    internal static unsafe void ConstructBytes(
        std.ByteBase* self, 
      sbyte** _Ptr, 
      sbyte** _V0)
    {
        ConstructByteAt((std.AllocTag*)self, _Ptr, ForwardBytePtr(_V0));
    }

    /// <summary>
    /// Ends in DestroyByteSlot, whose body is empty, so destroying a byte-pointer slot changes no
    /// memory.
    /// </summary>
    internal static unsafe void DestroyBytes(
        std.ByteBase* self, 
      sbyte** _Ptr)
    {
        DestroyByteAt((std.AllocTag*)self, _Ptr);
    }

    /// <summary>
    /// Identity forwarding: the argument is returned unchanged.
    /// </summary>
    internal static unsafe sbyte* ForwardByte(
        [System.Runtime.InteropServices.OutAttribute()]
      sbyte* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Char-pointer version of ConstructBytes, ending in ConstructCharSlot.
    /// </summary>
    internal static unsafe void ConstructChars(
        std.StringBase* self, 
      char** _Ptr, 
      char** _V0)
    {
        ConstructCharAt((std.StringAllocator*)self, _Ptr, ForwardCharPtr(_V0));
    }

    /// <summary>
    /// Ends in DestroyCharSlot, which has an empty body.
    /// </summary>
    internal static unsafe void DestroyChars(
        std.StringBase* self, 
      char** _Ptr)
    {
        DestroyCharAt((std.StringAllocator*)self, _Ptr);
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe char* ForwardChar(
        [System.Runtime.InteropServices.OutAttribute()]
      char* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Picks the iterator category and then calls the four-argument DestroyRange overload with it.
    /// </summary>
    internal static unsafe void DestroyRange(
        std.NativeBlock16H* _First, 
      std.NativeBlock16H* _Last, 
      std.VectorBase* _Al)
    {
        // GetIteratorTag ignores both pointers and always yields a fresh tag, so every range takes
        // the same path.
        std._Nonscalar_ptr_iterator_tag o = GetIteratorTag(_First, _Last);
        DestroyRange(_First, _Last, _Al, o);
    }

    internal static unsafe std.NativeBlock16H* AllocateElementBlock(
        ulong _Count, 
      std.NativeBlock16H* _Hint)
    {
        void* pVoid = null;
        if((_Count != 0ul))
        {
            // At or below this limit, _Count × 16 cannot overflow. For example, 3 elements request
            // 48 bytes.
            if((1152921504606846975ul >= _Count))
            {
                pVoid = @new(_Count * 16ul);
            }
            // This catches both an over-limit count and a null result from @new.
            if((pVoid == null))
            {
                ThrowBadAlloc();
            }
        }
        return ((std.NativeBlock16H*)pVoid);
    }

    /// <summary>
    /// Same structure as AllocateElementBlock, with 2 bytes per char. For example, 5 chars request
    /// 10 bytes, and zero returns null.
    /// </summary>
    internal static unsafe char* AllocateCharBlock(
        ulong _Count, 
      char* _Hint)
    {
        void* pVoid = null;
        if((_Count != 0ul))
        {
            if((9223372036854775807ul >= _Count))
            {
                pVoid = @new(_Count * 2ul);
            }
            if((pVoid == null))
            {
                ThrowBadAlloc();
            }
        }
        return ((char*)pVoid);
    }

    /// <summary>
    /// Byte version: the size in bytes equals the count, and zero returns null without allocating.
    /// </summary>
    internal static unsafe sbyte* AllocateByteBlock(
        ulong _Count, 
      sbyte* _Hint)
    {
        void* pVoid = null;
        if((_Count != 0ul))
        {
            if((ulong.MaxValue >= _Count))
            {
                pVoid = @new(_Count);
            }
            if((pVoid == null))
            {
                ThrowBadAlloc();
            }
        }
        return ((sbyte*)pVoid);
    }

    /// <summary>
    /// The tab info is released by disposing it as the handle wrapper at its start.
    /// </summary>
    internal static unsafe void ReleaseTabInfo(
        [System.Runtime.InteropServices.OutAttribute()]
      CMFCRestoredTabInfo* self)
    {
        DisposeHandleWrapper(((ATL.HandleWrapper*)self));
    }

    /// <summary>
    /// Destructor with an ownership flag. The contents are always released first. Bit 0 of flags
    /// then decides whether the object's own storage is freed: 1 or 3 frees it, 0 or 2 leave it.
    /// </summary>
    internal static unsafe void* DeleteCadLevel(
        [System.Runtime.InteropServices.OutAttribute()]
      CCadLevel* self, 
      uint flags)
    {
        ReleaseCadLevel(self);
        if(((flags & 1u) != 0u))
        {
            // delete must come after ReleaseCadLevel, because the release still reads the object.
            delete(self);
        }
        // The address is returned even after delete and must not be dereferenced when bit 0 was
        // set.
        return self;
    }

    /// <summary>
    /// Same release-then-optionally-delete protocol as DeleteCadLevel, for polylines.
    /// </summary>
    internal static unsafe void* DeletePolyline(
        [System.Runtime.InteropServices.OutAttribute()]
      Polyline* self, 
      uint flags)
    {
        ReleasePolyline(self);
        if(((flags & 1u) != 0u))
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Same flag protocol, for datum reference data.
    /// </summary>
    internal static unsafe void* DeleteDatumRefData(
        [System.Runtime.InteropServices.OutAttribute()]
      CCadDatumRefData* self, 
      uint flags)
    {
        ReleaseDatumRefData(self);
        if(((flags & 1u) != 0u))
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Same flag protocol, for tolerance specifications.
    /// </summary>
    internal static unsafe void* DeleteToleranceSpecification(
        [System.Runtime.InteropServices.OutAttribute()]
      CCadToleranceSpecification* self, 
      uint flags)
    {
        ReleaseToleranceSpecification(self);
        if(((flags & 1u) != 0u))
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Same flag protocol, for tolerance containers.
    /// </summary>
    internal static unsafe void* DeleteToleranceContainer(
        [System.Runtime.InteropServices.OutAttribute()]
      CCadToleranceContainer* self, 
      uint flags)
    {
        ReleaseToleranceContainer(self);
        if(((flags & 1u) != 0u))
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Goes down two levels: serialize exception, then dictionary exception, then the base
    /// exception, all at one address.
    /// </summary>
    internal static unsafe void ReleaseSerializeException(
        [System.Runtime.InteropServices.OutAttribute()]
      dictionarySerializeException* self)
    {
        ReleaseDictionaryException(((dictionaryException*)self));
    }

    /// <summary>
    /// A polyline is released through its base part at the same address.
    /// </summary>
    internal static unsafe void ReleasePolyline(
        [System.Runtime.InteropServices.OutAttribute()]
      Polyline* self)
    {
        ReleasePolylineBase(((PolylineBase*)self));
    }

    /// <summary>
    /// Final step of the exception release chain.
    /// </summary>
    internal static unsafe void ReleaseDictionaryException(
        [System.Runtime.InteropServices.OutAttribute()]
      dictionaryException* self)
    {
        ReleaseException(((std.exception*)self));
    }

    /// <summary>
    /// Moves nElements handles as a block of nElements × 8 bytes, one pointer per handle. For
    /// example, 4 handles move 32 bytes. The destination and source sizes passed are equal.
    /// </summary>
    internal static unsafe void RelocateAccessAceHandles(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.AccessAceHandle* pDest, 
      ATL.AccessAceHandle* pSrc, 
      ulong nElements)
    {
        MoveMemorySecure(pDest, (nElements * 8ul), pSrc, (nElements * 8ul));
    }

    /// <summary>
    /// Same byte count rule as RelocateAccessAceHandles, for audit handles.
    /// </summary>
    internal static unsafe void RelocateAuditAceHandles(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.AuditAceHandle* pDest, 
      ATL.AuditAceHandle* pSrc, 
      ulong nElements)
    {
        MoveMemorySecure(pDest, (nElements * 8ul), pSrc, (nElements * 8ul));
    }

    /// <summary>
    /// Move assignment: the pointer is detached from p by DetachAccessAce and written into self's
    /// single 8-byte slot.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe ATL.AccessAceHandle* MoveAccessAceHandle(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.AccessAceHandle* self, 
      [System.Runtime.InteropServices.InAttribute()]
      ATL.AccessAceHandle* p)
    {
        ((long*)self)[0] = ((long)DetachAccessAce(p));
        return self;
    }

    /// <summary>
    /// Move assignment: ExtractPointer zeroes p, so afterwards only self holds the ace pointer.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe ATL.AuditAceHandle* MoveAuditAceHandle(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.AuditAceHandle* self, 
      ATL.AuditAceHandle* p)
    {
        ((long*)self)[0] = ((long)ExtractPointer(p));
        return self;
    }

    /// <summary>
    /// The reference count is raised before ResetSharedConfig takes the pointers, so the new holder
    /// owns its own reference. A null rep skips counting and still resets.
    /// </summary>
    internal static unsafe void InitSharedConfig(
        [System.Runtime.InteropServices.OutAttribute()]
      std.SharedConfigBase* self, 
      CMachineConfiguration* _Other_ptr, 
      std._Ref_count_base* _Other_rep)
    {
        if((_Other_rep != null))
        {
            IncrementRefCount(_Other_rep);
        }
        ResetSharedConfig(self, _Other_ptr, _Other_rep);
    }

    /// <summary>
    /// Takes the pointer out of the handle: the old value is returned and the slot is set to 0, so
    /// the handle no longer refers to the ace.
    /// </summary>
    internal static unsafe ATL.CSacl.CAuditAce* ExtractPointer(
        ATL.AuditAceHandle* self)
    {
        ATL.CSacl.CAuditAce* returnValue;
        ATL.CSacl.CAuditAce* pAce = ((ATL.CSacl.CAuditAce*)((long*)self)[0]);
        ((long*)self)[0] = 0L;
        returnValue = pAce;
        return returnValue;
    }

    /// <summary>
    /// GetLevelValueRef supplies the int slot for key, and newValue is stored there.
    /// </summary>
    internal static unsafe void SetLevelValue(
        [System.Runtime.InteropServices.OutAttribute()]
      LevelMap* self, 
      CCadLevels.CLevelNumber key, 
      int newValue)
    {
        ((int*)GetLevelValueRef(self, key))[0] = newValue;
    }

    /// <summary>
    /// Raw 24-byte copy from point into self, covering the whole Point.
    /// </summary>
    internal static unsafe void CopyPointData(
        [System.Runtime.InteropServices.OutAttribute()]
      Point* self, 
      [System.Runtime.InteropServices.InAttribute()]
      Point* point)
    {
        // memcpy requires that the two points do not overlap; copying a point onto itself is the
        // only overlapping case and leaves the bytes unchanged.
        memcpy(self, point, 24ul);
    }

    /// <summary>
    /// Identity forwarding for pointer-to-pointer arguments.
    /// </summary>
    internal static unsafe sbyte** ForwardBytePtr(
        [System.Runtime.InteropServices.OutAttribute()]
      sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Forwarding layer between ConstructBytes and ConstructByteSlot.
    /// </summary>
    internal static unsafe void ConstructByteAt(
        std.AllocTag* _Al, 
      sbyte** _Ptr, 
      sbyte** _V0)
    {
        ConstructByteSlot(_Al, _Ptr, ForwardBytePtr(_V0));
    }

    /// <summary>
    /// Passes down to DestroyByteSlot.
    /// </summary>
    internal static unsafe void DestroyByteAt(
        std.AllocTag* _Al, 
      sbyte** _Ptr)
    {
        DestroyByteSlot(_Al, _Ptr);
    }

    internal static unsafe char** ForwardCharPtr(
        [System.Runtime.InteropServices.OutAttribute()]
      char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Forwarding layer between ConstructChars and ConstructCharSlot.
    /// </summary>
    internal static unsafe void ConstructCharAt(
        std.StringAllocator* _Al, 
      char** _Ptr, 
      char** _V0)
    {
        ConstructCharSlot(_Al, _Ptr, ForwardCharPtr(_V0));
    }

    internal static unsafe void DestroyCharAt(
        std.StringAllocator* _Al, 
      char** _Ptr)
    {
        DestroyCharSlot(_Al, _Ptr);
    }

    /// <summary>
    /// The tag has no data, so the result is the same for any pair of pointers.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag GetIteratorTag(
        std.NativeBlock16H* first, 
      std.NativeBlock16H* last)
    {
        return new std._Nonscalar_ptr_iterator_tag();
    }

    /// <summary>
    /// Same flag protocol as DeleteCadLevel: dispose the handle, then free it only if bit 0 is set.
    /// </summary>
    internal static unsafe void* DeleteAccessAceHandle(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.AccessAceHandle* self, 
      uint flags)
    {
        DisposeAccessAceHandle(self);
        if(((flags & 1u) != 0u))
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Audit-handle version of DeleteAccessAceHandle.
    /// </summary>
    internal static unsafe void* DeleteAuditAceHandle(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.AuditAceHandle* self, 
      uint flags)
    {
        DisposeAuditAceHandle(self);
        if(((flags & 1u) != 0u))
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Frees a SID map node: its contents are released through ReleaseCNode, and the node itself is
    /// deleted only when bit 0 is set.
    /// </summary>
    internal static unsafe void* DeleteCNode(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.SidMap.CNode* self, 
      uint flags)
    {
        ReleaseCNode(self);
        if(((flags & 1u) != 0u))
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// The node, its pair and the pair's SID key share one address, so releasing the node ends up
    /// releasing the SID.
    /// </summary>
    internal static unsafe void ReleaseCNode(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.SidMap.CNode* self)
    {
        ReleaseCPair(((ATL.SidMap.CPair*)self));
    }

    internal static unsafe void ReleaseCPair(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.SidMap.CPair* self)
    {
        ReleaseSid(((ATL.SecurityIdentifier*)self));
    }

    /// <summary>
    /// Same counting order as InitSharedConfig: increment first, then hand the pointer and the
    /// count to ResetSharedSettings.
    /// </summary>
    internal static unsafe void InitSharedSettings(
        [System.Runtime.InteropServices.OutAttribute()]
      std.SharedSettingsBase* self, 
      CMachineSettings* _Other_ptr, 
      std._Ref_count_base* _Other_rep)
    {
        if((_Other_rep != null))
        {
            IncrementRefCount(_Other_rep);
        }
        ResetSharedSettings(self, _Other_ptr, _Other_rep);
    }

    /// <summary>
    /// Reinitializes through the base part and returns self for chaining.
    /// </summary>
    internal static unsafe Polyline* ResetPolyline(
        [System.Runtime.InteropServices.OutAttribute()]
      Polyline* self)
    {
        InitPolylineBase(((PolylineBase*)self));
        return self;
    }

    /// <summary>
    /// The right side is upcast with AsPolylineBase so both sides go to the base assignment.
    /// </summary>
    internal static unsafe void AssignPolyline(
        [System.Runtime.InteropServices.OutAttribute()]
      Polyline* self, 
      Polyline* polyline)
    {
        AssignPolylineBase(((PolylineBase*)self), AsPolylineBase(polyline));
    }

    /// <summary>
    /// Pure reinterpretation: the base part sits at offset 0, so the address does not change.
    /// </summary>
    internal static unsafe PolylineBase* AsPolylineBase(
        Polyline* self)
    {
        return ((PolylineBase*)self);
    }

    /// <summary>
    /// Drops the held reference, if any, and clears the slot. A second call sees 0 and does
    /// nothing.
    /// </summary>
    internal static unsafe void ReleaseRefCount(
        [System.Runtime.InteropServices.OutAttribute()]
      RefCounted* self)
    {
        if((((long*)self)[0] != 0))
        {
            CRefCounter* pCRefCounter = ((CRefCounter*)((long*)self)[0]);
            ReleaseRef(pCRefCounter);
            ((long*)self)[0] = 0L;
        }
    }

    /// <summary>
    /// Like GetIteratorTag, this ignores its arguments and returns an empty tag.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag GetIteratorTagPtr(
        std.Iterator* iterator, 
      std.NativeBlock16H** value)
    {
        return new std._Nonscalar_ptr_iterator_tag();
    }

    internal static unsafe void DestroyByteSlot(
        std.AllocTag* self, 
      sbyte** _Ptr)
    {
    }

    internal static unsafe void DestroyCharSlot(
        std.StringAllocator* self, 
      char** _Ptr)
    {
    }

    /// <summary>
    /// Destroys one 16-byte element in place. The chain ends in DeleteElement with flags 0, so the
    /// contents are disposed but the storage stays with the vector's block.
    /// </summary>
    internal static unsafe void DestroyElement(
        std.VectorBase* self, 
      std.NativeBlock16H* _Ptr)
    {
        DestroyElementAt((std.AllocatorBase*)self, _Ptr);
    }

    /// <summary>
    /// Reads the element address stored by InitIterator.
    /// </summary>
    internal static unsafe std.NativeBlock16H* GetIteratorTarget(
        std.Iterator* self)
    {
        return ((std.NativeBlock16H*)((long*)self)[0]);
    }

    /// <summary>
    /// Moves to the next element by adding 16 bytes, one element's size. For example, address 4096
    /// becomes 4112.
    /// </summary>
    internal static unsafe std.Iterator* AdvanceIterator(
        [System.Runtime.InteropServices.OutAttribute()]
      std.Iterator* self)
    {
        ((long*)self)[0] = (((long*)self)[0] + 16);
        return self;
    }

    /// <summary>
    /// Negation of IteratorEquals, returned as a 1-byte bool for interop.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(
        std.Iterator* self, 
      [System.Runtime.InteropServices.InAttribute()]
      std.Iterator* _Right)
    {
        int num;
        if(!IteratorEquals(self, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (num != 0);
    }

    /// <summary>
    /// The association's point base sits at its start and gets the (empty) point base
    /// initialization.
    /// </summary>
    internal static unsafe Association* InitAssociation(
        [System.Runtime.InteropServices.OutAttribute()]
      Association* self)
    {
        InitPointBase((PointBase*)self);
        return self;
    }

    /// <summary>
    /// The pair's key is its first field, and the given SID is copied into it.
    /// </summary>
    internal static unsafe ATL.SidMap.CPair* InitPairWithKey(
        [System.Runtime.InteropServices.OutAttribute()]
      ATL.SidMap.CPair* self, 
      ATL.SecurityIdentifier* key)
    {
        CopySid(((ATL.SecurityIdentifier*)self), key);
        return self;
    }

    /// <summary>
    /// Two iterators are equal only when they hold the same element address; the pointed-to
    /// elements are not compared.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(
        std.Iterator* self, 
      [System.Runtime.InteropServices.InAttribute()]
      std.Iterator* _Right)
    {
        CheckIteratorCompat(self, _Right);
        int num;
        if((((long*)self)[0] == ((long*)_Right)[0]))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (((num != 0) == true));
    }

    /// <summary>
    /// Empty body, so IteratorEquals runs no compatibility test before comparing.
    /// </summary>
    internal static unsafe void CheckIteratorCompat(
        std.Iterator* self, 
      std.Iterator* other)
    {
    }

    /// <summary>
    /// Copy construction of an element into raw slot _Ptr. It goes through ConstructElementAtAlloc
    /// to ConstructElementValue.
    /// </summary>
    internal static unsafe void ConstructElementAt(
        std.VectorBase* self, 
      std.NativeBlock16H* _Ptr, 
      std.NativeBlock16H* _V0)
    {
        ConstructElementAtAlloc((std.AllocatorBase*)self, _Ptr, ForwardElementPtr(_V0));
    }

    internal static unsafe void DestroyElementAt(
        std.AllocatorBase* _Al, 
      std.NativeBlock16H* _Ptr)
    {
        DestroyElementAlloc(_Al, _Ptr);
    }

    internal static unsafe PointBase* InitPointBase(
        [System.Runtime.InteropServices.OutAttribute()]
      PointBase* self)
    {
        return self;
    }

    internal static unsafe Association* AssignAssociation(
        [System.Runtime.InteropServices.OutAttribute()]
      Association* self, 
      [System.Runtime.InteropServices.InAttribute()]
      Association* other)
    {
        AssignPointBase((PointBase*)self, (PointBase*)other);
        return self;
    }

    /// <summary>
    /// The key is set up through the pair at the start of the association node.
    /// </summary>
    internal static unsafe LevelMap.CAssoc* InitAssocWithKey(
        [System.Runtime.InteropServices.OutAttribute()]
      LevelMap.CAssoc* self, 
      CCadLevels.CLevelNumber key)
    {
        InitLevelPair(((LevelMap.CPair*)self), key);
        return self;
    }

    /// <summary>
    /// Equality test, not an ordering. It returns 1 when LevelNumbersEqual holds and 0 otherwise.
    /// If either pointer is null, AfxThrowInvalidArgException is raised first.
    /// </summary>
    internal static unsafe int CompareLevelNumbers(
        CCadLevels.CLevelNumber* pElement1, 
      CCadLevels.CLevelNumber* pElement2)
    {
        int num;
        // Both pointers must be non-null, since *pElement2 is dereferenced below.
        if(((pElement1 != null) && (pElement2 != null)))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        int returnValue;
        int num2 = num;
        if((num2 == 0))
        {
            AfxThrowInvalidArgException();
        }
        int returnValue2;
        if(LevelNumbersEqual(pElement1, *pElement2))
        {
            returnValue2 = 1;
        }
        else
        {
            returnValue2 = 0;
        }
        returnValue = returnValue2;
        return returnValue;
    }

    internal static unsafe std.NativeBlock16H* ForwardElementPtr(
        [System.Runtime.InteropServices.OutAttribute()]
      std.NativeBlock16H* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Forwards _V0 unchanged to ConstructElementValue.
    /// </summary>
    internal static unsafe void ConstructElementAtAlloc(
        std.AllocatorBase* _Al, 
      std.NativeBlock16H* _Ptr, 
      std.NativeBlock16H* _V0)
    {
        ConstructElementValue(_Al, _Ptr, ForwardElementPtr(_V0));
    }

    /// <summary>
    /// Flags 0 means only the contents are disposed; freeing the block is left to
    /// DeallocateElements.
    /// </summary>
    internal static unsafe void DestroyElementAlloc(
        std.AllocatorBase* self, 
      std.NativeBlock16H* _Ptr)
    {
        DeleteElement(_Ptr, 0u);
    }

    /// <summary>
    /// Point base assignment is a 12-byte raw copy through CopyPointBaseData.
    /// </summary>
    internal static unsafe PointBase* AssignPointBase(
        [System.Runtime.InteropServices.OutAttribute()]
      PointBase* self, 
      [System.Runtime.InteropServices.InAttribute()]
      PointBase* point)
    {
        CopyPointBaseData(self, point);
        return self;
    }

    /// <summary>
    /// Copy construction. The slot is zeroed first so that ReplaceRefCounted's release step sees an
    /// empty pointer and does not release whatever bytes the new memory held.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe RefCounted* CopyRefCounted(
        [System.Runtime.InteropServices.OutAttribute()]
      RefCounted* self, 
      RefCounted* smartPtr)
    {
        ((long*)self)[0] = 0L;
        ReplaceRefCounted(self, smartPtr);
        return self;
    }

    /// <summary>
    /// With flags 0, as from DestroyElementAlloc, only DisposeKeyDescriptor runs. With bit 0 set,
    /// the element's memory is also deleted.
    /// </summary>
    internal static unsafe void* DeleteElement(
        std.NativeBlock16H* self, 
      uint flags)
    {
        DisposeKeyDescriptor(self);
        if(((flags & 1u) != 0u))
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Builds an element in place: PlacementNew marks the 16 bytes at _Ptr, and when that gives a
    /// non-null address, AssignElement copies _Val into it.
    /// </summary>
    internal static unsafe void ConstructElementValue(
        std.AllocatorBase* self, 
      std.NativeBlock16H* _Ptr, 
      std.NativeBlock16H* _Val)
    {
        std.NativeBlock16H* pBlock = 
            ((std.NativeBlock16H*)PlacementNew(16ul, _Ptr))
        ;
        std.NativeBlock16H* pBlock2;
        if((pBlock != null))
        {
            pBlock2 = AssignElement(pBlock, _Val);
        }
        else
        {
            pBlock2 = null;
        }
    }

    /// <summary>
    /// The shared-settings pointer in self is initialized before assigning, so the assignment
    /// starts from an empty holder and not from leftover bytes.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.NativeBlock16H* AssignElement(
        [System.Runtime.InteropServices.OutAttribute()]
      std.NativeBlock16H* self, 
      [System.Runtime.InteropServices.InAttribute()]
      std.NativeBlock16H* _Other)
    {
        InitSharedSettingsPtr((std.SharedSettingsBase*)self);
        AssignSharedSettingsPtr((std.SharedSettingsBase*)self, (std.SharedSettingsBase*)_Other);
        return self;
    }

    /// <summary>
    /// The old reference is released first, then the pointer is copied, then a reference is added
    /// on the new counter. A null source leaves self null with no AddRef.
    /// </summary>
    internal static unsafe RefCounted* ReplaceRefCounted(
        [System.Runtime.InteropServices.OutAttribute()]
      RefCounted* self, 
      [System.Runtime.InteropServices.InAttribute()]
      RefCounted* smartPtr)
    {
        ReleaseRefCount(self);
        ((long*)self)[0] = ((long*)smartPtr)[0];
        if((((long*)self)[0] != 0))
        {
            CRefCounter* pCRefCounter = ((CRefCounter*)((long*)self)[0]);
            AddRef(pCRefCounter);
        }
        return self;
    }

    /// <summary>
    /// Copies 12 bytes, the size used for a point base here, half of a full Point's 24-byte copy.
    /// </summary>
    internal static unsafe void CopyPointBaseData(
        [System.Runtime.InteropServices.OutAttribute()]
      PointBase* self, 
      [System.Runtime.InteropServices.InAttribute()]
      PointBase* point)
    {
        memcpy(self, point, 12ul);
    }

    /// <summary>
    /// Fixed answer: no edge description is handled, whatever parameters and target are given.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanHandleEdge(
        CEdgeDescription* self, 
      CPTPParameters* parameters, 
      CTargetBase* target)
    {
        return false;
    }

    /// <summary>
    /// Fixed answer: no surface description is handled.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanHandleSurface(
        CSurfaceDescription* self, 
      CPTPParameters* parameters, 
      CTargetBase* target)
    {
        return false;
    }

    /// <summary>
    /// str2's raw character data is passed to CompareStrings against str1; a result of 0 means
    /// equal.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreStringsEqual(
        [System.Runtime.InteropServices.InAttribute()]
      ATL.HandleWrapper* str1, 
      ATL.HandleWrapper* str2)
    {
        int num;
        if((CompareStrings(str1, GetStringData(((ATL.SimpleString*)str2))) == 0))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return ((num != 0) == true);
    }

    internal static unsafe void* AllocateRaw(
        ulong nSize)
    {
        return @new(nSize);
    }

    /// <summary>
    /// Exact negation of AreStringsEqual, based on a non-zero result from CompareStrings.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreStringsNotEqual(
        [System.Runtime.InteropServices.InAttribute()]
      ATL.HandleWrapper* str1, 
      ATL.HandleWrapper* str2)
    {
        int num;
        if((CompareStrings(str1, GetStringData(((ATL.SimpleString*)str2))) != 0))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return ((num != 0) != false);
    }

    /// <summary>
    /// Same release-then-optionally-delete protocol as the other deleting destructors.
    /// </summary>
    internal static unsafe void* DeleteReadWriteDatFile(
        [System.Runtime.InteropServices.OutAttribute()]
      ReadWriteDatFile* self, 
      uint flags)
    {
        ReleaseReadWriteDatFile(self);
        if(((flags & 1u) != 0u))
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Returns the address of the slot at nIndex, not the component itself, so callers can read or
    /// replace the entry.
    /// </summary>
    internal static unsafe HardwareComponent** GetHardwareComponentAt(
        HardwareList* self, 
      long nIndex)
    {
        return GetHardwareElement(self, nIndex);
    }

    /// <summary>
    /// Assignment uses the same 24-byte copy as CopyPoint.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe Point* AssignPoint(
        [System.Runtime.InteropServices.OutAttribute()]
      Point* self, 
      [System.Runtime.InteropServices.InAttribute()]
      Point* point)
    {
        CopyPointData(self, point);
        return self;
    }

    /// <summary>
    /// The point is set up and then x, y and z are written through component indexes 0, 1 and 2.
    /// </summary>
    internal static unsafe Point32* CreatePoint3(
        [System.Runtime.InteropServices.OutAttribute()]
      Point32* self, 
      double x, 
      double y, 
      double z)
    {
        InitPoint((Point*)self);
        SetPointComponents(self, x, y, z);
        return self;
    }

    /// <summary>
    /// Vector version of CreatePoint3, with the same order: initialize, then set the three
    /// components.
    /// </summary>
    internal static unsafe Vector3* CreateVector3(
        [System.Runtime.InteropServices.OutAttribute()]
      Vector3* self, 
      double x, 
      double y, 
      double z)
    {
        InitVectorBase3((VectorBase3*)self);
        SetVectorComponents(self, x, y, z);
        return self;
    }

    /// <summary>
    /// Default construction: an empty reference pointer is a 0 in its single 8-byte slot.
    /// </summary>
    internal static unsafe PackedLong* InitRefPtr(
        [System.Runtime.InteropServices.OutAttribute()]
      PackedLong* self)
    {
        ((long*)self)[0] = 0L;
        return self;
    }

    internal static unsafe void ReleaseRefPtr(
        [System.Runtime.InteropServices.OutAttribute()]
      PackedLong* self)
    {
        ReleaseRefPtrTarget(self);
    }

    /// <summary>
    /// True exactly when the slot holds 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsRefPtrNull(
        [System.Runtime.InteropServices.InAttribute()]
      PackedLong* self)
    {
        int num;
        if((((long*)self)[0] == 0))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (((num != 0) == true));
    }

    /// <summary>
    /// Same release, copy, AddRef order as ReplaceRefCounted, on the PackedLong layout.
    /// </summary>
    internal static unsafe PackedLong* AssignRefPtr(
        [System.Runtime.InteropServices.OutAttribute()]
      PackedLong* self, 
      [System.Runtime.InteropServices.InAttribute()]
      PackedLong* smartPtr)
    {
        ReleaseRefPtrTarget(self);
        ((long*)self)[0] = ((long*)smartPtr)[0];
        if((((long*)self)[0] != 0))
        {
            CRefCounter* pCRefCounter = ((CRefCounter*)((long*)self)[0]);
            AddRef(pCRefCounter);
        }
        return self;
    }

    /// <summary>
    /// Returns the stored pointer as a CCadInstance without adding a reference, so it is valid only
    /// while self keeps its reference.
    /// </summary>
    internal static unsafe CCadInstance* GetRefPtrInstance(
        [System.Runtime.InteropServices.InAttribute()]
      PackedLong* self)
    {
        return ((CCadInstance*)((long*)self)[0]);
    }

    /// <summary>
    /// Reads the first 8 bytes as the part instance. The handle variant below reads the same slot.
    /// </summary>
    internal static unsafe CCadPartInstance* GetPartInstance(
        PartInstanceSource* self)
    {
        return ((CCadPartInstance*)((long*)self)[0]);
    }

    internal static unsafe CCadPartInstance* GetPartInstanceHandle(
        [System.Runtime.InteropServices.InAttribute()]
      PartInstanceSource* self)
    {
        return ((CCadPartInstance*)((long*)self)[0]);
    }

    /// <summary>
    /// Releases the toleration data and deletes it only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DeleteProbeTolerData(
        [System.Runtime.InteropServices.OutAttribute()]
      CProbeCDTolerData* self, 
      uint flags)
    {
        ReleaseProbeTolerData(self);
        if(((flags & 1u) != 0u))
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// The data is released through the handle wrapper at its start.
    /// </summary>
    internal static unsafe void ReleaseProbeTolerData(
        [System.Runtime.InteropServices.OutAttribute()]
      CProbeCDTolerData* self)
    {
        DisposeHandleWrapper(((ATL.HandleWrapper*)self));
    }

    /// <summary>
    /// Copy construction. Zeroing first keeps ReleaseRefPtrTarget inside AssignRefPtr from acting
    /// on uninitialized memory.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe PackedLong* InitRefPtr(
        [System.Runtime.InteropServices.OutAttribute()]
      PackedLong* self, 
      [System.Runtime.InteropServices.InAttribute()]
      PackedLong* smartPtr)
    {
        ((long*)self)[0] = 0L;
        AssignRefPtr(self, smartPtr);
        return self;
    }

    /// <summary>
    /// Releases the counter, if any, and clears the slot so repeated calls are harmless.
    /// </summary>
    internal static unsafe void ReleaseRefPtrTarget(
        [System.Runtime.InteropServices.OutAttribute()]
      PackedLong* self)
    {
        if((((long*)self)[0] != 0))
        {
            CRefCounter* pCRefCounter = ((CRefCounter*)((long*)self)[0]);
            ReleaseRef(pCRefCounter);
            ((long*)self)[0] = 0L;
        }
    }

    /// <summary>
    /// Each component is written through the pointer returned by its accessor.
    /// </summary>
    internal static unsafe void SetVectorComponents(
        [System.Runtime.InteropServices.OutAttribute()]
      Vector3* self, 
      double x, 
      double y, 
      double z)
    {
        GetVectorX(self)[0] = x;
        GetVectorY(self)[0] = y;
        GetVectorZ(self)[0] = z;
    }

    /// <summary>
    /// Index 0 of the vector's base components; Y and Z below use indexes 1 and 2.
    /// </summary>
    internal static unsafe double* GetVectorX(
        [System.Runtime.InteropServices.OutAttribute()]
      Vector3* self)
    {
        return GetVectorComponent(((VectorBase3*)self), 0)
        ;
    }

    internal static unsafe double* GetVectorY(
        [System.Runtime.InteropServices.OutAttribute()]
      Vector3* self)
    {
        return GetVectorComponent(((VectorBase3*)self), 1)
        ;
    }

    internal static unsafe double* GetVectorZ(
        [System.Runtime.InteropServices.OutAttribute()]
      Vector3* self)
    {
        return GetVectorComponent(((VectorBase3*)self), 2)
        ;
    }

    /// <summary>
    /// Index 0 of the point's components, read as a Point; Y and Z use 1 and 2.
    /// </summary>
    internal static unsafe double* GetPointX(
        [System.Runtime.InteropServices.OutAttribute()]
      Point32* self)
    {
        return GetPointComponent(((Point*)self), 0)
        ;
    }

    internal static unsafe double* GetPointY(
        [System.Runtime.InteropServices.OutAttribute()]
      Point32* self)
    {
        return GetPointComponent(((Point*)self), 1)
        ;
    }

    internal static unsafe double* GetPointZ(
        [System.Runtime.InteropServices.OutAttribute()]
      Point32* self)
    {
        return GetPointComponent(((Point*)self), 2)
        ;
    }

    /// <summary>
    /// Point version of SetVectorComponents.
    /// </summary>
    internal static unsafe void SetPointComponents(
        [System.Runtime.InteropServices.OutAttribute()]
      Point32* self, 
      double x, 
      double y, 
      double z)
    {
        GetPointX(self)[0] = x;
        GetPointY(self)[0] = y;
        GetPointZ(self)[0] = z;
    }

    /// <summary>
    /// Assignment copies nothing and returns self.
    /// </summary>
    internal static unsafe CAuxiliaryMethodsForFeature* AssignAuxiliaryMethods(
        [System.Runtime.InteropServices.OutAttribute()]
      CAuxiliaryMethodsForFeature* self, 
      CAuxiliaryMethodsForFeature* other)
    {
        return self;
    }

    /// <summary>
    /// The helper's only stored state is the part program pointer in its first 8 bytes, which every
    /// query below reads.
    /// </summary>
    internal static unsafe CalibrationManagerHelper* InitCalibrationHelper(
        [System.Runtime.InteropServices.OutAttribute()]
      CalibrationManagerHelper* self, 
      CPCDpart_program* i_pPartProg)
    {
        ((long*)self)[0] = ((long)i_pPartProg);
        return self;
    }

    internal static unsafe void ReleaseCalibrationHelper(
        [System.Runtime.InteropServices.OutAttribute()]
      CalibrationManagerHelper* self)
    {
    }

    /// <summary>
    /// True only when the part program yields a manager and that manager exposes a calibration
    /// manager. A missing link at either step gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasCalibrationManager(
        [System.Runtime.InteropServices.InAttribute()]
      CalibrationManagerHelper* self)
    {
        bool returnValue;
        CytaVik.Toolkit.PartProgram.IPartProgramManager ipPartProgramManager = null;
        CytaVik.Toolkit.Calibration.ICalibrationManager ipCalibrationManager = null;
        ipPartProgramManager = GetIPartProgramManager(((long*)self)[0]);
        if((ipPartProgramManager == null))
        {
            returnValue = false;
        }
        else
        {
            ipCalibrationManager = ipPartProgramManager.CalibrationManager;
            if((ipCalibrationManager == null))
            {
                returnValue = false;
            }
            else
            {
                returnValue = true;
            }
        }
        return returnValue;
    }

    /// <summary>
    /// False covers three cases: no part program manager, no calibration manager, or a wrist that
    /// is not calibrated. Callers cannot tell them apart from this result.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsWristCalibrated(
        [System.Runtime.InteropServices.InAttribute()]
      CalibrationManagerHelper* self)
    {
        bool returnValue;
        CytaVik.Toolkit.Calibration.ICalibrationManager ipCalibrationManager;
        CytaVik.Toolkit.PartProgram.IPartProgramManager ipPartProgramManager = null;
        ipCalibrationManager = null;
        ipPartProgramManager = GetIPartProgramManager(((long*)self)[0]);
        if((ipPartProgramManager == null))
        {
            returnValue = false;
        }
        else
        {
            ipCalibrationManager = ipPartProgramManager.CalibrationManager;
            if((ipCalibrationManager == null))
            {
                returnValue = false;
            }
            else
            {
                returnValue = ipCalibrationManager.WristIsCalibrated();
            }
        }
        return returnValue;
    }

    /// <summary>
    /// If either manager is missing, the call silently does nothing.
    /// </summary>
    internal static unsafe void DisableWristMapping(
        [System.Runtime.InteropServices.InAttribute()]
      CalibrationManagerHelper* self)
    {
        CytaVik.Toolkit.Calibration.ICalibrationManager ipCalibrationManager;
        CytaVik.Toolkit.PartProgram.IPartProgramManager ipPartProgramManager = null;
        ipCalibrationManager = null;
        ipPartProgramManager = GetIPartProgramManager(((long*)self)[0]);
        if((ipPartProgramManager != null))
        {
            ipCalibrationManager = ipPartProgramManager.CalibrationManager;
            if((ipCalibrationManager != null))
            {
                ipCalibrationManager.DisableWristMap();
            }
        }
    }

    /// <summary>
    /// Mirror of DisableWristMapping, with the same silent no-op when a manager is missing.
    /// </summary>
    internal static unsafe void EnableWristMapping(
        [System.Runtime.InteropServices.InAttribute()]
      CalibrationManagerHelper* self)
    {
        CytaVik.Toolkit.Calibration.ICalibrationManager ipCalibrationManager;
        CytaVik.Toolkit.PartProgram.IPartProgramManager ipPartProgramManager = null;
        ipCalibrationManager = null;
        ipPartProgramManager = GetIPartProgramManager(((long*)self)[0]);
        if((ipPartProgramManager != null))
        {
            ipCalibrationManager = ipPartProgramManager.CalibrationManager;
            if((ipCalibrationManager != null))
            {
                ipCalibrationManager.EnableWristMap();
            }
        }
    }

    /// <summary>
    /// A type test on the sensor interface. A null value gives false, because `is` is false for
    /// null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsTtpSensor(
        [System.Runtime.InteropServices.OutAttribute()]
      CytaVik.Toolkit.Sensors.IParameterizedSensor value)
    {
        int num;
        if((value is CytaVik.Toolkit.Sensors.ITTPSensor))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (((num != 0) == true));
    }

    /// <summary>
    /// Assignment copies nothing and returns self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.FacetRef* CopyFacetRef(
        [System.Runtime.InteropServices.OutAttribute()]
      std.FacetRef* self, 
      [System.Runtime.InteropServices.InAttribute()]
      std.FacetRef* other)
    {
        return self;
    }

    /// <summary>
    /// Unboxes only an exact boxed double, and anything else gives 0. For example, a boxed int 5
    /// yields 0, not 5.0, because `is double` fails, and null also yields 0.
    /// </summary>
    internal static double AsDouble(
        [System.Runtime.InteropServices.InAttribute()]
      object i_Obj)
    {
        double num = (double)0d;
        if(IsDouble(i_Obj))
        {
            num = ((double)i_Obj);
        }
        return num;
    }

    /// <summary>
    /// Runtime type test: null or any other command type gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsLegacyCommand(
        [System.Runtime.InteropServices.InAttribute()]
      CytaVik.Toolkit.Command.IToolkitCommand value)
    {
        int num;
        if((value is LegacyCommand))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (((num != 0) == true));
    }

    /// <summary>
    /// Same test, for the LegacyFeature type.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsLegacyFeature(
        [System.Runtime.InteropServices.InAttribute()]
      CytaVik.Toolkit.Command.IToolkitCommand value)
    {
        int num;
        if((value is LegacyFeature))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (((num != 0) == true));
    }

    /// <summary>
    /// Guard used by AsDouble so that the unboxing cast there cannot throw.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDouble(
        [System.Runtime.InteropServices.OutAttribute()]
      object value)
    {
        int num;
        if((value is double))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (((num != 0) == true));
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsToolkitCommand(
        [System.Runtime.InteropServices.OutAttribute()]
      object value)
    {
        int num;
        if((value is CytaVik.Toolkit.Command.IToolkitCommand))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (((num != 0) == true));
    }

    /// <summary>
    /// `as string` gives null for both null and non-string values, so both return false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsString(
        [System.Runtime.InteropServices.OutAttribute()]
      object value)
    {
        bool returnValue;
        if((value as string) != null)
        {
            returnValue = true;
        }
        else
        {
            returnValue = false;
        }
        return returnValue;
    }

    /// <summary>
    /// Fixed code: the data store is not consulted.
    /// </summary>
    internal static unsafe int GetDataStoreErrorCode(
        [System.Runtime.InteropServices.InAttribute()]
      DataStore* self)
    {
        return 15001;
    }

    internal static unsafe void InitializeBoundCon(
        [System.Runtime.InteropServices.OutAttribute()]
      CAbsBoundCon* self)
    {
    }

    internal static unsafe void ReleaseBoundCon(
        CAbsBoundCon* self)
    {
    }

    internal static unsafe CAbsBoundCon* CreateNullBoundCon(
        CAbsBoundCon* self)
    {
        return null;
    }

    /// <summary>
    /// Always reports status 1, whatever previous and next data are passed.
    /// </summary>
    internal static unsafe CAbsBoundCon.BC_STATUS GetExecutionStatus(
        CAbsBoundCon* self, 
      CExecStPrevData* prevData, 
      CExecStNextData* nextData)
    {
        return (CAbsBoundCon.BC_STATUS)1;
    }

    /// <summary>
    /// No interface is ever handled.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanHandleInterface(
        CAbsBoundCon* self, 
      CPCDinterface* pInterface)
    {
        return false;
    }

    internal static unsafe void ApplyActionInfo(
        [System.Runtime.InteropServices.OutAttribute()]
      CAbsBoundCon* self, 
      ActionInfo* actionInfo)
    {
    }

    internal static unsafe void ApplyBoundCon(
        [System.Runtime.InteropServices.OutAttribute()]
      CAbsBoundCon* self, 
      CAbsBoundCon* other)
    {
    }

    internal static unsafe void ProcessCommand(
        [System.Runtime.InteropServices.OutAttribute()]
      CAbsBoundCon* self, 
      CPCDcommand* command)
    {
    }

    internal static unsafe void ProcessCommandWithArgs(
        [System.Runtime.InteropServices.OutAttribute()]
      CAbsBoundCon* self, 
      CPCDcommand* command, 
      int index, 
      int* result)
    {
    }

    /// <summary>
    /// Returns 0 without writing any of the output pointers, so callers must not read them.
    /// </summary>
    internal static unsafe int ScanBoundCon(
        CAbsBoundCon* self, 
      int index, 
      int* first, 
      int* second, 
      D_TYPES.D_TYPE* dataType, 
      int* result, 
      CPCDBasicScan* scan)
    {
        return 0;
    }

    internal static unsafe void AddCommandPage(
        [System.Runtime.InteropServices.OutAttribute()]
      CAbsBoundCon* self, 
      CPCDcommand* command, 
      CPropertySheet* sheet)
    {
    }

    /// <summary>
    /// No page is created; callers get null for any command and sheet.
    /// </summary>
    internal static unsafe CAbsBoundCon* CreateCommandPage(
        [System.Runtime.InteropServices.OutAttribute()]
      CAbsBoundCon* self, 
      CPCDcommand* command, 
      CPropertySheet* sheet)
    {
        return null;
    }
}
