// Stand-in for the host's MFC/ATL runtime functions (CString routines, ...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ATL;

static internal unsafe partial class Module1
{
    // A CString (ATL.HandleWrapper) holds at +0 a pointer to its null-terminated UTF-16 text, taken
    // with Marshal.AllocHGlobal; a zero pointer is the empty string.

    // The CString destructor.
    internal static void DisposeHandleWrapper(HandleWrapper* @this)
    {
        IntPtr text = new IntPtr(*(long*)@this);
        if (text != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(text);
        }
        *(long*)@this = 0;
    }

    // CString(const wchar_t*): the text is copied; null gives the empty string.
    internal static HandleWrapper* ConstructHandleWrapper(HandleWrapper* @this, char* text)
    {
        *(long*)@this = text == null || *text == '\0' ? 0 : (long)Marshal.StringToHGlobalUni(new string(text));
        return @this;
    }

    // CString assignment: the target gets its own copy of the source text.
    internal static HandleWrapper* AssignHandleWrapper(HandleWrapper* @this, HandleWrapper* source)
    {
        if (@this != source)
        {
            char* text = GetStringData((SimpleString*)source);
            DisposeHandleWrapper(@this);
            ConstructHandleWrapper(@this, text);
        }
        return @this;
    }

    // The CString copy constructor: the new CString gets its own copy of the source text.
    internal static HandleWrapper* CopyHandleWrapper(HandleWrapper* @this, HandleWrapper* source)
    {
        return ConstructHandleWrapper(@this, GetStringData((SimpleString*)source));
    }

    // CSimpleString::GetString: never null, the empty string for an empty CString.
    internal static char* GetStringData(SimpleString* @this)
    {
        long text = *(long*)@this;
        if (text != 0)
        {
            return (char*)text;
        }
        if (s_EmptyString == null)
        {
            s_EmptyString = (char*)@new(sizeof(char));
        }
        return s_EmptyString;
    }

    // CString::Compare (also reached as CompareHandleWrapper): ordinal, <0, 0 or >0.
    internal static int CompareStrings(HandleWrapper* @this, char* text)
    {
        return string.CompareOrdinal(new string(GetStringData((SimpleString*)@this)), new string(text));
    }

    internal static int CompareHandleWrapper(HandleWrapper* @this, char* text)
    {
        return CompareStrings(@this, text);
    }

    // The shared empty text (zero-filled by @new).
    private static char* s_EmptyString;

    // The process-wide string manager object that AfxGetStringManager hands out.
    private static IAtlStringMgr* s_pStringManager;

    internal static IAtlStringMgr* AfxGetStringManager()
    {
        if (s_pStringManager == null)
        {
            s_pStringManager = (IAtlStringMgr*)@new(8ul);
        }
        return s_pStringManager;
    }

    internal static void AfxThrowInvalidArgException()
    {
        throw new ArgumentException("Invalid argument.");
    }

    internal static void AfxThrowMemoryException()
    {
        throw new OutOfMemoryException();
    }

    internal static void AfxThrowOleException(int hr)
    {
        throw new COMException("OLE exception.", hr);
    }

    internal static void AfxThrowArchiveException(int cause, char* lpszArchiveName)
    {
        throw new IOException("Archive exception, cause " + cause + (lpszArchiveName != null ? ": " + new string(lpszArchiveName) : "."));
    }

    // The stream behind each CArchive, keyed by the archive's address.
    internal static readonly Dictionary<long, Stream> s_ArchiveStreams = new Dictionary<long, Stream>();

    // CArchive::Read: up to nMax bytes from the archive's stream; 0 when it has none.
    internal static uint ReadArchive(CArchive* @this, void* lpBuf, uint nMax)
    {
        Stream stream;
        if (!s_ArchiveStreams.TryGetValue((long)@this, out stream))
        {
            return 0u;
        }
        byte[] buffer = new byte[nMax];
        int total = 0;
        int read;
        while (total < buffer.Length && (read = stream.Read(buffer, total, buffer.Length - total)) > 0)
        {
            total += read;
        }
        Marshal.Copy(buffer, 0, (IntPtr)lpBuf, total);
        return (uint)total;
    }

    // CArchive >> int: four bytes from the archive's stream; fewer is the end of the file.
    internal static CArchive* ArchiveReadInt(CArchive* @this, int* i)
    {
        if (ReadArchive(@this, i, 4u) != 4u)
        {
            AfxThrowArchiveException((int)CArchiveException.CArchiveExceptionEnum.endOfFile_, null);
        }
        return @this;
    }

    // CArchive << int: four bytes written to the archive's stream (a memory stream made on the
    // first write).
    internal static CArchive* ArchiveWriteInt(CArchive* @this, int i)
    {
        Stream stream;
        if (!s_ArchiveStreams.TryGetValue((long)@this, out stream))
        {
            stream = new MemoryStream();
            s_ArchiveStreams[(long)@this] = stream;
        }
        stream.Write(BitConverter.GetBytes(i), 0, 4);
        return @this;
    }

    // The CSingleLock objects that hold their lock, by address.
    internal static readonly HashSet<long> s_AcquiredLocks = new HashSet<long>();

    // CSingleLock::Unlock: the lock is released; true when it was held.
    internal static bool SingleLockUnlock(CSingleLock* @this)
    {
        return s_AcquiredLocks.Remove((long)@this);
    }
}
