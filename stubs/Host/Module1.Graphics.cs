// Stand-in for the host's functions that draw and delete graphic elements in a part program's graphics window, and that close a part program's CAD, windows and settings.
using System;
using System.Linq;

static internal unsafe partial class Module1
{
    /// <summary>Draws an element (for the back end's code when the flag is set) and returns its handle.</summary>
    internal static IntPtr DrawGraphElem(CPCDpart_program* i_pPartProgram, bool i_bForBackEnd)
    {
        return GraphicsWindow.Of(i_pPartProgram).Draw(i_bForBackEnd);
    }

    /// <summary>Deletes the element; a handle not on show is ignored.</summary>
    internal static void DeleteGraphElem(CPCDpart_program* i_pPartProgram, IntPtr i_hGraphElem)
    {
        GraphicsWindow window = GraphicsWindow.Of(i_pPartProgram);
        if (window.Elements.Remove(i_hGraphElem))
        {
            window.Deleted.Add(i_hGraphElem);
        }
    }

    /// <summary>Deletes every element drawn for the back end's code.</summary>
    internal static void DeleteBackEndGraphElems(CPCDpart_program* i_pPartProgram)
    {
        foreach (IntPtr handle in GraphicsWindow.Of(i_pPartProgram).Elements.Where(e => e.Value).Select(e => e.Key).ToList())
        {
            DeleteGraphElem(i_pPartProgram, handle);
        }
    }

    /// <summary>Closing a part program closes its CAD, its windows and its settings.</summary>
    internal static void ClosePartProgramViews(CPCDpart_program* i_pPartProgram)
    {
        CadModel.Remove(i_pPartProgram);
        GraphicsWindow.Remove(i_pPartProgram);
        EditWindow.Remove(i_pPartProgram);
        ProgramSettings.Remove(i_pPartProgram);
    }
}
