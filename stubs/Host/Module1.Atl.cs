// Stand-in for the host's ATL runtime functions (CSid, the ACE arrays and handles, CAtlMap iteration).
using System.Collections.Generic;
using ATL;

static internal unsafe partial class Module1
{
    // A CSid keeps its SID inline from +0.
    internal static _SID* GetSidData(SecurityIdentifier* @this)
    {
        return (_SID*)@this;
    }

    // A valid SID has revision 1 and at most 15 sub-authorities.
    internal static bool IsSidValid(SecurityIdentifier* @this)
    {
        byte* sid = (byte*)@this;
        return sid[0] == 1 && sid[1] <= 15;
    }

    internal static void CopySid(SecurityIdentifier* @this, SecurityIdentifier* source)
    {
        memcpy(@this, source, GetLengthSid(source));
    }

    // The CSid destructor: the inline SID is cleared, so it no longer reads as valid.
    internal static void ReleaseSid(SecurityIdentifier* @this)
    {
        *(long*)@this = 0;
    }

    // CAutoPtr<CAccessAce>::Free: the ACE is deleted and the handle cleared.
    internal static void FreeAccessAce(AccessAceHandle* @this)
    {
        delete(*(void**)@this);
        *(long*)@this = 0;
    }

    internal static void FreeAuditAce(AuditAceHandle* @this)
    {
        delete(*(void**)@this);
        *(long*)@this = 0;
    }

    internal static void InitOwnerSecurityCore(OwnerSecurityCore* @this)
    {
        @this->m_pData = null;
        @this->m_nSize = 0ul;
    }

    internal static void DisposeOwnerSecurityCore(OwnerSecurityCore* @this)
    {
        SetOsListSize(@this, 0ul, -1);
    }

    // CAtlArray::SetCount for the access-ACE array: dropped handles free their ACE, new ones are
    // empty.
    internal static bool SetOsListSize(OwnerSecurityCore* @this, ulong nNewSize, int nGrowBy)
    {
        for (ulong i = nNewSize; i < @this->m_nSize; i++)
        {
            FreeAccessAce(@this->m_pData + i);
        }
        @this->m_pData = (AccessAceHandle*)ResizeHandleArray(@this->m_pData, @this->m_nSize, nNewSize);
        @this->m_nSize = nNewSize;
        return true;
    }

    internal static void InitOwnerSaclCore(OwnerSaclCore* @this)
    {
        @this->m_pData = null;
        @this->m_nSize = 0ul;
    }

    internal static void DisposeOwnerSaclCore(OwnerSaclCore* @this)
    {
        SetOtMapSize(@this, 0ul, -1);
    }

    internal static bool SetOtMapSize(OwnerSaclCore* @this, ulong nNewSize, int nGrowBy)
    {
        for (ulong i = nNewSize; i < @this->m_nSize; i++)
        {
            FreeAuditAce(@this->m_pData + i);
        }
        @this->m_pData = (AuditAceHandle*)ResizeHandleArray(@this->m_pData, @this->m_nSize, nNewSize);
        @this->m_nSize = nNewSize;
        return true;
    }

    // A new block of nNewSize 8-byte handles holding the first ones of the old block (the rest
    // zero); the old block is freed. Zero handles give no block.
    private static void* ResizeHandleArray(void* pOld, ulong nOldSize, ulong nNewSize)
    {
        void* pNew = null;
        if (nNewSize != 0ul)
        {
            pNew = @new(nNewSize * 8ul);
            if (pOld != null)
            {
                memcpy(pNew, pOld, (nOldSize < nNewSize ? nOldSize : nNewSize) * 8ul);
            }
        }
        delete(pOld);
        return pNew;
    }

    // The links between the nodes of the stand-in's CAtlMaps: node address -> next node address.
    internal static readonly Dictionary<long, long> s_MapNodeLinks = new Dictionary<long, long>();

    internal static PairMap.CNode* GetNextNode(PairMap* @this, PairMap.CNode* pNode)
    {
        long next;
        s_MapNodeLinks.TryGetValue((long)pNode, out next);
        return (PairMap.CNode*)next;
    }

    internal static SidMap.CNode* GetNextNode(SidMap* @this, SidMap.CNode* pNode)
    {
        long next;
        s_MapNodeLinks.TryGetValue((long)pNode, out next);
        return (SidMap.CNode*)next;
    }
}
