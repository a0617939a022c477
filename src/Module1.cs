/*
 * Static helpers that bridge native structures and managed code. They map the notification
 * connection status and language IDs to managed values. They route log calls from a native helper
 * to a managed logger object, kept alive by a GCHandle stored in the helper's first eight bytes.
 * They also cover BSTR, VARIANT, GUID, HRESULT, handle, security-identifier, ACE and
 * standard-library error-category operations. For logging, InitAutomation2Helper must run before
 * any Log or Is*LogEnabled call, and ReleaseAutomation2Helper runs once at the end, after which
 * those calls see an empty slot and do nothing.
 */
using System;
using System.Diagnostics;
using System.Timers;
using System.Runtime.InteropServices;
using ATL;
using CytaVik.Pcdmis.Notification;
using CytaVik.Pcdmis.Notification.Type;
using NLog;

static internal partial class Module1
{
    /// <summary>
    /// Translates the event manager's connection status into the notification enum by comparing
    /// against five known members one by one. An input that matches none of them falls through and
    /// returns the notification enum's zero value.
    /// </summary>
    internal static NotificationConnectionStatusEnum MapConnectionStatus(ConnectionStatusEnum connectionStatus)
    {
        // The default is what an unrecognised status returns, because no branch below assigns
        // anything else.
        NotificationConnectionStatusEnum result = default;
        if (connectionStatus == ConnectionStatusEnum.CONNECTION_ESTABLISHED)
        {
            result = NotificationConnectionStatusEnum.CONNECTION_ESTABLISHED;
        }
        else if (connectionStatus == ConnectionStatusEnum.CONNECTION_FAILED)
        {
            result = NotificationConnectionStatusEnum.CONNECTION_FAILED;
        }
        else if (connectionStatus == ConnectionStatusEnum.RM_SERVICE_DOWN)
        {
            result = NotificationConnectionStatusEnum.RM_SERVICE_DOWN;
        }
        else if (connectionStatus == ConnectionStatusEnum.FAILED_TO_CONFIGURE_CHANNEL)
        {
            result = NotificationConnectionStatusEnum.FAILED_TO_CONFIGURE_CHANNEL;
        }
        else if (connectionStatus == ConnectionStatusEnum.EVENT_PROVIDER_SERVICE_DOWN)
        {
            result = NotificationConnectionStatusEnum.EVENT_PROVIDER_SERVICE_DOWN;
        }

        return result;
    }

    /// <summary>
    /// Maps a language ID to the culture name used for localisation. The seventeen listed languages
    /// each get a fixed name, and anything else falls back to the English culture.
    /// </summary>
    internal static string GetCultureName(LanguageType LangID)
    {
        string result;
        switch (LangID)
        {
            case LanguageType.clrENGLISH:
                result = "en-US";
                break;
            case LanguageType.clrITALIAN:
                result = "it-IT";
                break;
            case LanguageType.clrFRENCH:
                result = "fr-FR";
                break;
            case LanguageType.clrGERMAN:
                result = "de-DE";
                break;
            case LanguageType.clrSPANISH:
                result = "es-ES";
                break;
            case LanguageType.clrPORTUGUESE:
                result = "pt-PT";
                break;
            case LanguageType.clrJAPANESE:
                result = "ja-JP";
                break;
            // The two Chinese entries use the script-based names zh-CHS and zh-CHT, not a
            // language-region pair like the other entries.
            case LanguageType.clrCHINESE_SIMPLIFIED:
                result = "zh-CHS";
                break;
            case LanguageType.clrKOREAN:
                result = "ko-KR";
                break;
            case LanguageType.clrPOLISH:
                result = "pl-PL";
                break;
            case LanguageType.clrRUSSIAN:
                result = "ru-RU";
                break;
            case LanguageType.clrCZECH:
                result = "cs-CZ";
                break;
            case LanguageType.clrSWEDISH:
                result = "sv-SE";
                break;
            case LanguageType.clrCHINESE_TRADITIONAL:
                result = "zh-CHT";
                break;
            case LanguageType.clrTURKISH:
                result = "tr-TR";
                break;
            case LanguageType.clrHUNGARIAN:
                result = "hu-HU";
                break;
            case LanguageType.clrDUTCH:
                result = "nl-NL";
                break;
            // Unlisted language IDs resolve to en-US rather than throwing, so a caller always gets
            // a usable name.
            default:
                result = "en-US";
                break;
        }

        return result;
    }

    /// <summary>
    /// The wrapper pointer is not read. The result depends only on the static connection test, run
    /// through MapConnectionStatus.
    /// </summary>
    internal static unsafe NotificationConnectionStatusEnum TestMetrologyConnection(CNotificationWrapper* self)
    {
        return MapConnectionStatus(NotificationEventManager.testConnectionToMetrologyService());
    }

    internal static unsafe IAtlStringMgr* GetAtlStringManager()
    {
        return AfxGetStringManager();
    }

    internal static unsafe CNotificationWrapper* AsNotificationWrapper(CNotificationWrapper* @this)
    {
        return @this;
    }

    /// <summary>
    /// Marshalled as a single byte so native callers receive a one-byte bool. Every Is*LogEnabled
    /// method below follows the same pattern: false when no logger is attached, otherwise the
    /// logger's answer for that level.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDebugLogEnabled(Automation2Helper* pHelper)
    {
        bool result;
        // GetLogHandleTarget returns null when the handle slot is zero, for example after
        // ReleaseAutomation2Helper. That answers false without touching GetLogger, which has no
        // zero check.
        if (GetLogHandleTarget((LogHandle*)pHelper) != null)
        {
            result = GetLogger((LogHandle*)pHelper).IsDebugEnabled();
        }
        else
        {
            result = false;
        }

        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsErrorLogEnabled(Automation2Helper* pHelper)
    {
        bool result;
        if (GetLogHandleTarget((LogHandle*)pHelper) != null)
        {
            result = GetLogger((LogHandle*)pHelper).IsErrorEnabled();
        }
        else
        {
            result = false;
        }

        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFatalLogEnabled(Automation2Helper* pHelper)
    {
        bool result;
        if (GetLogHandleTarget((LogHandle*)pHelper) != null)
        {
            result = GetLogger((LogHandle*)pHelper).IsFatalEnabled();
        }
        else
        {
            result = false;
        }

        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInfoLogEnabled(Automation2Helper* pHelper)
    {
        bool result;
        if (GetLogHandleTarget((LogHandle*)pHelper) != null)
        {
            result = GetLogger((LogHandle*)pHelper).IsInfoEnabled();
        }
        else
        {
            result = false;
        }

        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTraceLogEnabled(Automation2Helper* pHelper)
    {
        bool result;
        if (GetLogHandleTarget((LogHandle*)pHelper) != null)
        {
            result = GetLogger((LogHandle*)pHelper).IsTraceEnabled();
        }
        else
        {
            result = false;
        }

        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWarnLogEnabled(Automation2Helper* pHelper)
    {
        bool result;
        if (GetLogHandleTarget((LogHandle*)pHelper) != null)
        {
            result = GetLogger((LogHandle*)pHelper).IsWarnEnabled();
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Each Log* method converts the native message and forwards it at one level. When no logger is
    /// attached, the message is dropped silently instead of raising an error.
    /// </summary>
    internal static unsafe void LogDebug(Automation2Helper* pHelper, char* message)
    {
        if (GetLogHandleTarget((LogHandle*)pHelper) != null)
        {
            // The managed string is built by reading UTF-16 characters from the pointer up to the
            // first zero character, so the message must be null-terminated.
            GetLogger((LogHandle*)pHelper).Debug(new string(message));
        }
    }

    internal static unsafe void LogError(Automation2Helper* pHelper, char* message)
    {
        if (GetLogHandleTarget((LogHandle*)pHelper) != null)
        {
            GetLogger((LogHandle*)pHelper).Error(new string(message));
        }
    }

    internal static unsafe void LogFatal(Automation2Helper* pHelper, char* message)
    {
        if (GetLogHandleTarget((LogHandle*)pHelper) != null)
        {
            GetLogger((LogHandle*)pHelper).Fatal(new string(message));
        }
    }

    internal static unsafe void LogInfo(Automation2Helper* pHelper, char* message)
    {
        if (GetLogHandleTarget((LogHandle*)pHelper) != null)
        {
            GetLogger((LogHandle*)pHelper).Info(new string(message));
        }
    }

    internal static unsafe void LogTrace(Automation2Helper* pHelper, char* message)
    {
        if (GetLogHandleTarget((LogHandle*)pHelper) != null)
        {
            GetLogger((LogHandle*)pHelper).Trace(new string(message));
        }
    }

    internal static unsafe void LogWarn(Automation2Helper* pHelper, char* message)
    {
        if (GetLogHandleTarget((LogHandle*)pHelper) != null)
        {
            GetLogger((LogHandle*)pHelper).Warn(new string(message));
        }
    }

    /// <summary>
    /// Sets up a native logging helper: allocates its LogHandle and attaches a new Auto2Helper, so
    /// the Log and Is*LogEnabled helpers reach NLog through it.
    /// </summary>
    internal static unsafe Automation2Helper* InitAutomation2Helper(Automation2Helper* @this)
    {
        // Order matters: AllocateLogHandle writes a fresh GCHandle into the slot first, and only
        // then can SetLogHandleTarget read that slot and store the new logger as its target.
        SetLogHandleTarget(AllocateLogHandle((LogHandle*)@this), new Auto2Helper());
        return @this;
    }

    /// <summary>
    /// Tears the helper down: frees its LogHandle, after which log calls drop their messages.
    /// </summary>
    internal static unsafe void ReleaseAutomation2Helper(Automation2Helper* @this)
    {
        FreeLogHandle((LogHandle*)@this);
    }

    [DebuggerStepThrough]
    [System.Security.SecuritySafeCritical()]
    internal static unsafe LogHandle* AllocateLogHandle(LogHandle* @this)
    {
        // The handle is created with no target and then stored as a 64-bit value in the first
        // eight bytes of the native structure. That slot is the only place the handle is kept.
        IntPtr v = (IntPtr)GCHandle.Alloc(null);
        (*(long*)@this) = v.ToInt64();
        return @this;
    }

    [DebuggerStepThrough]
    [System.Security.SecurityCritical()]
    internal static unsafe void FreeLogHandle(LogHandle* @this)
    {
        // Must be called exactly once per AllocateLogHandle. Zeroing the slot afterwards means a
        // later GetLogHandleTarget reads a zero handle, which it answers as no logger.
        IntPtr v = new IntPtr(*(long*)@this);
        // Converts the stored 64-bit value back into the GCHandle so it can be freed. A zero slot
        // or an already-freed handle would be invalid here.
        GCHandle hTarget = (GCHandle)v;
        hTarget.Free();
        (*(long*)@this) = 0;
    }

    [DebuggerStepThrough]
    [System.Security.SecurityCritical()]
    internal static unsafe LogHandle* SetLogHandleTarget(LogHandle* @this, Auto2Helper t)
    {
        LogHandle* result = default;
        IntPtr v = new IntPtr(*(long*)@this);
        GCHandle hTarget = (GCHandle)v;
        // Replacing the target of the existing handle keeps the logger reachable from native
        // memory for as long as the handle lives.
        hTarget.Target = t;
        result = @this;
        return result;
    }

    [System.Security.SecuritySafeCritical()]
    internal static unsafe Auto2Helper GetLogHandleTarget(LogHandle* @this)
    {
        Auto2Helper result = default;
        IntPtr v = new IntPtr(*(long*)@this);
        // A zero slot means no handle was allocated or it has been freed, and it answers null
        // instead of converting an invalid handle.
        if (v == IntPtr.Zero)
        {
            return result;
        }
        GCHandle hTarget = (GCHandle)v;
        result = (Auto2Helper)hTarget.Target;
        return result;
    }

    /// <summary>
    /// Same read as GetLogHandleTarget but without the zero check, so callers must first confirm a
    /// target exists, as every Log and Is*LogEnabled method does.
    /// </summary>
    [System.Security.SecuritySafeCritical()]
    internal static unsafe Auto2Helper GetLogger(LogHandle* @this)
    {
        Auto2Helper result = default;
        IntPtr v = new IntPtr(*(long*)@this);
        GCHandle hTarget = (GCHandle)v;
        result = (Auto2Helper)hTarget.Target;
        return result;
    }

    /// <summary>
    /// Placement form of allocation: the requested size is ignored and the caller's existing
    /// storage is returned unchanged, so nothing is allocated.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* @_Where)
    {
        return @_Where;
    }

    /// <summary>
    /// Matching no-op release for placement allocation, since that storage is owned by whoever
    /// supplied it.
    /// </summary>
    internal static unsafe void delete(void* _Ptr, void* __unnamed1)
    {
    }

    internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        // Compares the two GUIDs byte by byte across the full structure size and returns 1 for
        // identical and 0 otherwise, as an int rather than a bool.
        return memcmp(rguid1, rguid2, (ulong)(sizeof(_GUID))) == 0 ? 1 : 0;
    }

    internal static unsafe int AreGuidsEqual(_GUID* guidOne, _GUID* guidOther)
    {
        return IsEqualGUID(guidOne, guidOther);
    }

    internal static unsafe int AreGuidsDifferent(_GUID* guidOne, _GUID* guidOther)
    {
        // Inverts AreGuidsEqual while keeping the same 1/0 int convention.
        return AreGuidsEqual(guidOne, guidOther) == 0 ? 1 : 0;
    }

    internal static int HRESULT_FROM_WIN32(uint x)
    {
        // Values that are zero or already negative as an int pass through unchanged. Others keep
        // their low 16 bits and get facility 7 plus the failure bit, so 5 becomes 0x80070005 and 0
        // stays 0.
        return (int)((int)x <= 0 ? x : (x & 0xFFFF) | 7 << 16 | 0x80000000u);
    }

    internal static unsafe char* wmemcpy(char* _S1, char* _S2, ulong _N)
    {
        // The count is in characters and is doubled into bytes for memcpy, so copying 5 characters
        // moves 10 bytes.
        return (char*)memcpy(_S1, _S2, _N * sizeof(char));
    }

    internal static unsafe char* wmemmove(char* _S1, char* _S2, ulong _N)
    {
        return (char*)memmove(_S1, _S2, _N * sizeof(char));
    }

    /// <summary>
    /// Checks a return code from the bounded memory routines. Codes 0 and 80 pass through, 12
    /// raises a memory exception, and every other code, including 22 and 34, raises an
    /// invalid-argument exception. When it returns normally, the value it returns is the code it
    /// was given.
    /// </summary>
    internal static int AfxCrtErrorCheck(int error)
    {
        switch (error)
        {
            case 0:
            case 80:
                {
                    break;
                }

            case 12:
                {
                    AfxThrowMemoryException();
                    break;
                }

            case 22:
            case 34:
                {
                    AfxThrowInvalidArgException();
                    break;
                }
            default:
                {
                    AfxThrowInvalidArgException();
                    break;
                }
        }

        return error;
    }

    /// <summary>
    /// Throws unconditionally, so callers invoke it only after detecting failure. The one HRESULT
    /// compared here becomes a memory exception, and any other value becomes an OLE exception
    /// carrying that code.
    /// </summary>
    internal static void ThrowOnFailedHresult(int hr)
    {
        if (hr == unchecked((int)0x8007000E))
        {
            AfxThrowMemoryException();
        }
        else
        {
            AfxThrowOleException(hr);
        }

    }

    /// <summary>
    /// _S1max is the destination's capacity in bytes. The bounded copy reports any failure through
    /// its return code, which AfxCrtErrorCheck turns into an exception.
    /// </summary>
    internal static unsafe void CopyMemorySecure(void* _S1, ulong _S1max, void* _S2, ulong _N)
    {
        AfxCrtErrorCheck(memcpy_s(_S1, _S1max, _S2, _N));
    }

    internal static unsafe void MoveMemorySecure(void* _S1, ulong _S1max, void* _S2, ulong _N)
    {
        AfxCrtErrorCheck(memmove_s(_S1, _S1max, _S2, _N));
    }

    internal static unsafe int DisposeCriticalSection(CComCriticalSection* @this)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)@this);
        return 0;
    }

    internal static int GetLastErrorHResult()
    {
        int HR_FROM_LASTERROR = default;
        // The thread's last error must be read before any other call that could overwrite it, then
        // converted with HRESULT_FROM_WIN32. A last error of 0 therefore yields 0, meaning
        // success.
        uint dwErr = GetLastError();
        HR_FROM_LASTERROR = HRESULT_FROM_WIN32(dwErr);
        return HR_FROM_LASTERROR;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe SafeArrayCopyWrapper* AssignSafeArrayCopy(SafeArrayCopyWrapper* @this, SafeArrayCopyWrapper* lp)
    {
        // Only the first eight bytes of the source, its stored array value, are passed on to
        // SetSafeArrayCore.
        SetSafeArrayCore((SafeArrayCore*)@this, *(long*)lp);
        return @this;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe SafeArrayOwnerWrapper* AssignSafeArrayOwner(SafeArrayOwnerWrapper* @this, SafeArrayOwnerWrapper* lp)
    {
        AssignUnknownOwner((UnknownOwnerWrapper*)@this, *(IUnknown**)lp);
        return @this;
    }

    internal static unsafe void ResetSafeArrayWrapper(UnknownOwnerWrapper* @this)
    {
        ReleaseUnknownCore((UnknownCore*)@this);
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe CComBSTR* AssignBstrCopy(CComBSTR* @this, CComBSTR* src)
    {
        (*(char**)@this) = CloneBstr(src);
        // A non-empty source that produced an empty copy means allocation failed, so this raises
        // the memory exception. An empty source is allowed to produce an empty copy.
        if (!IsBstrEmpty(src) && IsBstrEmpty(@this))
        {
            ThrowOnFailedHresult(unchecked((int)0x8007000E));
        }

        return @this;
    }

    /// <summary>
    /// Returns null for an empty BSTR. Otherwise it allocates a new BSTR sized from the source's
    /// byte length, so the copy keeps every byte, including embedded zeros.
    /// </summary>
    internal static unsafe char* CloneBstr(CComBSTR* @this)
    {
        char* result = default;
        if (IsBstrEmpty(@this))
        {
            result = null;
        }
        else if ((*(long*)@this) != 0)
        {
            result = SysAllocStringByteLen((*(sbyte**)@this), SysStringByteLen((*(char**)@this)));
        }
        else
        {
            result = SysAllocStringByteLen(null, 0u);
        }

        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBstrEmpty(CComBSTR* @this)
    {
        // Emptiness is judged only by whether the stored string pointer is zero. A non-null BSTR
        // of length zero counts as non-empty.
        return (*(long*)@this) == 0;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe CComVariant* AssignVariantCopy(CComVariant* @this, CComVariant* varSrc)
    {
        (*(short*)@this) = (short)VarEnum.VT_EMPTY;
        // The type field was just set to VT_EMPTY, so the copy treats the destination as holding
        // nothing and does not try to clear stale contents from uninitialised memory.
        InternalCopyVariant((CComVariant*)@this, (tagVARIANT*)varSrc);
        return @this;
    }

    /// <summary>
    /// Returns the VariantCopy HRESULT unchanged, so callers must check it themselves.
    /// </summary>
    internal static unsafe int CopyVariantValue(CComVariant* @this, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)@this, pSrc);
    }

    internal static unsafe CTime* ResetTime(CTime* @this)
    {
        (*(long*)@this) = 0;
        return @this;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe CFileTimeSpan* AssignFileTimeSpan(CFileTimeSpan* @this, CFileTimeSpan* span)
    {
        (*(long*)@this) = (*(long*)span);
        return @this;
    }

    internal static int _AfxInitManaged()
    {
        return 0;
    }

    internal static unsafe CObject* AsObject(CObject* @this)
    {
        return @this;
    }

    internal static unsafe void DisposeObject(CObject* @this)
    {
    }

    internal static unsafe void SerializeObject(CObject* @this, CArchive* ar)
    {
    }

    internal static unsafe void DeleteBuffer(void* p)
    {
        delete(p);
    }

    internal static unsafe void ReleaseObject(CObject* @this)
    {
    }

    internal static unsafe void DumpObject(CObject* @this, CDumpContext* dc)
    {
    }

    internal static unsafe void ReadExactBytes(CArchive* @this, void* lpBuf, uint nCount)
    {
        uint nBytesRead;
        nBytesRead = ReadArchive(@this, lpBuf, nCount);
        // Any short read, including reaching the end of the archive early, becomes an end-of-file
        // archive exception, so callers get either all nCount bytes or an exception.
        if (nBytesRead != nCount)
        {
            AfxThrowArchiveException((int)CArchiveException.CArchiveExceptionEnum.endOfFile_, null);
        }

    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe CDumpContext* AssignDumpContext(CDumpContext* @this, CDumpContext* dcSrc)
    {
        return @this;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe CHandle* AssignHandleOwnership(CHandle* @this, CHandle* h)
    {
        (*(long*)@this) = 0;
        // Ownership moves from h to this object: DetachHandle zeroes h, so exactly one of the two
        // holds the handle afterwards. The previous value of this object is overwritten without
        // being closed.
        SetHandleValue(@this, DetachHandle(h));
        return @this;
    }

    internal static unsafe void SetHandleValue(CHandle* @this, void* h)
    {
        (*(long*)@this) = (long)h;
    }

    /// <summary>
    /// Returns the stored handle and zeroes the slot, so the caller becomes responsible for the
    /// handle.
    /// </summary>
    internal static unsafe void* DetachHandle(CHandle* @this)
    {
        void* result = default;
        void* h;
        h = (*(void**)@this);
        (*(long*)@this) = 0;
        result = h;
        return result;
    }

    internal static unsafe CAtlReleaseManagedClassFactories* AsReleaseFactories(CAtlReleaseManagedClassFactories* @this)
    {
        return @this;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe ConnectionPoint* AssignConnectionPoint(ConnectionPoint* @this, ConnectionPoint* cp)
    {
        // The connection point is assigned through its leading MagnitudeInfo layout, so
        // AssignCopyHandle both copies the value and duplicates it.
        AssignCopyHandle((MagnitudeInfo*)@this, (MagnitudeInfo*)cp);
        return @this;
    }

    internal static unsafe void UnlockSingle(CSingleLock* @this)
    {
        SingleLockUnlock(@this);
    }

    internal static unsafe void SetNativePath(Gdiplus.GraphicsPath* @this, Gdiplus.GpPath* nativePath)
    {
        (*(Gdiplus.GpPath**)@this) = nativePath;
    }

    /// <summary>
    /// Only negative HRESULTs count as failures. Zero and positive success codes return without
    /// raising an error.
    /// </summary>
    internal static void ThrowComErrorIfFailed(int hr)
    {
        if (hr < 0)
        {
            _com_issue_error(hr);
        }

    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe _bstr_t* AssignBstrWrapper(_bstr_t* @this, _bstr_t* s)
    {
        // The shared data is referenced before the old data is released, so assigning a wrapper
        // to itself keeps its data.
        long data = (*(long*)s);
        if (data != 0)
        {
            AddRefBstrData(data);
        }
        ReleaseBstrWrapper(@this);
        (*(long*)@this) = data;
        return @this;
    }

    /// <summary>
    /// Releases the shared BSTR data if there is any but leaves the pointer in place. Callers such
    /// as AssignBstrWrapper overwrite it straight afterwards.
    /// </summary>
    internal static unsafe void ReleaseBstrWrapper(_bstr_t* @this)
    {
        if ((*(long*)@this) != 0)
        {
            ReleaseBstrData((*(long*)@this));
        }

    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe _variant_t* AssignVariantWrapper(_variant_t* @this, _variant_t* varSrc)
    {
        // The destination is initialised first so VariantCopy starts from an empty variant. A
        // negative result then throws via ThrowComErrorIfFailed instead of being returned.
        VariantInit((tagVARIANT*)@this);
        ThrowComErrorIfFailed(VariantCopy((tagVARIANT*)@this, (tagVARIANT*)varSrc));
        return @this;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* @this, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(@this, _Rhs);
        return @this;
    }

    internal static unsafe char* CopyWideChars(char* _First1, char* _First2, ulong _Count)
    {
        char* result = default;
        // A zero count returns the destination at once without calling the copy routine. Non-zero
        // counts are copied as whole characters through wmemcpy.
        if (_Count == 0ul)
        {
            result = _First1;
        }
        else
        {
            result = wmemcpy(_First1, _First2, _Count);
        }

        return result;
    }

    internal static unsafe char* MoveWideChars(char* _First1, char* _First2, ulong _Count)
    {
        char* result = default;
        if (_Count == 0ul)
        {
            result = _First1;
        }
        else
        {
            result = wmemmove(_First1, _First2, _Count);
        }

        return result;
    }

    internal static unsafe void CopyWideChar(char* _Left, char* _Right)
    {
        (*(ushort*)_Left) = (*(ushort*)_Right);
    }

    internal static unsafe ulong MeasureNarrowString(sbyte* _First)
    {
        // An empty string returns 0 without calling strlen. Otherwise the length is counted up to
        // the first zero byte, so a string "abc" measures 3.
        return (ulong)((*_First) == 0 ? 0 : (long)strlen(_First));
    }

    internal static unsafe sbyte* CopyNarrowChars(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        sbyte* result = default;
        if (_Count == 0ul)
        {
            result = _First1;
        }
        else
        {
            result = (sbyte*)memcpy(_First1, _First2, _Count);
        }

        return result;
    }

    internal static unsafe sbyte* MoveNarrowChars(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        sbyte* result = default;
        if (_Count == 0ul)
        {
            result = _First1;
        }
        else
        {
            result = (sbyte*)memmove(_First1, _First2, _Count);
        }

        return result;
    }

    internal static unsafe void CopyNarrowChar(sbyte* _Left, sbyte* _Right)
    {
        (*_Left) = (*_Right);
    }

    internal static unsafe void DisposeIteratorBase(std._Iterator_base0* @this, void* __unnamed0)
    {
    }

    internal static unsafe void DisposeIteratorBase12(std._Iterator_base12* @this)
    {
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.EmptyAllocator* AssignEmptyAllocator(std.EmptyAllocator* @this, std.EmptyAllocator* __unnamed0)
    {
        return @this;
    }

    internal static unsafe void DisposeRuntimeError(std.runtime_error* @this)
    {
        DisposeException((std.exception*)@this);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreCategoriesSame(std.error_category* @this, std.error_category* _Right)
    {
        // Categories are compared by address, not content, so two distinct category objects never
        // compare equal even if they behave alike.
        return @this == _Right;
    }

    internal static unsafe int GetErrorCodeValue(std.error_code* @this)
    {
        return (*(int*)@this);
    }

    internal static unsafe int GetErrorConditionValue(std.error_condition* @this)
    {
        return (*(int*)@this);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreConditionsEqual(std.error_condition* @this, std.error_condition* _Right)
    {
        bool result = default;
        // Two conditions are equal only when they share the same category instance and the same
        // integer value. The value 5 in two different categories is unequal.
        if (AreCategoriesSame(GetConditionCategory(@this), GetConditionCategory(_Right)) && GetErrorConditionValue(@this) == GetErrorConditionValue(_Right))
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    internal static unsafe std.error_condition* MakeErrorCondition(std.error_category* @this, std.error_condition* e, int _Errval)
    {
        std.error_condition* result = default;
        InitErrorCondition(e, _Errval, @this);
        result = e;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsErrorCodeEqual(std.error_category* @this, std.error_code* _Code, int _Errval)
    {
        // Tests whether an error code belongs to this category and carries the given value, using
        // the same address comparison for the category.
        return AreCategoriesSame(@this, GetErrorCodeCategory(_Code)) && GetErrorCodeValue(_Code) == _Errval;
    }

    internal static unsafe void DisposeSystemError(std.system_error* @this)
    {
        DisposeRuntimeError((std.runtime_error*)@this);
    }

    internal static unsafe void DisposeGenericCategory(std._Generic_error_category* @this)
    {
        DisposeErrorCategory((std.error_category*)@this);
    }

    /// <summary>
    /// Tear-down follows the category chain, iostream to generic to the base category, so each
    /// level's cleanup runs in turn.
    /// </summary>
    internal static unsafe void DisposeIostreamCategory(std._Iostream_error_category* @this)
    {
        DisposeGenericCategory((std._Generic_error_category*)@this);
    }

    internal static unsafe std.error_condition* MakeSystemErrorCondition(std._System_error_category* @this, std.error_condition* e, int _Errval)
    {
        std.error_condition* result = default;
        // Values that MapSystemError recognises are reported in the generic category, and all
        // others stay in the system category with the raw value unchanged.
        if (MapSystemError(_Errval) != null)
        {
            InitErrorCondition(e, _Errval, GetGenericCategory());
            result = e;
        }
        else
        {
            InitErrorCondition(e, _Errval, GetSystemCategory());
            result = e;
        }

        return result;
    }

    internal static unsafe void DisposeSystemCategory(std._System_error_category* @this)
    {
        DisposeGenericCategory((std._Generic_error_category*)@this);
    }

    internal static unsafe void DisposeIosFailure(std.ios_base.failure* @this)
    {
        DisposeSystemError((std.system_error*)@this);
    }

    /// <summary>
    /// The target is reset before the copy, so none of its old leader settings survive the
    /// assignment.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe G3LEADERPARAMS* AssignLeaderParams(G3LEADERPARAMS* @this, G3LEADERPARAMS* leaderParams)
    {
        ResetLeaderParams(@this);
        CopyLeaderParams(@this, leaderParams);
        return @this;
    }

    internal static unsafe void FreePlexChain(CAtlPlex* @this)
    {
        CAtlPlex* pPlex = @this;
        while (pPlex != null)
        {
            // Each block's first field points to the next block. It is read before the current
            // block is freed, because the memory is gone afterwards; a null pointer ends the
            // chain.
            CAtlPlex* pNext = (*(CAtlPlex**)pPlex);
            free(pPlex);
            pPlex = pNext;
        }

    }

    internal static unsafe uint GetLastSubAuthority(SecurityIdentifier* sid)
    {
        // The index is count minus one in unsigned arithmetic, so the identifier must have at
        // least one sub-authority. With three sub-authorities this reads index 2.
        return GetSubAuthority(sid, GetSubAuthorityCount(sid) - 1u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreSidsEqual(SecurityIdentifier* element1, SecurityIdentifier* element2)
    {
        return IsSidEqual(element1, element2);
    }

    internal static unsafe _SID* GetSidPointer(SecurityIdentifier* @this)
    {
        return GetSidData(@this);
    }

    internal static unsafe uint GetSidLength(SecurityIdentifier* @this)
    {
        return GetLengthSid(GetSidData(@this));
    }

    internal static unsafe uint GetSubAuthority(SecurityIdentifier* @this, uint nSubAuthority)
    {
        return (uint)(*(int*)GetSidSubAuthority(GetSidData(@this), nSubAuthority));
    }

    internal static unsafe byte GetSubAuthorityCount(SecurityIdentifier* @this)
    {
        return (*GetSidSubAuthorityCount(GetSidData(@this)));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSidEqual(SecurityIdentifier* lhs, SecurityIdentifier* rhs)
    {
        bool result;
        // Missing or invalid identifiers make the comparison false without calling EqualSid. Only
        // two valid identifiers reach the byte-level check.
        if (GetSidPointer(lhs) == null || GetSidPointer(rhs) == null || !IsSidValid(lhs) || !IsSidValid(rhs))
        {
            result = false;
        }
        else
        {
            result = 0 != EqualSid(GetSidPointer(lhs), GetSidPointer(rhs));
        }

        return result;
    }

    internal static unsafe void DisposeAcl(AccessControlList* @this)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAceInherited(AccessControlList.CAce* @this)
    {
        return false;
    }

    internal static unsafe void DisposeOwnerSecurity(OwnerSecurityWrapper* @this)
    {
        DisposeOwnerSecurityCore((OwnerSecurityCore*)@this);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsObjectAceGranted(CDacl.CAccessObjectAce* @this)
    {
        return true;
    }

    internal static unsafe void DisposeOwnerSacl(OwnerSaclWrapper* @this)
    {
        DisposeOwnerSaclCore((OwnerSaclCore*)@this);
    }

    /// <summary>
    /// Returns a fixed type byte whatever the ACE holds; the object variant below does the same
    /// with its own value.
    /// </summary>
    internal static unsafe byte GetAuditAceType(CSacl.CAuditAce* @this)
    {
        return 2;
    }

    internal static unsafe byte GetAuditObjectAceType(CSacl.CAuditObjectAce* @this)
    {
        return 7;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAuditObjectAceEnabled(CSacl.CAuditObjectAce* @this)
    {
        return true;
    }

    internal static unsafe void DisposeConfigurationQuery(GetConfigurationByName* @this)
    {
        DisposeHandleWrapper((HandleWrapper*)@this);
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe GetConfigurationByName* AssignConfigurationQuery(GetConfigurationByName* @this, GetConfigurationByName* __unnamed0)
    {
        AssignHandleWrapper((HandleWrapper*)@this, (HandleWrapper*)__unnamed0);
        return @this;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe DisableGraphicsMOHL* AssignGraphicsToggle(DisableGraphicsMOHL* @this, DisableGraphicsMOHL* __unnamed0)
    {
        return @this;
    }

    internal static unsafe CCadLevels.CLevelNumber* ResetLevelNumber(CCadLevels.CLevelNumber* @this)
    {
        (*(int*)@this) = 0;
        return @this;
    }

    internal static unsafe CCadTransform* CopyCadTransform(CCadTransform* @this, CCadTransform* transform)
    {
        memcpy(@this, transform, (ulong)sizeof(CCadTransform));
        return @this;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe CDecimalValue* AssignDecimalValue(CDecimalValue* @this, CDecimalValue* decimalValue)
    {
        CopyDecimalValue(@this, decimalValue);
        return @this;
    }

    internal static unsafe Point32* AssignPtrWrapper(Point32* @this, Point32* source)
    {
        CopyPoint((Point*)@this, (Point*)source);
        return @this;
    }

    internal static unsafe void* DeleteD2Value(D_TYPES.D_TYPE2* @this, uint flags)
    {
        DisposeD2Value(@this);
        // Bit 0 of flags selects delete-after-destroy. When it is clear, only the destructor runs
        // and the memory stays with the caller.
        if ((flags & 1u) != 0u)
        {
            delete(@this);
        }

        // The same address is returned whether or not it was deleted. After a delete it must not
        // be dereferenced. The Long, LongPtr and Double variants below apply the same flag rule.
        return @this;
    }

    internal static unsafe void DisposeDLongValue(D_TYPES.D_TYPELong* @this)
    {
        DisposeD2Value((D_TYPES.D_TYPE2*)@this);
    }

    internal static unsafe void* DeleteDLongValue(D_TYPES.D_TYPELong* @this, uint flags)
    {
        DisposeDLongValue(@this);
        if ((flags & 1u) != 0u)
        {
            delete(@this);
        }

        return @this;
    }

    internal static unsafe void DisposeDLongPtrValue(D_TYPES.D_TYPELongPtr* @this)
    {
        DisposeD2Value((D_TYPES.D_TYPE2*)@this);
    }

    internal static unsafe void* DeleteDLongPtrValue(D_TYPES.D_TYPELongPtr* @this, uint flags)
    {
        DisposeDLongPtrValue(@this);
        if ((flags & 1u) != 0u)
        {
            delete(@this);
        }

        return @this;
    }

    internal static unsafe void DisposeDDoubleValue(D_TYPES.D_TYPEDouble* @this)
    {
        DisposeD2Value((D_TYPES.D_TYPE2*)@this);
    }

    internal static unsafe void* DeleteDDoubleValue(D_TYPES.D_TYPEDouble* @this, uint flags)
    {
        DisposeDDoubleValue(@this);
        if ((flags & 1u) != 0u)
        {
            delete(@this);
        }

        return @this;
    }

    internal static unsafe UnknownOwnerWrapper* AssignUnknownOwner(UnknownOwnerWrapper* @this, IUnknown* lp)
    {
        SetUnknownCore((UnknownCore*)@this, lp);
        return @this;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe MagnitudeInfo* AssignCopyHandle(MagnitudeInfo* @this, MagnitudeInfo* cp)
    {
        (*(long*)@this) = (*(long*)cp);
        // After the raw 64-bit value is copied, DuplicateMagnitudeInfo is called on the target, so
        // the target does not simply share the source's value.
        DuplicateMagnitudeInfo(@this);
        return @this;
    }

    internal static unsafe void DisposeFileList(std.ElementPointer* @this)
    {
        // Tears down the element pointer's contents by calling TidyElementPointer with true and a
        // size of zero.
        TidyElementPointer(@this, true, 0ul);
    }

    internal static unsafe OwnerSecurityWrapper* CopyOwnerSecurity(OwnerSecurityWrapper* @this)
    {
        InitOwnerSecurityCore((OwnerSecurityCore*)@this);
        return @this;
    }

    internal static unsafe OwnerSaclWrapper* CopyOwnerSacl(OwnerSaclWrapper* @this)
    {
        InitOwnerSaclCore((OwnerSaclCore*)@this);
        return @this;
    }

    internal static unsafe AccessAceHandle* ResetAccessAceHandle(AccessAceHandle* @this)
    {
        (*(long*)@this) = 0;
        return @this;
    }

    internal static unsafe void DisposeAccessAceHandle(AccessAceHandle* @this)
    {
        FreeAccessAce(@this);
    }

    /// <summary>
    /// Transfers ownership of an access-ACE pointer from p to this handle and returns this handle.
    /// </summary>
    internal static unsafe AccessAceHandle* AssignAccessAceHandle(AccessAceHandle* @this, AccessAceHandle* p)
    {
        if (AreAccessAceHandlesEqual(@this, p))
        {
            // Both handles already hold the same pointer, so p is only cleared, not freed, leaving
            // one owner. When the two handles are the same object, nothing changes.
            if (@this != p)
            {
                DetachAccessAce(p);
            }
        }
        else
        {
            // The old ACE is freed before the new pointer is taken, and DetachAccessAce zeroes p,
            // so the pointer ends up owned only by this handle.
            FreeAccessAce(@this);
            SetAccessAcePointer(@this, DetachAccessAce(p));
        }

        return @this;
    }

    internal static unsafe CDacl.CAccessAce* GetAccessAcePointer(AccessAceHandle* @this)
    {
        return (*(CDacl.CAccessAce**)@this);
    }

    internal static unsafe void SetAccessAcePointer(AccessAceHandle* @this, CDacl.CAccessAce* p)
    {
        (*(CDacl.CAccessAce**)@this) = p;
    }

    internal static unsafe AuditAceHandle* ResetAuditAceHandle(AuditAceHandle* @this)
    {
        (*(long*)@this) = 0;
        return @this;
    }

    internal static unsafe void DisposeAuditAceHandle(AuditAceHandle* @this)
    {
        FreeAuditAce(@this);
    }

    internal static unsafe CSacl.CAuditAce* GetAuditAcePointer(AuditAceHandle* @this)
    {
        return (*(CSacl.CAuditAce**)@this);
    }

    internal static unsafe void SetAuditAcePointer(AuditAceHandle* @this, CSacl.CAuditAce* p)
    {
        (*(CSacl.CAuditAce**)@this) = p;
    }

    internal static unsafe void DisposeKeyDescriptor(std.NativeBlock16H* @this)
    {
        DisposeSharedSettings((std.SharedSettingsBase*)@this);
    }

    internal static unsafe Point32* ResetPtrWrapper(Point32* @this)
    {
        InitPoint((Point*)@this);
        return @this;
    }

    internal static unsafe Vector3* ResetPhWrapper(Vector3* @this)
    {
        InitVectorBase3((VectorBase3*)@this);
        return @this;
    }

    internal static unsafe void DisposeSerializeException(parameterSerializeException* @this)
    {
        DisposeParameterException((parameterException*)@this);
    }

    internal static unsafe void DisposeParameterException(parameterException* @this)
    {
        DisposeException((std.exception*)@this);
    }

    internal static unsafe std.ElementPointer* AssignFromNarrowString(std.ElementPointer* @this, sbyte* _Ptr)
    {
        std.ElementPointer* result = default;
        // Measures the null-terminated string first, then delegates to the overload that takes an
        // explicit count. Passing "ab" therefore assigns 2 characters.
        result = AssignFromNarrowString(@this, _Ptr, MeasureNarrowString(_Ptr));
        return result;
    }

    internal static unsafe std.AllocTag* InitByteAllocator(std.AllocTag* @this)
    {
        return @this;
    }

    internal static unsafe std.AllocTagHolder* InitAllocTagHolder(std.AllocTagHolder* @this, std.AllocTag* __unnamed0)
    {
        InitAllocTagHolder((std.AllocTagHolderBase*)@this);
        return @this;
    }

    /// <summary>
    /// The holder itself is not read; only the output base is initialised and returned.
    /// </summary>
    internal static unsafe std.ByteBase* GetByteBase(std.AllocTagHolder* @this, std.ByteBase* os)
    {
        InitByteBase(os);
        return os;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreAccessAceHandlesEqual(AccessAceHandle* @this, AccessAceHandle* p)
    {
        return (*(long*)@this) == (*(long*)p);
    }

    /// <summary>
    /// Hands the stored pointer to the caller and zeroes the handle, so the handle no longer frees
    /// it on disposal.
    /// </summary>
    internal static unsafe CDacl.CAccessAce* DetachAccessAce(AccessAceHandle* @this)
    {
        CDacl.CAccessAce* result = default;
        CDacl.CAccessAce* p;
        p = (*(CDacl.CAccessAce**)@this);
        (*(long*)@this) = 0;
        result = p;
        return result;
    }

    internal static unsafe std.Iterator* AssignContainerBase(std.NativeBlock24K* @this, std.Iterator* iterator)
    {
        // Builds the iterator from the pointer stored at the start of the container, with the
        // container as its owner.
        InitIterator(iterator, (*(std.NativeBlock16H**)@this), (std._Container_base0*)@this);
        return iterator;
    }

    internal static unsafe std.VectorAllocator* InitVectorAllocator(std.VectorAllocator* @this, std.AllocatorBase* __unnamed0)
    {
        InitVectorAllocator((std.VectorAllocatorBase*)@this);
        return @this;
    }

    internal static unsafe std.VectorBase* GetVectorBase(std.VectorAllocator* @this, std.VectorBase* @is)
    {
        InitVectorBase(@is);
        return @is;
    }

    internal static unsafe std.StringAllocator* InitStringAllocator(std.StringAllocator* @this)
    {
        return @this;
    }

    internal static unsafe std.StringAllocatorHolder* InitStringAllocatorHolder(std.StringAllocatorHolder* @this, std.StringAllocator* __unnamed0)
    {
        InitStringAllocatorHolder((std.StringAllocatorHolderBase*)@this);
        return @this;
    }

    internal static unsafe std.StringBase* GetStringBase(std.StringAllocatorHolder* @this, std.StringBase* os)
    {
        InitStringBase(os);
        return os;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.NativeBlock16G* CopySharedConfigPtr(std.NativeBlock16G* @this, std.NativeBlock16G* _Other)
    {
        // The target is initialised before the copy, so CopySharedConfig always starts from a
        // constructed state.
        InitSharedConfig((std.SharedConfigBase*)@this);
        CopySharedConfig((std.SharedConfigBase*)@this, (std.SharedConfigBase*)_Other);
        return @this;
    }

    internal static unsafe std.ByteBase* InitByteBase(std.ByteBase* @this)
    {
        InitByteAllocator((std.AllocTag*)@this);
        return @this;
    }

    internal static unsafe void WriteNarrowChars(std.ByteBase* @this, sbyte* _Ptr, ulong _Count)
    {
        // Passes the buffer and character count straight to DeallocateBytes, treating this object
        // as the allocation tag.
        DeallocateBytes((std.AllocTag*)@this, _Ptr, _Count);
    }
}
