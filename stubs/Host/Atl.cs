// Stand-in for the host's ATL types (namespace ATL), used through pointers.
using System.Runtime.InteropServices;

namespace ATL
{
    internal struct AccessControlList
    {
        internal struct CAce
        {
        }
    }

    /// <summary>Owning pointer to an access ACE: the pointer at +0.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct AccessAceHandle
    {
    }

    /// <summary>Owning pointer to an audit ACE: the pointer at +0.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct AuditAceHandle
    {
    }

    internal struct CAtlPlex
    {
    }

    internal struct CAtlReleaseManagedClassFactories
    {
    }

    /// <summary>A BSTR: the string pointer at +0.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CComBSTR
    {
    }

    internal struct CComCriticalSection
    {
    }

    internal struct CComVariant
    {
    }

    internal struct CDacl
    {
        internal struct CAccessAce
        {
        }

        internal struct CAccessObjectAce
        {
        }
    }

    /// <summary>A kernel handle: the handle at +0.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CHandle
    {
    }

    internal struct CSacl
    {
        internal struct CAuditAce
        {
        }

        internal struct CAuditObjectAce
        {
        }
    }

    internal struct IAtlStringMgr
    {
    }

    /// <summary>The audit-ACE array: its handles and their count.</summary>
    internal unsafe struct OwnerSaclCore
    {
        internal AuditAceHandle* m_pData;
        internal ulong m_nSize;
    }

    internal struct OwnerSaclWrapper
    {
    }

    /// <summary>The access-ACE array: its handles and their count.</summary>
    internal unsafe struct OwnerSecurityCore
    {
        internal AccessAceHandle* m_pData;
        internal ulong m_nSize;
    }

    internal struct OwnerSecurityWrapper
    {
    }

    internal struct PairMap
    {
        internal struct CNode
        {
        }

        internal struct CPair
        {
        }
    }

    internal struct SafeArrayCopyWrapper
    {
    }

    internal struct SafeArrayCore
    {
    }

    internal struct SafeArrayOwnerWrapper
    {
    }

    /// <summary>A CSid: the SID inline from +0 (at most 68 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    internal struct SecurityIdentifier
    {
    }

    internal struct SidMap
    {
        internal struct CNode
        {
        }

        internal struct CPair
        {
        }
    }

    internal struct SimpleString
    {
    }

    internal struct UnknownCore
    {
    }

    internal struct UnknownOwnerWrapper
    {
    }
}
