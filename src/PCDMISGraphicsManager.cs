/*
 * Holds the drawing state for part-program graphics: draw color, selected color, display type,
 * fat-line flag and list type, all set together by SetDrawParams. ConvertDisplayType combines a
 * drawing-detail code with the current DisplayType to pick the graphic type code to draw.
 * GetBaseCommand resolves a command's base command only when the part program's command manager
 * passes the Module1 check for a PCDMISCommandManager. Dispose only runs an empty terminate
 * routine, so no resources are released here, including the part program pointer.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Graphics;

/**
  Manages the graphics elements associated with feature within
  the part program.  This class is used to update, draw, and
  select/deselect the optionsed elements.
*/
internal class PCDMISGraphicsManager : BaseGraphicsManager, ILastGraphicElementId, IDisposable
{
	#region Member Variables
    private unsafe CPCDcommand* m_pCommand;
    /// <summary>
    /// The pointer is stored as given by the constructor; nothing in this class frees it.
    /// </summary>
    private unsafe CPCDpart_program* m_pPartProgram;

    /// <summary>
    /// Copied from DrawParams.DrawFatLines in SetDrawParams; the constructor starts it at false.
    /// </summary>
    private Boolean m_DrawFatLines;

    // This table contains node elements representing the graphics objects being drawn
    // in the part program.  These objects are currently one to one with the features
    // in the part program.
    private Hashtable HGRPHELEM_hashtable;
    /// <summary>
    /// Exposed through LastGraphicElementId as an int; in an unchecked context, values above
    /// int.MaxValue wrap to negative.
    /// </summary>
    private uint m_LastGraphicElement;
	#endregion

    #region Constructors
    /// <summary>
    /// Starts with black draw and selected colors and a SOLID display type until SetDrawParams
    /// overrides them.
    /// </summary>
    public unsafe PCDMISGraphicsManager(CPCDpart_program* i_PartProg)
	{
        m_pPartProgram = i_PartProg;

        m_DrawColor = Color.Black;
        m_SelectedColor = Color.Black;
        m_DisplayType = (int)en_DisplayType.SOLID;
        m_DrawFatLines = false; // Used when the line width property is set to anything greater than 1

        //  The collection object is our smart array that holds our data
        HGRPHELEM_hashtable = new Hashtable();
	}
    #endregion

    #region Helper Functions
    private void Class_Terminate_Renamed()
    {

    }

    /// <summary>
    /// Maps a drawing-detail code to a graphic type, as an Int16, based on the current DisplayType.
    /// Unknown detail codes fall to SMALL_SOLID_LINE. For the detail codes whose graphic depends on
    /// DisplayType, an unlisted display type falls to the solid variant.
    /// </summary>
    public Int16 ConvertDisplayType(int i_Type)
    {
        Int16 returnvar;

        switch (i_Type)
        {
            #region Start, stop, segment nodes
            // NODE has no HIDDEN case, so HIDDEN falls to the default, SMALL_SOLID_NODE.
            case (int)en_DrawDetail.NODE:
                switch (DisplayType)
                {
                    case (int)en_DisplayType.SOLID:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_NODE;
                        break;
                    case (int)en_DisplayType.DASHED:
                        returnvar = (Int16)en_GraphicType.NODE_SEGMENT;
                        break;
                    default:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_NODE;
                        break;
                }
                break;
            // START is the only detail here with three distinct results, e.g. HIDDEN gives
            // BIG_HOLLOW_ARROW and DASHED gives BIG_DASHED_ARROW.
            case (int)en_DrawDetail.START:
                switch (DisplayType)
                {
                    case (int)en_DisplayType.SOLID:
                        returnvar = (Int16)en_GraphicType.BIG_SOLID_ARROW;
                        break;
                    case (int)en_DisplayType.DASHED:
                        returnvar = (Int16)en_GraphicType.BIG_DASHED_ARROW;
                        break;
                    case (int)en_DisplayType.HIDDEN:
                        returnvar = (Int16)en_GraphicType.BIG_HOLLOW_ARROW;
                        break;
                    default:
                        returnvar = (Int16)en_GraphicType.BIG_SOLID_ARROW;
                        break;
                }
                break;
            // SEGMENT also gives three distinct results: SOLID gives a solid square, DASHED gives
            // SQUARE_SEGMENT and HIDDEN gives a hollow square.
            case (int)en_DrawDetail.SEGMENT:
                switch (DisplayType)
                {
                    case (int)en_DisplayType.SOLID:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_SQUARE;
                        break;
                    case (int)en_DisplayType.DASHED:
                        returnvar = (Int16)en_GraphicType.SQUARE_SEGMENT;
                        break;
                    case (int)en_DisplayType.HIDDEN:
                        returnvar = (Int16)en_GraphicType.SMALL_HOLLOW_SQUARE;
                        break;
                    default:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_SQUARE;
                        break;
                }
                break;
            // For STOP, and likewise for the smart node, vector, circle and diamond cases below,
            // DASHED gives the same code as SOLID; only HIDDEN picks a hollow shape.
            case (int)en_DrawDetail.STOP:
                switch (DisplayType)
                {
                    case (int)en_DisplayType.SOLID:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_CORNER;
                        break;
                    case (int)en_DisplayType.DASHED:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_CORNER;
                        break;
                    case (int)en_DisplayType.HIDDEN:
                        returnvar = (Int16)en_GraphicType.SMALL_HOLLOW_CORNER;
                        break;
                    default:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_CORNER;
                        break;
                }
                break;
            case (int)en_DrawDetail.qtySMARTNODE:
                switch (DisplayType)
                {
                    case (int)en_DisplayType.SOLID:
                        returnvar = (Int16)en_GraphicType.qtySMALLCROSS;
                        break;
                    case (int)en_DisplayType.DASHED:
                        returnvar = (Int16)en_GraphicType.qtySMALLCROSS;
                        break;
                    case (int)en_DisplayType.HIDDEN:
                        returnvar = (Int16)en_GraphicType.qtySMALL_HOLLOW_CROSS;
                        break;
                    default:
                        returnvar = (Int16)en_GraphicType.qtySMALLCROSS;
                        break;
                }
                break;
            case (int)en_DrawDetail.VECTOR:
                switch (DisplayType)
                {
                    case (int)en_DisplayType.SOLID:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_VECTOR;
                        break;
                    case (int)en_DisplayType.DASHED:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_VECTOR;
                        break;
                    case (int)en_DisplayType.HIDDEN:
                        returnvar = (Int16)en_GraphicType.SMALL_HOLLOW_VECTOR;
                        break;
                    default:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_VECTOR;
                        break;
                }
                break;
            case (int)en_DrawDetail.CIRCLE:
                switch (DisplayType)
                {
                    case (int)en_DisplayType.SOLID:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_CIRCLE;
                        break;
                    case (int)en_DisplayType.DASHED:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_CIRCLE;
                        break;
                    case (int)en_DisplayType.HIDDEN:
                        returnvar = (Int16)en_GraphicType.SMALL_HOLLOW_CIRCLE;
                        break;
                    default:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_CIRCLE;
                        break;
                }
                break;
            case (int)en_DrawDetail.DIAMOND:
                switch (DisplayType)
                {
                    case (int)en_DisplayType.SOLID:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_DIAMOND;
                        break;
                    case (int)en_DisplayType.DASHED:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_DIAMOND;
                        break;
                    case (int)en_DisplayType.HIDDEN:
                        returnvar = (Int16)en_GraphicType.SMALL_HOLLOW_DIAMOND;
                        break;
                    default:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_DIAMOND;
                        break;
                }
                break;
            // This case, and the cursor, text and plane cases below, ignore DisplayType and always
            // give the same code.
            case (int)en_DrawDetail.qtyBIGSMARTNODE:
                returnvar = (Int16)en_GraphicType.qtyBIGCROSS;
                break;
            case (int)en_DrawDetail.CURSOR:
                returnvar = (Int16)en_GraphicType.CROSSHAIR;
                break;
            #endregion
            case (int)en_DrawDetail.TEXT_GEO:
                returnvar = (Int16)en_GraphicType.GEO_TEXT;
                break;
            case (int)en_DrawDetail.TEXT_INFO:
                returnvar = (Int16)en_GraphicType.INFORMATION_TEXT;
                break;
            case (int)en_DrawDetail.TEXT_UNDO_REDO:
                returnvar = (Int16)en_GraphicType.UNDO_REDO_TEXT;
                break;
            #region Line Segments
            // Only SOLID and DASHED are distinguished here, so HIDDEN draws a small solid line.
            case (int)en_DrawDetail.DISTANCE_SEGMENT:
                switch (DisplayType)
                {
                    case (int)en_DisplayType.SOLID:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_LINE;
                        break;
                    case (int)en_DisplayType.DASHED:
                        returnvar = (Int16)en_GraphicType.DISTANCE_SEGMENT;
                        break;
                    default:
                        returnvar = (Int16)en_GraphicType.SMALL_SOLID_LINE;
                        break;
                }
                break;
            // As with the distance segment, HIDDEN falls to the solid variant, here
            // MEDIUM_SOLID_LINE.
            case (int)en_DrawDetail.RETRACTION_SEGMENT:
                switch (DisplayType)
                {
                    case (int)en_DisplayType.SOLID:
                        returnvar = (Int16)en_GraphicType.MEDIUM_SOLID_LINE;
                        break;
                    case (int)en_DisplayType.DASHED:
                        returnvar = (Int16)en_GraphicType.DASHED_SEGMENT;
                        break;
                    default:
                        returnvar = (Int16)en_GraphicType.MEDIUM_SOLID_LINE;
                        break;
                }
                break;
            #endregion
            case (int)en_DrawDetail.CLEARANCE_PLANE:
                returnvar = (Int16)en_GraphicType.CLEARANCE_PLANE;
                break;
            case (int)en_DrawDetail.DEPTH_PLANE:
                returnvar = (Int16)en_GraphicType.DEPTH_PLANE;
                break;
            case (int)en_DrawDetail.START_PLANE:
                returnvar = (Int16)en_GraphicType.START_PLANE;
                break;
            case (int)en_DrawDetail.END_PLANE:
                returnvar = (Int16)en_GraphicType.END_PLANE;
                break;
            case (int)en_DrawDetail.APPROACH_PLANE:
                returnvar = (Int16)en_GraphicType.APPROACH_PLANE;
                break;
            // Types for drawing pullOff, nextHit and retract moves
            case (int)en_DrawDetail.PULL_PLANE:
                returnvar = (Int16)en_GraphicType.PULL_PLANE;
                break;
            case (int)en_DrawDetail.NEXT_HIT_PLANE:
                returnvar = (Int16)en_GraphicType.NEXT_HIT_PLANE;
                break;
            case (int)en_DrawDetail.RETRACT_PLANE:
                returnvar = (Int16)en_GraphicType.RETRACT_PLANE;
                break;
            // Any detail code not listed above draws as a small solid line.
            default:
                returnvar = (Int16)en_GraphicType.SMALL_SOLID_LINE;
                break;
        }
 
        return returnvar;
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// All five settings are replaced together, and ListType is narrowed to Int16 by the cast.
    /// </summary>
    public override void SetDrawParams(DrawParams i_Params)
    {
        DisplayType = i_Params.DisplayType;
        DrawColor = i_Params.Color;
        SelectedColor = i_Params.SelectedColor;
        m_DrawFatLines = i_Params.DrawFatLines;
        ListType = (Int16)i_Params.ListType;    
    }

    private IToolkitCommand GetBaseCommand(IToolkitCommand i_Cmd)
    {
        IToolkitCommand returnvar;
        // The delegated call happens only when Module1 identifies the command manager as a
        // PCDMISCommandManager; otherwise the result is null, and callers must handle that.
        if (Module1.IsPCDMISCommandManager(PartProgramManager.CommandManager))
        {
            // The cast goes through object before reaching PCDMISCommandManager; the Module1 check
            // just above ensures it only runs when that check passes.
            returnvar = ((PCDMISCommandManager)(object)PartProgramManager.CommandManager).GetBaseCommand(i_Cmd);
        }
        else
        {
            returnvar = null;
        }

        return returnvar;
    }

    #endregion

    #region ILastGraphicElementId Members
    public virtual int LastGraphicElementId
    {
        get
        {
            // The stored uint is cast to int on every read.
            return (int)m_LastGraphicElement;
        }
    }
    #endregion

    #region IDisposable Support
	// This code is added to correctly implement the disposable pattern.
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool Disposing)
	{
		// With Disposing false nothing runs; with true, the terminate routine runs, but it is
		// empty.
		if (Disposing) {
			Class_Terminate_Renamed();
		}
	}

	// This code is added to correctly implement the disposable pattern.
    public sealed override void Dispose()
	{
        // Finalization is suppressed after the managed cleanup.
        Dispose(true);
        System.GC.SuppressFinalize(this);
	}
	#endregion


}
