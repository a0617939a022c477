// Stand-in for the toolkit's kinds of detail that a graphics manager draws.
namespace CytaVik.Toolkit.Graphics
{
    public enum en_DrawDetail
    {
        NODE,
        START,
        SEGMENT,
        STOP,
        qtySMARTNODE,
        VECTOR,
        CIRCLE,
        DIAMOND,
        qtyBIGSMARTNODE,
        CURSOR,
        TEXT_GEO,
        TEXT_INFO,
        TEXT_UNDO_REDO,
        DISTANCE_SEGMENT,
        RETRACTION_SEGMENT,
        CLEARANCE_PLANE,
        DEPTH_PLANE,
        START_PLANE,
        END_PLANE,
        APPROACH_PLANE,
        PULL_PLANE,
        NEXT_HIT_PLANE,
        RETRACT_PLANE
    }
}
