// Stand-in for the host's graphics window of a part program: the graphic elements on show (by handle, and whether drawn for the back end's code) and the handles deleted.
using System;
using System.Collections.Generic;

internal sealed unsafe class GraphicsWindow
{
    private static readonly Dictionary<long, GraphicsWindow> s_Windows = new Dictionary<long, GraphicsWindow>();
    private static long s_LastHandle;

    /// <summary>The elements on show: handle -> true when drawn for the back end's code.</summary>
    internal readonly Dictionary<IntPtr, bool> Elements = new Dictionary<IntPtr, bool>();
    /// <summary>The handles deleted, in order.</summary>
    internal readonly List<IntPtr> Deleted = new List<IntPtr>();

    /// <summary>The graphics window of the part program; the first call opens it.</summary>
    internal static GraphicsWindow Of(CPCDpart_program* i_pPartProgram)
    {
        lock (s_Windows)
        {
            GraphicsWindow window;
            if (!s_Windows.TryGetValue((long)i_pPartProgram, out window))
            {
                window = new GraphicsWindow();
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

    internal IntPtr Draw(bool i_bForBackEnd)
    {
        IntPtr handle = (IntPtr)System.Threading.Interlocked.Increment(ref s_LastHandle);
        Elements[handle] = i_bForBackEnd;
        return handle;
    }
}
