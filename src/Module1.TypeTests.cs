/*
 * Static helpers that native command code calls into the managed toolkit through. Several forward
 * a generic native command pointer, cast to a concrete struct, to its worker routine. Others are
 * destructors that take a delete flag, type tests that return one-byte booleans, and accessors for
 * XML readers and writers held by GCHandles in native slots. There are also byte-vector storage
 * helpers for allocating, growing, copying and iterating, key helpers for a string-keyed map, CAD
 * filter callbacks that find the CAD manager through the toolkit factory, and small point and
 * vector math. The casts assume that each pointer really has the layout it is cast to, so callers
 * must pass matching objects.
 */
using System;
using System.Diagnostics;
using System.Security;
using System.Xml;
using System.Runtime.InteropServices;
using CytaVik.PCDMIS;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.Optional;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.Editors.Templates;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Strategies;

internal unsafe partial class Module1
{
	/// <summary>
	/// Reinterprets the generic command pointer as a plane-contact command and forwards every
	/// argument unchanged; the caller must pass a pointer that really is a plane contact.
	/// </summary>
	internal static D_TYPES.D_TYPE2* GetPlaneContactTypeInfo(CommandTypeJ* d, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
	{
		return PlaneContactGetTypeInfo((CPCDAFPlaneContact*)d, dtype, typeindex, ToggleString, ToggleValue);
	}
	internal static D_TYPES.D_TYPE2* GetPlaneContactTypeRecord(CommandTypeJ* d, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
	{
		return PlaneContactGetTypeRecord((CPCDAFPlaneContact*)d, dtype, typeindex, ToggleString, ToggleValue);
	}
	internal static int ValidatePlaneContactSchema(CommandTypeJ* d, int Schema)
	{
		return PlaneContactValidateSchema((CPCDAFPlaneContact*)d, Schema);
	}
	/// <summary>
	/// Every schema is accepted, as for the other contact kinds.
	/// </summary>
	internal static int PlaneContactValidateSchema(CPCDAFPlaneContact* d, int Schema)
	{
		return 1;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStepExecuteCommand(CommandTypeJ* d)
	{
		IToolkitCommand toolkitCmd = null;
		// GetIToolkitCommand may yield null, and IsStepExecute then returns false because an `is`
		// test on null is false.
		toolkitCmd = GetIToolkitCommand((CPCDcommand*)d);
		return IsStepExecute(toolkitCmd);
	}
	internal static int ProcessPlaneContactStep(CommandTypeJ* d, int step_number, int mode)
	{
		return PlaneContactProcessStep((CPCDAFPlaneContact*)d, step_number, mode);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsBladeScanOrMoveFeature(CommandTypeJ* d)
	{
		IToolkitCommand toolkitCmd = null;
		string cmdName = null;
		// Starts false so that any path that does not match, including a null command, reports
		// false.
		bool result = false;
		try
		{
			toolkitCmd = GetIToolkitCommand((CPCDcommand*)d);
			if (toolkitCmd != null)
			{
				cmdName = toolkitCmd.TypeDescription;
				// String equality here is ordinal and case-sensitive, so "blade scan" does not
				// match, and a null TypeDescription compares unequal to both names.
				if (cmdName == "Blade Scan" || cmdName == "MoveFeature")
				{
					result = true;
				}
			}
			return result;
		}
		catch (Exception)
		{
			// Any exception from the command lookup or the property read is swallowed and reported
			// as false, not passed to the native caller.
			result = false;
			return result;
		}
	}
	internal static int GetPlaneContactTheoMeasMode(CommandTypeJ* d, int theo_or_meas)
	{
		return PlaneContactGetTheoMeasMode((CPCDAFPlaneContact*)d, theo_or_meas);
	}
	/// <summary>
	/// Shared destructor shape for every slot below: the object is always destructed, and its
	/// memory is freed only when bit 0 of flags is set. The pointer is returned even after the free,
	/// so callers must not dereference it in that case.
	/// </summary>
	internal static void* DestroyFirstSlot(CommandTypeA* d, uint flags)
	{
		DestructCommandTypeA(d);
		if ((flags & 1) != 0)
		{
			DeleteBuffer(d);
		}
		return d;
	}
	internal static void* DestroySecondSlot(OpaqueBlockMedium* d, uint flags)
	{
		DestructOpaqueBlockMedium(d);
		if ((flags & 1) != 0)
		{
			DeleteBuffer(d);
		}
		return d;
	}
	internal static void* DestroyThirdSlot(CommandTypeC* d, uint flags)
	{
		DestructCommandTypeC(d);
		if ((flags & 1) != 0)
		{
			DeleteBuffer(d);
		}
		return d;
	}
	internal static void* DestroyFourthSlot(CommandTypeK* d, uint flags)
	{
		DestructCommandTypeK(d);
		if ((flags & 1) != 0)
		{
			DeleteBuffer(d);
		}
		return d;
	}
	internal static void* DestroyFifthSlot(OpaqueBlockLarge* d, uint flags)
	{
		DestructOpaqueBlockLarge(d);
		if ((flags & 1) != 0)
		{
			DeleteBuffer(d);
		}
		return d;
	}
	internal static void* DestroySixthSlot(CommandTypeE* d, uint flags)
	{
		DestructCommandTypeE(d);
		if ((flags & 1) != 0)
		{
			DeleteBuffer(d);
		}
		return d;
	}
	internal static void* DestroySeventhSlot(CommandTypeF* d, uint flags)
	{
		DestructCommandTypeF(d);
		if ((flags & 1) != 0)
		{
			DeleteBuffer(d);
		}
		return d;
	}
	internal static void* DestroyEighthSlot(CommandTypeG* d, uint flags)
	{
		DestructCommandTypeG(d);
		if ((flags & 1) != 0)
		{
			DeleteBuffer(d);
		}
		return d;
	}
	internal static void* DestroyNinthSlot(CommandTypeH* d, uint flags)
	{
		DestructCommandTypeH(d);
		if ((flags & 1) != 0)
		{
			DeleteBuffer(d);
		}
		return d;
	}
	internal static void* DestroyTenthSlot(CommandTypeI* d, uint flags)
	{
		DestructCommandTypeI(d);
		if ((flags & 1) != 0)
		{
			DeleteBuffer(d);
		}
		return d;
	}
	/// <summary>
	/// Same destructor shape as the slots above, for the plane-contact command type used by the
	/// forwarders at the top.
	/// </summary>
	internal static void* DestroyPlaneContactSlot(CommandTypeJ* d, uint flags)
	{
		DestructCommandTypeJ(d);
		if ((flags & 1) != 0)
		{
			DeleteBuffer(d);
		}
		return d;
	}
	internal static byte* GetIteratorAt(std.NativeBlock24N* d, ulong _Pos)
	{
		// The first 8 bytes of the block hold its base pointer, and _Pos is added as a byte offset
		// with no size check, so callers keep it within the stored range.
		return (byte*)(*(long*)d + (long)_Pos);
	}
	internal static byte* GetIteratorBase(std.NativeBlock24N* d)
	{
		return *(byte**)d;
	}
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreeGcHandle(XmlTextWriterRoot* d)
	{
		// The native slot stores the GCHandle as a raw 64-bit value; after Free the slot is
		// zeroed, and converting that zero back to a GCHandle throws InvalidOperationException, so
		// the getters below must not run after this.
		IntPtr ptr = new IntPtr(*(long*)d);
		GCHandle handle = (GCHandle)ptr;
		handle.Free();
		*(long*)d = 0L;
	}
	[SecuritySafeCritical]
	internal static XmlTextWriter GetXmlWriterFromHandle(XmlTextWriterRoot* d)
	{
		IntPtr ptr = new IntPtr(*(long*)d);
		GCHandle handle = (GCHandle)ptr;
		// A null Target returns null, while a target of another type throws InvalidCastException.
		return (XmlTextWriter)handle.Target;
	}
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeGcHandleAlt(XmlTextReaderRoot* d)
	{
		IntPtr ptr = new IntPtr(*(long*)d);
		GCHandle handle = (GCHandle)ptr;
		// Same as FreeGcHandle, for the slot that holds the reader.
		handle.Free();
		*(long*)d = 0L;
	}
	[SecuritySafeCritical]
	internal static XmlTextReader GetXmlReaderFromHandle(XmlTextReaderRoot* d)
	{
		IntPtr ptr = new IntPtr(*(long*)d);
		GCHandle handle = (GCHandle)ptr;
		return (XmlTextReader)handle.Target;
	}
	/// <summary>
	/// Stores newValue in the slot that GetPairValueSlot returns for key, replacing whatever
	/// pointer the slot held.
	/// </summary>
	internal static void SetPairValue(DTypeInfoListMap* d, char* key, DTypeInfoObjectList* newValue)
	{
		*(DTypeInfoObjectList**)GetPairValueSlot(d, key) = newValue;
	}
	/// <summary>
	/// Each type test below returns a one-byte native bool; an `is` test gives false for null
	/// input, so a null argument never counts as a match.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMeasurementStrategy(object u)
	{
		return u is IMeasurementStrategy;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPCDMISCommandManager(ICommandManager u)
	{
		return u is PCDMISCommandManager;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExtendedCommandCreationInfo(ICommandCreationInfo u)
	{
		return u is IExtendedCommandCreationInfo;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsFeature(IToolkitCommand u)
	{
		return u is IFeature;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsUseAsGlobalFeature(IToolkitCommand u)
	{
		return u is IUseAsGlobalFeature;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCircle(IToolkitCommand u)
	{
		return u is ICircle;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDraw(IToolkitCommand u)
	{
		return u is IDraw;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCommandTemplate(IToolkitCommand u)
	{
		return u is ICommandTemplate;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCommandMultipleTemplates(IToolkitCommand u)
	{
		return u is ICommandMultipleTemplates;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsBoolValue(object u)
	{
		return u is bool;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullCommand(IToolkitCommand u)
	{
		// This one tests only for null, not for a type, so any non-null command yields true.
		return u != null;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsShortValue(object u)
	{
		// Matches only a boxed Int16; a boxed int such as 5 gives false here and true from
		// IsIntValue, because `is` does not widen numeric types.
		return u is short;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsIntValue(object u)
	{
		return u is int;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLongValue(object u)
	{
		return u is long;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsToggle(object u)
	{
		return u is IToggle;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDoBeforePaste(IToolkitCommand u)
	{
		return u is IDoBeforePaste;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDoAfterPaste(IToolkitCommand u)
	{
		return u is IDoAfterPaste;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDoAfterMirror(IToolkitCommand u)
	{
		return u is IDoAfterMirror;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsUniqueIdsOfInternalCommands(IToolkitCommand u)
	{
		return u is IUniqueIDsOfInternalCommands;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPCDMISCADManager(ICADManager u)
	{
		return u is PCDMISCADManager;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExternalCommandContainerReplace(IToolkitCommand u)
	{
		return u is IExternalCommandContainerReplace;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStepExecute(IToolkitCommand u)
	{
		return u is IStepExecute;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExecute(IToolkitCommand u)
	{
		return u is IExecute;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExecuteDialog(IExecutionManager u)
	{
		return u is IExecuteDialog;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsFloatValue(object u)
	{
		return u is float;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDataDictionary(object u)
	{
		return u is IDataDictionary;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCylinder(IToolkitCommand u)
	{
		return u is ICylinder;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsContactPointCommand(IToolkitCommand u)
	{
		return u is IContactPoint;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsContactPointPoint(IPoint u)
	{
		return u is IContactPoint;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPoint3(object u)
	{
		// Uses `as` and then a null check, which gives the same result as an `is` test: true only
		// for a Point3 instance, false for null or any other type.
		return u as CytaVik.Toolkit.MathTools.Point3 != null;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsOverrideMath(IToolkitCommand u)
	{
		return u is IOverrideMath;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProbeTypeSupport(IToolkitCommand u)
	{
		return u is IProbeTypeSupport;
	}

	internal static void ReleaseAssoc(DTypeInfoListMap.CAssoc* d)
	{
		// The association pointer is reinterpreted as a pair and then as a string wrapper, so
		// release only disposes the key wrapper at the start of the layout.
		ReleasePair((DTypeInfoListMap.CPair*)d);
	}
	internal static void ReleasePair(DTypeInfoListMap.CPair* d)
	{
		DisposeHandleWrapper((ATL.HandleWrapper*)d);
	}
	internal static DTypeInfoListMap.CAssoc* SetAssocKey(DTypeInfoListMap.CAssoc* d, char* key)
	{
		// Constructs the key string wrapper in place at the start of the association and returns
		// the same pointer for chaining.
		SetPairKeyValue((DTypeInfoListMap.CPair*)d, key);
		return d;
	}
	internal static DTypeInfoListMap.CPair* SetPairKeyValue(DTypeInfoListMap.CPair* d, char* keyval)
	{
		ConstructHandleWrapper((ATL.HandleWrapper*)d, keyval);
		return d;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AreStringsEqual(ATL.HandleWrapper* str1, char* psz2)
	{
		// CompareHandleWrapper returns 0 for equal strings; any other value means they differ.
		return CompareHandleWrapper(str1, psz2) == 0;
	}
	internal static int CompareStringElements(ATL.HandleWrapper* pElement1, char** pElement2)
	{
		// Null for either pointer throws via AfxThrowInvalidArgException. The result is 1 for
		// equal and 0 for different, not a sign-based ordering: "abc" against "abc" gives 1, and
		// "abc" against "abd" gives 0.
		if (pElement1 == null || pElement2 == null) {
			AfxThrowInvalidArgException();
		}
		return AreStringsEqual(pElement1, *pElement2) ? 1 : 0;
	}

	internal static DTypeInfoObjectList* GetObjectInfoList(DTypeInformationLibrary* d, int ObjectType)
	{
		// Forwards with the library pointer reinterpreted as its base type.
		return GetObjectInfoListBase((DTypeInformationLibraryBase*)d, ObjectType);
	}

	/// <summary>
	/// Empty, so IsIteratorEqual performs no check that both iterators belong to the same
	/// container.
	/// </summary>
	internal static void ValidateIteratorCompatibility(std.TextIterator* d, std.TextIterator* _Right)
	{
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsIteratorEqual(std.TextIterator* d, std.TextIterator* _Right)
	{
		ValidateIteratorCompatibility(d, _Right);
		// Two iterators are equal when their stored 8-byte position pointers are equal.
		return *(long*)d == *(long*)_Right;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsIteratorNotEqual(std.TextIterator* d, std.TextIterator* _Right)
	{
		return !IsIteratorEqual(d, _Right);
	}
	internal static byte* CopyScalarRange(byte* _First, byte* _Last, byte* _Dest)
	{
		// The tag is a default value and only selects the memmove overload.
		std._Scalar_ptr_iterator_tag tag = GetScalarIteratorTag(_First, _Dest);
		return CopyScalarRange(_First, _Last, _Dest, tag);
	}
	/// <summary>
	/// Scalar bytes are copied with one memmove, so overlapping ranges are safe. Returns the end of
	/// the copied range in the destination.
	/// </summary>
	internal static byte* CopyScalarRange(byte* _First, byte* _Last, byte* _Dest, std._Scalar_ptr_iterator_tag __unnamed003)
	{
		// The count is the byte difference of the two pointers, so _First must not be after _Last.
		// For _First at 0x1000 and _Last at 0x1010, 16 bytes are moved and _Dest + 16 is returned.
		ulong count = (ulong)(_Last - _First);
		memmove(_Dest, _First, count);
		return _Dest + count;
	}
	internal static std.TextIterator* AdvanceIterator(std.TextIterator* d, long _Off)
	{
		*(long*)d = *(long*)d + _Off;
		return d;
	}
	internal static std.ByteIterator* AdvanceLaIterator(std.ByteIterator* d, long _Off)
	{
		AdvanceIterator((std.TextIterator*)d, _Off);
		return d;
	}
	internal static std.TextIterator* SetIteratorContainer(std.TextIterator* d, byte* _Parg, std._Container_base0* _Pvector)
	{
		*(byte**)d = _Parg;
		DisposeIteratorBase((std._Iterator_base0*)d, _Pvector);
		return d;
	}
	internal static std.ByteIterator* SetIteratorContainerLa(std.ByteIterator* d, byte* _Parg, std._Container_base0* _Pvector)
	{
		SetIteratorContainer((std.TextIterator*)d, _Parg, _Pvector);
		return d;
	}
	internal static std.ByteIterator* InitIteratorFromContainer(std.NativeBlock24N* d, std.ByteIterator* e)
	{
		// Sets the iterator to the container's begin pointer, which is held in the block's first 8
		// bytes.
		SetIteratorContainerLa(e, *(byte**)d, (std._Container_base0*)d);
		return e;
	}

	internal static byte* AllocateBuffer(ulong _Count, byte* __unnamed001)
	{
		void* result = null;
		// A zero count returns null without allocating or throwing. For a nonzero count the bound
		// test always passes, because no ulong exceeds MaxValue, so @new is always called and a
		// null result throws through ThrowBadAlloc.
		if (_Count != 0) {
			if (ulong.MaxValue >= _Count) {
				result = @new(_Count);
			}
			if (result == null) {
				ThrowBadAlloc();
			}
		}
		return (byte*)result;
	}
	internal static byte* AllocateBufferLb(std.ByteAllocator* d, ulong _Count)
	{
		// The allocator pointer is not used; allocation goes straight to AllocateBuffer.
		return AllocateBuffer(_Count, null);
	}
	internal static byte* AllocateBufferLd(std.WrappedByteAllocator* d, ulong _Count)
	{
		return AllocateBufferLb((std.ByteAllocator*)d, _Count);
	}
	internal static byte* CopyRangeWithAllocator(byte* _First, byte* _Last, byte* _Dest, std.WrappedByteAllocator* _Al)
	{
		std._Scalar_ptr_iterator_tag tag = GetScalarIteratorTag(_First, _Dest);
		// GetNullPointer supplies a typed null and the scalar tag selects the implementation
		// overload.
		return CopyRangeWithAllocatorImpl(_First, _Last, _Dest, _Al, GetNullPointer(_First), tag);
	}
	internal static ulong GetMaxAllocationSize(std.ByteAllocator* d)
	{
		// The maximum size is the whole ulong range, so GetMaxSize arithmetic in ReserveCapacity
		// works against that bound.
		return ulong.MaxValue;
	}
	internal static ulong GetMaxAllocationSizeAl(std.ByteAllocator* _Al)
	{
		return GetMaxAllocationSize(_Al);
	}
	internal static ulong GetMaxAllocationSizeLd(std.WrappedByteAllocator* d)
	{
		return GetMaxAllocationSizeAl((std.ByteAllocator*)d);
	}
	internal static ulong CalculateGrowCapacity(std.NativeBlock24N* d, ulong _Count)
	{
		ulong capacity = GetCapacity(d);
		// Grows by half when that cannot exceed the maximum size, and otherwise drops to 0. The
		// request then sets the floor. With capacity 16, growth gives 24: a request of 20 yields
		// 24, and a request of 30 yields 30.
		capacity = GetMaxSize(d) - capacity / 2 < capacity ? 0 : capacity + capacity / 2;
		if (capacity < _Count) {
			capacity = _Count;
		}
		return capacity;
	}
	internal static void ReserveCapacity(std.NativeBlock24N* d, ulong _Count)
	{
		// Reallocates only when unused space is too small, and raises a length error when size
		// plus _Count would pass the maximum. With size 10 and capacity 16, asking for 4 more does
		// nothing, while asking for 10 more grows to CalculateGrowCapacity(20), which is 24.
		if (GetUnusedCapacity(d) < _Count) {
			if (GetMaxSize(d) - GetSize(d) < _Count) {
				ThrowLengthError(d);
			}
			Reallocate(d, CalculateGrowCapacity(d, GetSize(d) + _Count));
		}
	}
	internal static void DeallocateRange(byte* _First, ulong _Count, std.WrappedByteAllocator* __unnamed002, byte* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004)
	{
		// Hands the range to FillScalarRange with value 0; no memory is released here, and the
		// allocator, pointer and tag arguments are ignored.
		FillScalarRange(_First, _Count, 0);
	}
	internal static byte* GetNullPointer(byte* A_0)
	{
		// Always returns null whatever the argument; it exists only to pass a typed null pointer.
		return null;
	}
	internal static void DeallocateRangeScalar(byte* _First, ulong _Count, std.WrappedByteAllocator* _Al)
	{
		std._Scalar_ptr_iterator_tag tag = GetScalarIteratorTag(_First, _First);
		DeallocateRange(_First, _Count, _Al, GetNullPointer(_First), tag);
	}
	internal static CArchive* ReadIntFromArchive(CArchive* d, int* i)
	{
		return ArchiveReadInt(d, i);
	}
	internal static CArchive* WriteIntToArchive(CArchive* d, int i)
	{
		return ArchiveWriteInt(d, i);
	}
	/// <summary>
	/// Bytes have no destructors, so destroying a scalar range does nothing.
	/// </summary>
	internal static void DestroyRange(byte* _First, byte* _Last, std.WrappedByteAllocator* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
	{
	}
	internal static std._Scalar_ptr_iterator_tag GetScalarIteratorTag(byte* A_0, byte* A_1)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}
	internal static void DestroyRange(byte* _First, byte* _Last, std.WrappedByteAllocator* _Al)
	{
		std._Scalar_ptr_iterator_tag tag = GetScalarIteratorTag(_First, _Last);
		DestroyRange(_First, _Last, _Al, tag);
	}
	internal static void DeallocateBlock(std.ByteAllocator* d, byte* _Ptr, ulong __unnamed001)
	{
		// The count is ignored; the whole block is released with delete.
		delete(_Ptr);
	}
	internal static void DeallocateBlockAl(std.WrappedByteAllocator* d, byte* _Ptr, ulong _Count)
	{
		DeallocateBlock((std.ByteAllocator*)d, _Ptr, _Count);
	}
	internal static std.WrappedByteAllocator* ReturnAllocator(std.WrappedByteAllocator* d)
	{
		// The reference returned by GetAllocatorRef is discarded, and the same allocator pointer
		// is returned.
		GetAllocatorRef((std.ByteAllocator*)d);
		return d;
	}
	internal static std.WrappedByteAllocator* ReturnAllocatorFrom(std.VectorAllocatorBase* d, std.WrappedByteAllocator* e)
	{
		ReturnAllocator(e);
		return e;
	}
	internal static void ClearContainer(std.NativeBlock24N* d)
	{
		TidyContainer(d);
	}
	internal static std.VectorAllocatorBase* AssignAllocator(std.VectorAllocatorBase* d, std.ByteAllocator* A_0)
	{
		// The allocator argument is unused; only the vector's value base is initialized.
		InitVectorValueBase((std.VectorValueBase*)d);
		return d;
	}
	internal static std.ByteAllocator* GetAllocatorRef(std.ByteAllocator* d)
	{
		return d;
	}

	internal static int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
	{
		return MessageBoxW(hWnd, lpText, lpCaption, uType);
	}
	internal static int CheckIntNarrowing(long inInt, sbyte* File, int lineNum)
	{
		// The cast truncates, and a round-trip mismatch means the value did not fit. For
		// 4294967296 the result is 0, so the assert runs with the caller's file and line, and the
		// truncated 0 is still returned.
		int outInt = (int)inInt;
		if (outInt != inInt) {
			NoNarrowingFunctionAsserts(File, lineNum);
		}
		return outInt;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsContactCalibrationPoint(IContactPoint u)
	{
		return u is IContactCalibrationPoint;
	}

	internal static double* GETXYZ(CPCDGenArray* input, int i)
	{
		// Reinterprets the address of array item i as a pointer to doubles.
		return (double*)CPCDGenArray_Item(input, i);
	}

	internal static void* DestroyCadPolyline(CCadPolylineOnSurface* d, uint flags)
	{
		// Same destruct-then-maybe-free shape as the slot destructors, but the memory is freed
		// with delete, not DeleteBuffer.
		DestroyCadPolylineOnSurface(d);
		if ((flags & 1) != 0) {
			delete(d);
		}
		return d;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CADFilterCallback(ulong hCadObj, Point32* inPnt, Vector3* inVec, Point32* outPnt, Vector3* pOutVec, int result, void* pData)
	{
		PCDMISCADManager manager;
		IToolkitFactory factory = null;
		manager = null;
		factory = ToolkitFactory.GetInstance();
		// The factory object is cast directly to PCDMISCADManager, so an object of another type
		// throws. A missing factory, manager or collision callback returns true, and the point,
		// vector and data arguments are not used.
		if ((factory != null) &&
			((manager = (PCDMISCADManager)factory.GetObject(hToolkitFactory)) != null) &&
			(manager.CollisionCallback != null)) {
			return manager.CollisionCallback();
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CADObjectDropFilter(ulong hCadObj, Point32* inPnt, Point32* outPnt, Vector3* pOutVec, int result, void* pData)
	{
		PCDMISCADManager manager;
		IToolkitFactory factory = null;
		manager = null;
		factory = ToolkitFactory.GetInstance();
		// Unlike the collision callback, the drop filter returns false when no manager is found,
		// and otherwise lets the manager decide from the CAD handle alone.
		if ((factory != null) && ((manager = (PCDMISCADManager)factory.GetObject(hToolkitFactory)) != null)) {
			return manager.FilterCallback(hCadObj);
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CADObjectFilter(ulong hCadObj, Point32* inPnt, Vector3* inVec, Point32* outPnt, Vector3* pOutVec, int result, void* pData)
	{
		PCDMISCADManager manager;
		IToolkitFactory factory = null;
		manager = null;
		factory = ToolkitFactory.GetInstance();
		// Same lookup and false default as CADObjectDropFilter; only the CAD handle reaches the
		// manager.
		if ((factory != null) && ((manager = (PCDMISCADManager)factory.GetObject(hToolkitFactory)) != null)) {
			return manager.FilterCallback(hCadObj);
		}
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static Point32* AssignPoint(Point32* d, Point32* source)
	{
		// Calls the Point overload on reinterpreted pointers, so Point32 must start with a Point
		// layout.
		AssignPoint((Point*)d, (Point*)source);
		return d;
	}
	internal static Vector3* AssignVector(Vector3* d, VectorBase3* vector)
	{
		CopyVector((VectorBase3*)d, vector);
		return d;
	}

	internal static float GetMagnitude(DisVector* d)
	{
		// The length is the square root of the squared length, narrowed to float; for components
		// 3, 4 and 0 that is sqrt(25), which gives 5.
		return (float)sqrt(DisVector_LengthSquared(d));
	}

	internal static CCadPointOnSurface* GetPointOnSurfaceAt(CadPointOnSurfaceArray* d, long nIndex)
	{
		return GetPointOnSurfaceItem(d, nIndex);
	}

	internal static CCadPolylineOnSurface* GetPolylineOnSurfaceAt(CadPolylineOnSurfaceArray* d, long nIndex)
	{
		return GetPolylineOnSurfaceItem(d, nIndex);
	}

	internal static double* AsDoublePtr(Point* d)
	{
		// Exposes the point's storage as doubles starting at its first byte.
		return (double*)d;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static VectorBase3* CopyVector(VectorBase3* d, VectorBase3* vector)
	{
		CopyVectorComponents(d, vector);
		return d;
	}

	internal static double* AsDoublePtrVector(VectorBase3* d)
	{
		return (double*)d;
	}

	internal static double DotProduct(VectorBase3* d, VectorBase3* vector)
	{
		int j;
		double sum = 0;
		// Sums the products of exactly three components; (1,2,3) with (4,5,6) gives 4 + 10 + 18 =
		// 32.
		for (j = 0; j < 3; j++) {
			sum += GetComponent(d, j) * GetComponent(vector, j);
		}
		return sum;
	}

	internal static Association* SetPointFromVector(Association* d, Point* point)
	{
		SetPointBaseFromPoint((PointBase*)d, point);
		return d;
	}

	internal static Association* SetCoordinates(Association* d, float x, float y, float z)
	{
		// The base is initialized first so that StoreCoordinates writes into an initialized point.
		InitPointBase((PointBase*)d);
		StoreCoordinates(d, x, y, z);
		return d;
	}

	internal static float* AsFloatPtr(PointBase* d)
	{
		// Exposes the point base's storage as floats starting at its first byte.
		return (float*)d;
	}
}
