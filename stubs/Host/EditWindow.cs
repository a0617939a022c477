// Stand-in for the host's edit window of a part program: the text lines written and where commands and local groups ended.
using System.Collections.Generic;

internal sealed unsafe class EditWindow
{
    private static readonly Dictionary<long, EditWindow> s_Windows = new Dictionary<long, EditWindow>();

    /// <summary>The lines written, in order.</summary>
    internal readonly List<string> Lines = new List<string>();
    /// <summary>For each command ended, the number of lines written by then.</summary>
    internal readonly List<int> CommandEnds = new List<int>();
    /// <summary>For each local group ended, the number of lines written by then.</summary>
    internal readonly List<int> LocalGroupEnds = new List<int>();

    /// <summary>The edit window of the part program; the first call opens it.</summary>
    internal static EditWindow Of(CPCDpart_program* i_pPartProgram)
    {
        lock (s_Windows)
        {
            EditWindow window;
            if (!s_Windows.TryGetValue((long)i_pPartProgram, out window))
            {
                window = new EditWindow();
                s_Windows[(long)i_pPartProgram] = window;
            }
            return window;
        }
    }

    internal static void Remove(CPCDpart_program* i_pPartProgram)
    {
        lock (s_Windows)
        {
            s_Windows.Remove((long)i_pPartProgram);
        }
    }
}
