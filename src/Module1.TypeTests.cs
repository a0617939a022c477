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
	internal static D_TYPES.D_TYPE2* GetPlaneContactTypeInfo(CommandTypeJ* d, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
	{
		D_TYPES.D_TYPE2* result = PlaneContactGetTypeInfo((CPCDAFPlaneContact*)d, dtype, typeindex, ToggleString, ToggleValue);
		return result;
	}
	internal static D_TYPES.D_TYPE2* GetPlaneContactTypeRecord(CommandTypeJ* d, D_TYPES.D_TYPE dtype, int typeindex, ATL.HandleWrapper* ToggleString, int* ToggleValue)
	{
		D_TYPES.D_TYPE2* result = PlaneContactGetTypeRecord((CPCDAFPlaneContact*)d, dtype, typeindex, ToggleString, ToggleValue);
		return result;
	}
	internal static int ValidatePlaneContactSchema(CommandTypeJ* d, int Schema)
	{
		int result = PlaneContactValidateSchema((CPCDAFPlaneContact*)d, Schema);
		return result;
	}
	/// <summary>
	/// Every schema is accepted, as for the other contact kinds.
	/// </summary>
	internal static int PlaneContactValidateSchema(CPCDAFPlaneContact* d, int Schema)
	{
		int result = 1;
		return result;
	}
	/// <summary>
	/// The command pointer is treated as a toolkit command before the type test, and there is no
	/// null check here; a null command gives false through the is test.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStepExecuteCommand(CommandTypeJ* d)
	{
		IToolkitCommand toolkitCmd = null;
		toolkitCmd = GetIToolkitCommand((CPCDcommand*)d);
		bool result = IsStepExecute(toolkitCmd);
		return result;
	}
	internal static int ProcessPlaneContactStep(CommandTypeJ* d, int step_number, int mode)
	{
		int result = PlaneContactProcessStep((CPCDAFPlaneContact*)d, step_number, mode);
		return result;
	}
	/// <summary>
	/// Matches the type description exactly against the two names; case or spacing changes fail.
	/// Any exception thrown while fetching the command is swallowed and reported as false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsBladeScanOrMoveFeature(CommandTypeJ* d)
	{
		IToolkitCommand toolkitCmd = null;
		string cmdName = null;
		bool result = false;
		try
		{
			toolkitCmd = GetIToolkitCommand((CPCDcommand*)d);
			if (toolkitCmd != null)
			{
				cmdName = toolkitCmd.TypeDescription;
				if (cmdName == "Blade Scan" || cmdName == "MoveFeature")
				{
					result = true;
				}
			}
			return result;
		}
		catch (Exception)
		{
			result = false;
			return result;
		}
	}
	internal static int GetPlaneContactTheoMeasMode(CommandTypeJ* d, int theo_or_meas)
	{
		int result = PlaneContactGetTheoMeasMode((CPCDAFPlaneContact*)d, theo_or_meas);
		return result;
	}
	/// <summary>
	/// Shared destructor shape for every slot below: the object is always destructed, and its
	/// memory is freed only when bit 0 of A_0 is set. The pointer is returned even after the free,
	/// so callers must not dereference it in that case.
	/// </summary>
	internal static void* DestroyFirstSlot(CommandTypeA* d, uint A_0)
	{
		DestructCommandTypeA(d);
		if ((A_0 & 1) != 0)
		{
			DeleteBuffer((void*)d);
		}
		void* result = d;
		return result;
	}
	internal static void* DestroySecondSlot(OpaqueBlockMedium* d, uint A_0)
	{
		DestructOpaqueBlockMedium(d);
		if ((A_0 & 1) != 0)
		{
			DeleteBuffer((void*)d);
		}
		void* result = d;
		return result;
	}
	internal static void* DestroyThirdSlot(CommandTypeC* d, uint A_0)
	{
		DestructCommandTypeC(d);
		if ((A_0 & 1) != 0)
		{
			DeleteBuffer((void*)d);
		}
		void* result = d;
		return result;
	}
	internal static void* DestroyFourthSlot(CommandTypeK* d, uint A_0)
	{
		DestructCommandTypeK(d);
		if ((A_0 & 1) != 0)
		{
			DeleteBuffer((void*)d);
		}
		void* result = d;
		return result;
	}
	internal static void* DestroyFifthSlot(OpaqueBlockLarge* d, uint A_0)
	{
		DestructOpaqueBlockLarge(d);
		if ((A_0 & 1) != 0)
		{
			DeleteBuffer((void*)d);
		}
		void* result = d;
		return result;
	}
	internal static void* DestroySixthSlot(CommandTypeE* d, uint A_0)
	{
		DestructCommandTypeE(d);
		if ((A_0 & 1) != 0)
		{
			DeleteBuffer((void*)d);
		}
		void* result = d;
		return result;
	}
	internal static void* DestroySeventhSlot(CommandTypeF* d, uint A_0)
	{
		DestructCommandTypeF(d);
		if ((A_0 & 1) != 0)
		{
			DeleteBuffer((void*)d);
		}
		void* result = d;
		return result;
	}
	internal static void* DestroyEighthSlot(CommandTypeG* d, uint A_0)
	{
		DestructCommandTypeG(d);
		if ((A_0 & 1) != 0)
		{
			DeleteBuffer((void*)d);
		}
		void* result = d;
		return result;
	}
	internal static void* DestroyNinthSlot(CommandTypeH* d, uint A_0)
	{
		DestructCommandTypeH(d);
		if ((A_0 & 1) != 0)
		{
			DeleteBuffer((void*)d);
		}
		void* result = d;
		return result;
	}
	internal static void* DestroyTenthSlot(CommandTypeI* d, uint A_0)
	{
		DestructCommandTypeI(d);
		if ((A_0 & 1) != 0)
		{
			DeleteBuffer((void*)d);
		}
		void* result = d;
		return result;
	}
	internal static void* DestroyPlaneContactSlot(CommandTypeJ* d, uint A_0)
	{
		DestructCommandTypeJ(d);
		if ((A_0 & 1) != 0)
		{
			DeleteBuffer((void*)d);
		}
		void* result = d;
		return result;
	}
	/// <summary>
	/// The container's first field is its data pointer; the result is base plus _Pos bytes, with no
	/// bounds check.
	/// </summary>
	internal static byte* GetIteratorAt(std.NativeBlock24N* d, ulong _Pos)
	{
		byte* result = (byte*)(*(long*)d + (long)_Pos);
		return result;
	}
	internal static byte* GetIteratorBase(std.NativeBlock24N* d)
	{
		byte* result = *(byte**)d;
		return result;
	}
	/// <summary>
	/// The first eight bytes of the root hold a GCHandle as an integer. The handle is freed and
	/// then the slot is zeroed, so a second call reads zero, not a stale handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreeGcHandle(XmlTextWriterRoot* d)
	{
		IntPtr ptr = new IntPtr(*(long*)d);
		GCHandle handle = (GCHandle)ptr;
		handle.Free();
		*(long*)d = 0L;
	}
	/// <summary>
	/// Reads the writer through the stored handle. It must not be called after FreeGcHandle,
	/// because the slot is then zero.
	/// </summary>
	[SecuritySafeCritical]
	internal static XmlTextWriter GetXmlWriterFromHandle(XmlTextWriterRoot* d)
	{
		IntPtr ptr = new IntPtr(*(long*)d);
		GCHandle handle = (GCHandle)ptr;
		XmlTextWriter result = (XmlTextWriter)handle.Target;
		return result;
	}
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeGcHandleAlt(XmlTextReaderRoot* d)
	{
		IntPtr ptr = new IntPtr(*(long*)d);
		GCHandle handle = (GCHandle)ptr;
		handle.Free();
		*(long*)d = 0L;
	}
	/// <summary>
	/// Same rule as the writer: only valid while the handle in the slot has not been freed.
	/// </summary>
	[SecuritySafeCritical]
	internal static XmlTextReader GetXmlReaderFromHandle(XmlTextReaderRoot* d)
	{
		IntPtr ptr = new IntPtr(*(long*)d);
		GCHandle handle = (GCHandle)ptr;
		XmlTextReader result = (XmlTextReader)handle.Target;
		return result;
	}
	/// <summary>
	/// Gets the slot for key, which may add an entry, and overwrites the stored pointer without
	/// freeing the old list.
	/// </summary>
	internal static void SetPairValue(DTypeInfoListMap* d, char* key, DTypeInfoObjectList* newValue)
	{
		*(DTypeInfoObjectList**)GetPairValueSlot(d, key) = newValue;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMeasurementStrategy(object u)
	{
		bool result = u is IMeasurementStrategy;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPCDMISCommandManager(ICommandManager u)
	{
		bool result = u is PCDMISCommandManager;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExtendedCommandCreationInfo(ICommandCreationInfo u)
	{
		bool result = u is IExtendedCommandCreationInfo;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsFeature(IToolkitCommand u)
	{
		bool result = u is IFeature;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsUseAsGlobalFeature(IToolkitCommand u)
	{
		bool result = u is IUseAsGlobalFeature;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCircle(IToolkitCommand u)
	{
		bool result = u is ICircle;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDraw(IToolkitCommand u)
	{
		bool result = u is IDraw;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCommandTemplate(IToolkitCommand u)
	{
		bool result = u is ICommandTemplate;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCommandMultipleTemplates(IToolkitCommand u)
	{
		bool result = u is ICommandMultipleTemplates;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsBoolValue(object u)
	{
		bool result = u is bool;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotNullCommand(IToolkitCommand u)
	{
		bool result = u != null;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsShortValue(object u)
	{
		bool result = u is short;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsIntValue(object u)
	{
		bool result = u is int;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLongValue(object u)
	{
		bool result = u is long;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsToggle(object u)
	{
		bool result = u is IToggle;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDoBeforePaste(IToolkitCommand u)
	{
		bool result = u is IDoBeforePaste;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDoAfterPaste(IToolkitCommand u)
	{
		bool result = u is IDoAfterPaste;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDoAfterMirror(IToolkitCommand u)
	{
		bool result = u is IDoAfterMirror;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsUniqueIdsOfInternalCommands(IToolkitCommand u)
	{
		bool result = u is IUniqueIDsOfInternalCommands;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPCDMISCADManager(ICADManager u)
	{
		bool result = u is PCDMISCADManager;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExternalCommandContainerReplace(IToolkitCommand u)
	{
		bool result = u is IExternalCommandContainerReplace;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStepExecute(IToolkitCommand u)
	{
		bool result = u is IStepExecute;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExecute(IToolkitCommand u)
	{
		bool result = u is IExecute;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsExecuteDialog(IExecutionManager u)
	{
		bool result = u is IExecuteDialog;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsFloatValue(object u)
	{
		bool result = u is float;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDataDictionary(object u)
	{
		bool result = u is IDataDictionary;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsCylinder(IToolkitCommand u)
	{
		bool result = u is ICylinder;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsContactPointCommand(IToolkitCommand u)
	{
		bool result = u is IContactPoint;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsContactPointPoint(IPoint u)
	{
		bool result = u is IContactPoint;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPoint3(object u)
	{
		// Uses as plus a null check, so a null argument gives false, as with is.
		bool result = u as CytaVik.Toolkit.MathTools.Point3 != null;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsOverrideMath(IToolkitCommand u)
	{
		bool result = u is IOverrideMath;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProbeTypeSupport(IToolkitCommand u)
	{
		bool result = u is IProbeTypeSupport;
		return result;
	}

	internal static void ReleaseAssoc(DTypeInfoListMap.CAssoc* d)
	{
		ReleasePair((DTypeInfoListMap.CPair*)d);
	}
	internal static void ReleasePair(DTypeInfoListMap.CPair* d)
	{
		DestroyHandleWrapper((ATL.HandleWrapper*)d);
	}
	internal static DTypeInfoListMap.CAssoc* SetAssocKey(DTypeInfoListMap.CAssoc* d, char* key)
	{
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
		bool result = CompareHandleWrapper(str1, psz2) == 0;
		return result;
	}
	/// <summary>
	/// Returns 1 for equal and 0 otherwise, the opposite of the usual compare convention in which 0
	/// means a match. A null argument throws before either pointer is dereferenced.
	/// </summary>
	internal static int CompareStringElements(ATL.HandleWrapper* pElement1, char** pElement2)
	{
		if (pElement1 == null || pElement2 == null) {
			AfxThrowInvalidArgException();
		}
		int result = AreStringsEqual(pElement1, *pElement2) ? 1 : 0;
		return result;
	}

	internal static DTypeInfoObjectList* GetObjectInfoList(DTypeInformationLibrary* d, int ObjectType)
	{
		DTypeInfoObjectList* result = GetObjectInfoListBase((DTypeInformationLibraryBase*)d, ObjectType);
		return result;
	}

	/// <summary>
	/// Intentionally empty; iterators carry no debug container link, so there is nothing to
	/// compare.
	/// </summary>
	internal static void ValidateIteratorCompatibility(std.TextIterator* d, std.TextIterator* A_0)
	{
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsIteratorEqual(std.TextIterator* d, std.TextIterator* _Right)
	{
		ValidateIteratorCompatibility(d, _Right);
		// Equal only when both hold the same raw pointer.
		bool result = *(long*)d == *(long*)_Right;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsIteratorNotEqual(std.TextIterator* d, std.TextIterator* _Right)
	{
		bool result = !IsIteratorEqual(d, _Right);
		return result;
	}
	internal static byte* CopyScalarRange(byte* _First, byte* _Last, byte* _Dest)
	{
		std._Scalar_ptr_iterator_tag tag = GetScalarIteratorTag(_First, _Dest);
		byte* result = CopyScalarRange(_First, _Last, _Dest, tag);
		return result;
	}
	/// <summary>
	/// Scalar bytes are copied with one memmove, so overlapping ranges are safe. Returns the end of
	/// the copied range in the destination.
	/// </summary>
	internal static byte* CopyScalarRange(byte* _First, byte* _Last, byte* _Dest, std._Scalar_ptr_iterator_tag __unnamed003)
	{
		ulong count = (ulong)(_Last - _First);
		memmove((void*)_Dest, (void*)_First, count);
		byte* result = _Dest + count;
		return result;
	}
	/// <summary>
	/// Moves by _Off bytes; a negative offset moves backwards. No range check is made.
	/// </summary>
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
	/// <summary>
	/// Stores the pointer first, then the base call, which takes the container but keeps no link.
	/// </summary>
	internal static std.TextIterator* SetIteratorContainer(std.TextIterator* d, byte* _Parg, std._Container_base0* _Pvector)
	{
		*(byte**)d = _Parg;
		DisposeIteratorBase((std._Iterator_base0*)d, (void*)_Pvector);
		return d;
	}
	internal static std.ByteIterator* SetIteratorContainerLa(std.ByteIterator* d, byte* _Parg, std._Container_base0* _Pvector)
	{
		SetIteratorContainer((std.TextIterator*)d, _Parg, _Pvector);
		return d;
	}
	internal static std.ByteIterator* InitIteratorFromContainer(std.NativeBlock24N* d, std.ByteIterator* e)
	{
		SetIteratorContainerLa(e, *(byte**)d, (std._Container_base0*)d);
		return e;
	}

	/// <summary>
	/// A zero count returns null without allocating. Any nonzero count that the allocator cannot
	/// satisfy throws instead of returning null, so callers never see null for a nonzero count.
	/// </summary>
	internal static byte* AllocateBuffer(ulong _Count, byte* __unnamed001)
	{
		void* result = null;
		if (_Count != 0) {
			// Always true for a ulong, because one byte is the element size and no multiplication
			// can overflow.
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
		byte* result = AllocateBuffer(_Count, null);
		return result;
	}
	internal static byte* AllocateBufferLd(std.WrappedByteAllocator* d, ulong _Count)
	{
		byte* result = AllocateBufferLb((std.ByteAllocator*)d, _Count);
		return result;
	}
	internal static byte* CopyRangeWithAllocator(byte* _First, byte* _Last, byte* _Dest, std.WrappedByteAllocator* _Al)
	{
		std._Scalar_ptr_iterator_tag tag = GetScalarIteratorTag(_First, _Dest);
		byte* result = CopyRangeWithAllocatorImpl(_First, _Last, _Dest, _Al, GetNullPointer(_First), tag);
		return result;
	}
	/// <summary>
	/// Since the element size is one byte, the limit is the full range of ulong.
	/// </summary>
	internal static ulong GetMaxAllocationSize(std.ByteAllocator* d)
	{
		return ulong.MaxValue;
	}
	internal static ulong GetMaxAllocationSizeAl(std.ByteAllocator* _Al)
	{
		ulong result = GetMaxAllocationSize(_Al);
		return result;
	}
	internal static ulong GetMaxAllocationSizeLd(std.WrappedByteAllocator* d)
	{
		ulong result = GetMaxAllocationSizeAl((std.ByteAllocator*)d);
		return result;
	}
	internal static ulong CalculateGrowCapacity(std.NativeBlock24N* d, ulong _Count)
	{
		// Returns the capacity to reallocate to, which is never less than _Count.
		ulong capacity = GetCapacity(d);
		// Grow by half the current capacity, but give 0 when that would pass the maximum size, so
		// the request itself wins. Example: capacity 8, max 100 gives 12; asking for 20 gives 20.
		// With capacity 0 the growth is 0, so the requested count is used.
		capacity = GetMaxSize(d) - capacity / 2 < capacity ? 0 : capacity + capacity / 2;
		if (capacity < _Count) {
			capacity = _Count;
		}
		return capacity;
	}
	internal static void ReserveCapacity(std.NativeBlock24N* d, ulong _Count)
	{
		// Only reallocates when the unused space cannot hold _Count more elements, so a call that
		// fits leaves the buffer and its iterators untouched.
		if (GetUnusedCapacity(d) < _Count) {
			// Written as max minus size so the check cannot overflow the way size plus count
			// could; a request past the limit throws before any reallocation.
			if (GetMaxSize(d) - GetSize(d) < _Count) {
				ThrowLengthError(d);
			}
			// The target is size plus count. The check above ensures this sum is at most the
			// maximum size.
			Reallocate(d, CalculateGrowCapacity(d, GetSize(d) + _Count));
		}
	}
	/// <summary>
	/// Releasing scalar bytes here only fills the range with zero; no memory is freed.
	/// </summary>
	internal static void DeallocateRange(byte* _First, ulong _Count, std.WrappedByteAllocator* __unnamed002, byte* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004)
	{
		FillScalarRange(_First, _Count, 0);
	}
	internal static byte* GetNullPointer(byte* A_0)
	{
		return null;
	}
	internal static void DeallocateRangeScalar(byte* _First, ulong _Count, std.WrappedByteAllocator* _Al)
	{
		std._Scalar_ptr_iterator_tag tag = GetScalarIteratorTag(_First, _First);
		DeallocateRange(_First, _Count, _Al, GetNullPointer(_First), tag);
	}
	internal static CArchive* ReadIntFromArchive(CArchive* d, int* i)
	{
		CArchive* result = ArchiveReadInt(d, i);
		return result;
	}
	internal static CArchive* WriteIntToArchive(CArchive* d, int i)
	{
		CArchive* result = ArchiveWriteInt(d, i);
		return result;
	}
	/// <summary>
	/// Bytes need no destruction, so this overload is empty on purpose.
	/// </summary>
	internal static void DestroyRange(byte* _First, byte* _Last, std.WrappedByteAllocator* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
	{
	}
	/// <summary>
	/// The tag carries no data; it only selects the scalar overloads.
	/// </summary>
	internal static std._Scalar_ptr_iterator_tag GetScalarIteratorTag(byte* A_0, byte* A_1)
	{
		std._Scalar_ptr_iterator_tag tag = default(std._Scalar_ptr_iterator_tag);
		return tag;
	}
	internal static void DestroyRange(byte* _First, byte* _Last, std.WrappedByteAllocator* _Al)
	{
		std._Scalar_ptr_iterator_tag tag = GetScalarIteratorTag(_First, _Last);
		DestroyRange(_First, _Last, _Al, tag);
	}
	/// <summary>
	/// The count is ignored; delete frees the whole block.
	/// </summary>
	internal static void DeallocateBlock(std.ByteAllocator* d, byte* _Ptr, ulong __unnamed001)
	{
		delete((void*)_Ptr);
	}
	internal static void DeallocateBlockAl(std.WrappedByteAllocator* d, byte* _Ptr, ulong _Count)
	{
		DeallocateBlock((std.ByteAllocator*)d, _Ptr, _Count);
	}
	internal static std.WrappedByteAllocator* ReturnAllocator(std.WrappedByteAllocator* d)
	{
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
		InitVectorValueBase((std.VectorValueBase*)d);
		return d;
	}
	internal static std.ByteAllocator* GetAllocatorRef(std.ByteAllocator* d)
	{
		return d;
	}

	internal static int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
	{
		int result = MessageBoxW(hWnd, lpText, lpCaption, uType);
		return result;
	}
	/// <summary>
	/// Truncates to 32 bits and reports through the assert hook when the value changed. The
	/// truncated value is still returned. Example: 4294967297 becomes 1.
	/// </summary>
	internal static int CheckIntNarrowing(long inInt, sbyte* File, int lineNum)
	{
		int outInt = (int)inInt;
		if (outInt != inInt) {
			NoNarrowingFunctionAsserts(File, lineNum);
		}
		return outInt;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsContactCalibrationPoint(IContactPoint u)
	{
		bool result = u is IContactCalibrationPoint;
		return result;
	}

	internal static double* GETXYZ(CPCDGenArray* input, int i)
	{
		double* xyzbuf = (double*)CPCDGenArray_Item(input, i);
		return xyzbuf;
	}

	/// <summary>
	/// Same flag rule as the slots above, but the memory is released with delete rather than
	/// DeleteBuffer.
	/// </summary>
	internal static void* DestroyCadPolyline(CCadPolylineOnSurface* d, uint A_0)
	{
		DestroyCadPolylineOnSurface(d);
		if ((A_0 & 1) != 0) {
			delete((void*)d);
		}
		void* result = (void*)d;
		return result;
	}

	/// <summary>
	/// Called from native CAD code. With no factory, manager or collision callback it returns true,
	/// so the collision test passes by default.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CADFilterCallback(ulong hCadObj, Point32* inPnt, Vector3* inVec, Point32* outPnt, Vector3* pOutVec, int result, void* pData)
	{
		PCDMISCADManager manager;
		IToolkitFactory factory = null;
		manager = null;
		factory = ToolkitFactory.GetInstance();
		if ((factory != null) &&
			((manager = (PCDMISCADManager)factory.GetObject(hToolkitFactory)) != null) &&
			(manager.CollisionCallback != null)) {
			return manager.CollisionCallback();
		}
		return true;
	}

	/// <summary>
	/// Unlike the collision callback, a missing factory or manager gives false here, so the object
	/// is filtered out.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CADObjectDropFilter(ulong hCadObj, Point32* inPnt, Point32* outPnt, Vector3* pOutVec, int result, void* pData)
	{
		PCDMISCADManager manager;
		IToolkitFactory factory = null;
		manager = null;
		factory = ToolkitFactory.GetInstance();
		if ((factory != null) && ((manager = (PCDMISCADManager)factory.GetObject(hToolkitFactory)) != null)) {
			return manager.FilterCallback(hCadObj);
		}
		return false;
	}

	/// <summary>
	/// Same default as the drop filter: without a manager every object is rejected. The point and
	/// vector arguments are not used.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CADObjectFilter(ulong hCadObj, Point32* inPnt, Vector3* inVec, Point32* outPnt, Vector3* pOutVec, int result, void* pData)
	{
		PCDMISCADManager manager;
		IToolkitFactory factory = null;
		manager = null;
		factory = ToolkitFactory.GetInstance();
		if ((factory != null) && ((manager = (PCDMISCADManager)factory.GetObject(hToolkitFactory)) != null)) {
			return manager.FilterCallback(hCadObj);
		}
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static Point32* AssignPoint(Point32* d, Point32* A_0)
	{
		AssignPoint((Point*)d, (Point*)A_0);
		return d;
	}
	internal static Vector3* AssignVector(Vector3* d, VectorBase3* vector)
	{
		CopyVector((VectorBase3*)d, vector);
		return d;
	}

	/// <summary>
	/// Single-precision result of a double square root, so long vectors lose precision.
	/// </summary>
	internal static float GetMagnitude(DisVector* d)
	{
		float result = (float)sqrt(DisVector_LengthSquared(d));
		return result;
	}

	internal static CCadPointOnSurface* GetPointOnSurfaceAt(CadPointOnSurfaceArray* d, long nIndex)
	{
		CCadPointOnSurface* result = GetPointOnSurfaceItem(d, nIndex);
		return result;
	}

	internal static CCadPolylineOnSurface* GetPolylineOnSurfaceAt(CadPolylineOnSurfaceArray* d, long nIndex)
	{
		CCadPolylineOnSurface* result = GetPolylineOnSurfaceItem(d, nIndex);
		return result;
	}

	/// <summary>
	/// Relies on the point storing its coordinates as consecutive doubles from offset zero.
	/// </summary>
	internal static double* AsDoublePtr(Point* d)
	{
		double* result = (double*)d;
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static VectorBase3* CopyVector(VectorBase3* d, VectorBase3* vector)
	{
		CopyVectorComponents(d, vector);
		return d;
	}

	internal static double* AsDoublePtrVector(VectorBase3* d)
	{
		double* result = (double*)d;
		return result;
	}

	/// <summary>
	/// Sums over exactly three components, x, y and z.
	/// </summary>
	internal static double DotProduct(VectorBase3* d, VectorBase3* vector)
	{
		int j;
		double sum = 0;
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

	/// <summary>
	/// Resets the base before the coordinates are stored so that no stale fields remain.
	/// </summary>
	internal static Association* SetCoordinates(Association* d, float x, float y, float z)
	{
		InitPointBase((PointBase*)d);
		StoreCoordinates(d, x, y, z);
		return d;
	}

	/// <summary>
	/// Relies on the coordinates being stored as floats starting at offset zero of the base.
	/// </summary>
	internal static float* AsFloatPtr(PointBase* d)
	{
		float* result = (float*)d;
		return result;
	}
}
