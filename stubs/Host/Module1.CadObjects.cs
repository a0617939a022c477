// Stand-in for the host's CAD object routines (level map, levels, polylines, tolerances, leaders, reference counts).
using System;
using System.Collections.Generic;

static internal unsafe partial class Module1
{
    // The value slots of each level map: map address -> level number -> int slot from @new.
    internal static readonly Dictionary<long, Dictionary<int, IntPtr>> s_LevelMapSlots = new Dictionary<long, Dictionary<int, IntPtr>>();

    // CMap::operator[]: the value slot of the key, made (zero) on first use.
    internal static int* GetLevelValueRef(LevelMap* @this, CCadLevels.CLevelNumber key)
    {
        Dictionary<int, IntPtr> slots;
        if (!s_LevelMapSlots.TryGetValue((long)@this, out slots))
        {
            slots = new Dictionary<int, IntPtr>();
            s_LevelMapSlots[(long)@this] = slots;
        }
        IntPtr slot;
        if (!slots.TryGetValue(key.number, out slot))
        {
            slot = (IntPtr)@new(sizeof(int));
            slots[key.number] = slot;
        }
        return (int*)slot;
    }

    // The map pair: its key at +0.
    internal static void InitLevelPair(LevelMap.CPair* @this, CCadLevels.CLevelNumber key)
    {
        *(CCadLevels.CLevelNumber*)@this = key;
    }

    internal static bool LevelNumbersEqual(CCadLevels.CLevelNumber* @this, CCadLevels.CLevelNumber other)
    {
        return @this->number == other.number;
    }

    // The destructors and copies below are of objects that hold no data in the stand-in.
    internal static void ReleaseCadLevel(CCadLevel* @this)
    {
    }

    internal static void InitPolylineBase(PolylineBase* @this)
    {
    }

    internal static void AssignPolylineBase(PolylineBase* @this, PolylineBase* other)
    {
    }

    internal static void ReleasePolylineBase(PolylineBase* @this)
    {
    }

    internal static void ReleaseToleranceSpecification(CCadToleranceSpecification* @this)
    {
    }

    internal static void ReleaseToleranceContainer(CCadToleranceContainer* @this)
    {
    }

    internal static void ReleaseDatumRefData(CCadDatumRefData* @this)
    {
    }

    internal static void ResetLeaderParams(G3LEADERPARAMS* @this)
    {
    }

    internal static void CopyLeaderParams(G3LEADERPARAMS* @this, G3LEADERPARAMS* other)
    {
    }

    internal static void CopyDecimalValue(CDecimalValue* @this, CDecimalValue* other)
    {
    }

    internal static void AddRef(CRefCounter* @this)
    {
        System.Threading.Interlocked.Increment(ref @this->m_nRefs);
    }

    internal static void ReleaseRef(CRefCounter* @this)
    {
        System.Threading.Interlocked.Decrement(ref @this->m_nRefs);
    }
}
