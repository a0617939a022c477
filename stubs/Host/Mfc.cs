// Stand-in for the host's MFC types (CObject, CArchive, CDumpContext, CString, CTime, ...).
using System.Runtime.InteropServices;

internal struct CObject
{
}

internal struct CArchive
{
}

internal struct CArchiveException
{
    internal enum CArchiveExceptionEnum
    {
        endOfFile_ = 3,
    }
}

internal struct CDumpContext
{
}

internal struct CPropertySheet
{
}

/// <summary>A time value: the 64-bit time at +0.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CTime
{
}

/// <summary>A file-time span: the 64-bit span at +0.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CFileTimeSpan
{
}

internal struct CSingleLock
{
}

internal struct __POSITION
{
}
