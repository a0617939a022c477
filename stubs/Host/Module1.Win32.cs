// Stand-in for the host's Win32/COM runtime functions (last error, SIDs, VARIANT, BSTR, COM pointers).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ATL;

static internal unsafe partial class Module1
{
    internal static uint GetLastError()
    {
        return (uint)Marshal.GetLastWin32Error();
    }

    // The stand-in keeps no kernel object behind a critical section: deleting it only clears it.
    internal static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection)
    {
    }

    // A SID: revision (+0), sub-authority count (+1), identifier authority (+2, 6 bytes), then the
    // 32-bit sub-authorities from +8.
    internal static uint GetLengthSid(void* pSid)
    {
        return 8u + 4u * ((byte*)pSid)[1];
    }

    internal static uint* GetSidSubAuthority(void* pSid, uint nSubAuthority)
    {
        return (uint*)((byte*)pSid + 8) + nSubAuthority;
    }

    internal static byte* GetSidSubAuthorityCount(void* pSid)
    {
        return (byte*)pSid + 1;
    }

    internal static int EqualSid(void* pSid1, void* pSid2)
    {
        uint length = GetLengthSid(pSid1);
        return length == GetLengthSid(pSid2) && memcmp(pSid1, pSid2, length) == 0 ? 1 : 0;
    }

    internal static void VariantInit(tagVARIANT* pvarg)
    {
        *(short*)pvarg = (short)VarEnum.VT_EMPTY;
    }

    // Copies the VARIANT; a BSTR value gets its own copy. Returns S_OK.
    internal static int VariantCopy(tagVARIANT* pvargDest, tagVARIANT* pvargSrc)
    {
        if (pvargDest != pvargSrc)
        {
            memcpy(pvargDest, pvargSrc, (ulong)sizeof(tagVARIANT));
            if (*(short*)pvargSrc == (short)VarEnum.VT_BSTR)
            {
                char* bstr = *(char**)((byte*)pvargSrc + 8);
                *(char**)((byte*)pvargDest + 8) = bstr == null ? null : SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
            }
        }
        return 0;
    }

    // A BSTR: the byte length in the four bytes before the text, two null bytes after it.
    internal static char* SysAllocStringByteLen(sbyte* psz, uint len)
    {
        byte* block = (byte*)@new(4ul + len + 2ul);
        *(uint*)block = len;
        if (psz != null)
        {
            memcpy(block + 4, psz, len);
        }
        return (char*)(block + 4);
    }

    internal static uint SysStringByteLen(char* bstr)
    {
        return bstr == null ? 0u : *(uint*)((byte*)bstr - 4);
    }

    internal static void _com_issue_error(int hr)
    {
        throw new COMException("COM error.", hr);
    }

    // _bstr_t's shared data: the BSTR (+0), its narrow copy (+8) and the reference count (+16).
    internal static void AddRefBstrData(long data)
    {
        ++*(uint*)((byte*)data + 16);
    }

    // The last release frees all three.
    internal static void ReleaseBstrData(long data)
    {
        byte* pData = (byte*)data;
        if (--*(uint*)(pData + 16) == 0u)
        {
            char* bstr = *(char**)pData;
            if (bstr != null)
            {
                free((byte*)bstr - 4);
            }
            free(*(void**)(pData + 8));
            free(pData);
        }
    }

    // CComVariant::InternalCopy: a failed copy leaves VT_ERROR with the HRESULT as its value.
    internal static void InternalCopyVariant(CComVariant* @this, tagVARIANT* pSrc)
    {
        int hr = VariantCopy((tagVARIANT*)@this, pSrc);
        if (hr < 0)
        {
            *(short*)@this = (short)VarEnum.VT_ERROR;
            *(int*)((byte*)@this + 8) = hr;
        }
    }

    // Reference counts of the COM objects that the stand-in's smart pointers hold, by address.
    internal static readonly Dictionary<long, int> s_ComReferences = new Dictionary<long, int>();

    private static void ComAddRef(long pUnknown)
    {
        if (pUnknown != 0)
        {
            int count;
            s_ComReferences.TryGetValue(pUnknown, out count);
            s_ComReferences[pUnknown] = count + 1;
        }
    }

    private static void ComRelease(long pUnknown)
    {
        int count;
        if (pUnknown != 0 && s_ComReferences.TryGetValue(pUnknown, out count))
        {
            if (count <= 1)
            {
                s_ComReferences.Remove(pUnknown);
            }
            else
            {
                s_ComReferences[pUnknown] = count - 1;
            }
        }
    }

    // CComPtrBase assignment: the new pointer is referenced before the old one is released.
    internal static void SetUnknownCore(UnknownCore* @this, IUnknown* lp)
    {
        ComAddRef((long)lp);
        ComRelease(*(long*)@this);
        *(long*)@this = (long)lp;
    }

    internal static void ReleaseUnknownCore(UnknownCore* @this)
    {
        ComRelease(*(long*)@this);
        *(long*)@this = 0;
    }

    internal static void SetSafeArrayCore(SafeArrayCore* @this, long value)
    {
        *(long*)@this = value;
    }

    internal static void DuplicateMagnitudeInfo(MagnitudeInfo* @this)
    {
        ComAddRef(*(long*)@this);
    }

    internal static void DisposeMagnitudeInfo(MagnitudeInfo* @this)
    {
        ComRelease(*(long*)@this);
        *(long*)@this = 0;
    }
}
