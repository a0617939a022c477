// Stand-in for the host's C++ standard library functions (error categories, exceptions, strings, shared_ptr).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

static internal unsafe partial class Module1
{
    // std::error_code and std::error_condition: the value (int, +0) and the category (+8).
    internal static void InitErrorCondition(std.error_condition* @this, int _Val, std.error_category* _Cat)
    {
        *(int*)@this = _Val;
        *(std.error_category**)((byte*)@this + 8) = _Cat;
    }

    internal static std.error_category* GetConditionCategory(std.error_condition* @this)
    {
        return *(std.error_category**)((byte*)@this + 8);
    }

    internal static std.error_category* GetErrorCodeCategory(std.error_code* @this)
    {
        return *(std.error_category**)((byte*)@this + 8);
    }

    // The two category objects; they are compared by address.
    private static std.error_category* s_pGenericCategory;
    private static std.error_category* s_pSystemCategory;

    internal static std.error_category* GetGenericCategory()
    {
        if (s_pGenericCategory == null)
        {
            s_pGenericCategory = (std.error_category*)@new(8ul);
        }
        return s_pGenericCategory;
    }

    internal static std.error_category* GetSystemCategory()
    {
        if (s_pSystemCategory == null)
        {
            s_pSystemCategory = (std.error_category*)@new(8ul);
        }
        return s_pSystemCategory;
    }

    // The C errno values that the generic category knows, with their messages.
    private static readonly Dictionary<int, string> s_ErrnoMessages = new Dictionary<int, string>
    {
        { 1, "operation not permitted" }, { 2, "no such file or directory" }, { 3, "no such process" },
        { 4, "interrupted" }, { 5, "io error" }, { 6, "no such device or address" },
        { 7, "argument list too long" }, { 8, "executable format error" }, { 9, "bad file descriptor" },
        { 10, "no child process" }, { 11, "resource unavailable try again" }, { 12, "not enough memory" },
        { 13, "permission denied" }, { 14, "bad address" }, { 16, "device or resource busy" },
        { 17, "file exists" }, { 18, "cross device link" }, { 19, "no such device" },
        { 20, "not a directory" }, { 21, "is a directory" }, { 22, "invalid argument" },
        { 23, "too many files open in system" }, { 24, "too many files open" },
        { 25, "inappropriate io control operation" }, { 27, "file too large" },
        { 28, "no space on device" }, { 29, "invalid seek" }, { 30, "read only file system" },
        { 31, "too many links" }, { 32, "broken pipe" }, { 33, "argument out of domain" },
        { 34, "result out of range" }, { 36, "resource deadlock would occur" },
        { 38, "filename too long" }, { 39, "no lock available" }, { 40, "function not supported" },
        { 41, "directory not empty" }, { 42, "illegal byte sequence" },
    };

    private static readonly Dictionary<int, IntPtr> s_ErrnoMessageTexts = new Dictionary<int, IntPtr>();

    // std::_Syserror_map: the message of a known errno value, null for any other value.
    internal static sbyte* MapSystemError(int _Errval)
    {
        string message;
        if (!s_ErrnoMessages.TryGetValue(_Errval, out message))
        {
            return null;
        }
        IntPtr text;
        if (!s_ErrnoMessageTexts.TryGetValue(_Errval, out text))
        {
            text = Marshal.StringToHGlobalAnsi(message);
            s_ErrnoMessageTexts[_Errval] = text;
        }
        return (sbyte*)text;
    }

    // The category objects own nothing.
    internal static void DisposeErrorCategory(std.error_category* @this)
    {
    }

    // std::exception: its data after the vtable pointer, the message (+8) and whether the
    // exception owns it (+16). The destructor frees an owned message.
    internal static void DisposeException(std.exception* @this)
    {
        byte* data = (byte*)@this + 8;
        if (data[8] != 0)
        {
            free(*(void**)data);
        }
        *(long*)data = 0;
        data[8] = 0;
    }

    internal static void ReleaseException(std.exception* @this)
    {
        DisposeException(@this);
    }

    // std::exception_ptr: the exception object (+0) and its control block (+8).
    internal static void __ExceptionPtrCopy(std.exception_ptr* @this, std.exception_ptr* _Rhs)
    {
        if (@this != _Rhs)
        {
            if (*(long*)((byte*)_Rhs + 8) != 0)
            {
                IncrementRefCount(*(std._Ref_count_base**)((byte*)_Rhs + 8));
            }
            ReleaseSharedRep(*(std._Ref_count_base**)((byte*)@this + 8));
            memcpy(@this, _Rhs, 16ul);
        }
    }

    // std::string: the text inline in 16 bytes (+0) while the capacity (+24) is below 16, else a
    // pointer to a block from @new at +0; the length at +16.
    internal static void TidyElementPointer(std.ElementPointer* @this, bool _Built, ulong _Newsize)
    {
        byte* text = (byte*)@this;
        ulong* size = (ulong*)(text + 16);
        ulong* capacity = (ulong*)(text + 24);
        if (_Built && *capacity >= 16ul)
        {
            byte* block = *(byte**)text;
            if (_Newsize != 0ul)
            {
                memcpy(text, block, _Newsize);
            }
            delete(block);
        }
        *capacity = 15ul;
        *size = _Newsize;
        text[_Newsize] = 0;
    }

    // The std container values: a vector's first, last and end pointers; a string's length and
    // capacity.
    internal static void InitVectorAllocator(std.VectorAllocatorBase* @this)
    {
        ((long*)@this)[0] = 0L;
        ((long*)@this)[1] = 0L;
        ((long*)@this)[2] = 0L;
    }

    internal static void InitStringAllocatorHolder(std.StringAllocatorHolderBase* @this)
    {
        ((long*)@this)[2] = 0L;
        ((long*)@this)[3] = 0L;
    }

    internal static void InitAllocTagHolder(std.AllocTagHolderBase* @this)
    {
        ((long*)@this)[2] = 0L;
        ((long*)@this)[3] = 0L;
    }

    internal static void ConstructByteSlot(std.AllocTag* _Al, sbyte** _Ptr, sbyte** _V0)
    {
        *_Ptr = *_V0;
    }

    internal static void ConstructCharSlot(std.StringAllocator* _Al, char** _Ptr, char** _V0)
    {
        *_Ptr = *_V0;
    }

    // std::_Ref_count_base: the use count (int) after the vtable pointer, at +8.
    internal static void IncrementRefCount(std._Ref_count_base* @this)
    {
        System.Threading.Interlocked.Increment(ref *(int*)((byte*)@this + 8));
    }

    private static void ReleaseSharedRep(std._Ref_count_base* rep)
    {
        if (rep != null)
        {
            System.Threading.Interlocked.Decrement(ref *(int*)((byte*)rep + 8));
        }
    }

    // std::shared_ptr: the object (+0) and the control block (+8). Reset drops the old reference
    // and takes the given one (already counted by the caller).
    internal static void ResetSharedConfig(std.SharedConfigBase* @this, CMachineConfiguration* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        ReleaseSharedRep(*(std._Ref_count_base**)((byte*)@this + 8));
        *(CMachineConfiguration**)@this = _Other_ptr;
        *(std._Ref_count_base**)((byte*)@this + 8) = _Other_rep;
    }

    internal static void CopySharedConfig(std.SharedConfigBase* @this, std.SharedConfigBase* _Other)
    {
        InitSharedConfig(@this, *(CMachineConfiguration**)_Other, *(std._Ref_count_base**)((byte*)_Other + 8));
    }

    internal static void ResetSharedSettings(std.SharedSettingsBase* @this, CMachineSettings* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        ReleaseSharedRep(*(std._Ref_count_base**)((byte*)@this + 8));
        *(CMachineSettings**)@this = _Other_ptr;
        *(std._Ref_count_base**)((byte*)@this + 8) = _Other_rep;
    }

    internal static void InitSharedSettingsPtr(std.SharedSettingsBase* @this)
    {
        ((long*)@this)[0] = 0L;
        ((long*)@this)[1] = 0L;
    }

    internal static void AssignSharedSettingsPtr(std.SharedSettingsBase* @this, std.SharedSettingsBase* _Other)
    {
        InitSharedSettings(@this, *(CMachineSettings**)_Other, *(std._Ref_count_base**)((byte*)_Other + 8));
    }

    internal static void DisposeSharedSettings(std.SharedSettingsBase* @this)
    {
        ReleaseSharedRep(*(std._Ref_count_base**)((byte*)@this + 8));
        ((long*)@this)[0] = 0L;
        ((long*)@this)[1] = 0L;
    }
}
