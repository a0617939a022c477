// Stand-in for the Win32/COM types of the host (GUID, VARIANT, IUnknown, SID, critical section).
using System.Runtime.InteropServices;

/// <summary>A GUID: 16 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _GUID
{
}

/// <summary>A VARIANT: the type tag at +0, 24 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct tagVARIANT
{
}

internal struct IUnknown
{
}

internal struct _SID
{
}

internal struct _RTL_CRITICAL_SECTION
{
}

/// <summary>A BSTR wrapper: the pointer to its shared data at +0.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _bstr_t
{
}

/// <summary>A VARIANT wrapper: the VARIANT at +0.</summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct _variant_t
{
}

/// <summary>A reference-counted COM interface pointer: the pointer at +0.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct MagnitudeInfo
{
}

/// <summary>A connection-point pointer: the pointer at +0.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ConnectionPoint
{
}
