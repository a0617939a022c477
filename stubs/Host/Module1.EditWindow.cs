// Stand-in for the host's functions that write to a part program's edit window.
static internal unsafe partial class Module1
{
    internal static void new_line(CPCDpart_program* i_pPartProgram)
    {
        EditWindow.Of(i_pPartProgram).Lines.Add(string.Empty);
    }

    internal static void end_command(CPCDpart_program* i_pPartProgram)
    {
        EditWindow window = EditWindow.Of(i_pPartProgram);
        window.CommandEnds.Add(window.Lines.Count);
    }

    internal static void end_local_group(CPCDpart_program* i_pPartProgram)
    {
        EditWindow window = EditWindow.Of(i_pPartProgram);
        window.LocalGroupEnds.Add(window.Lines.Count);
    }
}
