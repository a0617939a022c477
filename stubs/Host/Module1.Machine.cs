// Stand-in for the host's machine functions: the machine of a part program, its mode, the active file, execution data.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

static internal unsafe partial class Module1
{
    /// <summary>The machine of each part program, keyed by the part program's address.</summary>
    private static readonly Dictionary<long, IntPtr> s_Machines = new Dictionary<long, IntPtr>();
    /// <summary>The active file (1-based) of each part program that switched files.</summary>
    internal static readonly Dictionary<long, int> s_ActiveFileIndices = new Dictionary<long, int>();

    /// <summary>The machine of the part program; the host makes it with the part program.</summary>
    internal static CPCDmachine* ols(CPCDpart_program* i_pPartProgram)
    {
        IntPtr machine;
        if (!s_Machines.TryGetValue((long)i_pPartProgram, out machine))
        {
            machine = Marshal.AllocHGlobal(sizeof(CPCDmachine));
            *(CPCDmachine*)machine = new CPCDmachine();
            ((CPCDmachine*)machine)->m_pPartProgram = i_pPartProgram;
            s_Machines[(long)i_pPartProgram] = machine;
        }
        return (CPCDmachine*)machine;
    }

    /// <summary>The part program's active file, 1-based; a part program opens as file 1.</summary>
    internal static int paz(CPCDpart_program* i_pPartProgram)
    {
        int index;
        if (!s_ActiveFileIndices.TryGetValue((long)i_pPartProgram, out index))
        {
            index = 1;
        }
        return index;
    }

    /// <summary>The active file of the machine's part program.</summary>
    internal static int pbd(CPCDmachine* i_pMachine)
    {
        return paz(i_pMachine->m_pPartProgram);
    }

    /// <summary>Sets the machine's mode: 0 DCC, else manual.</summary>
    internal static void pir(CPCDmachine* i_pMachine, int i_ManualMode)
    {
        i_pMachine->m_ManualMode = i_ManualMode;
    }

    /// <summary>The execution count of the step that the data store finished.</summary>
    internal static int nfo(DataStore* i_pDataStore)
    {
        return i_pDataStore->m_ExecutionCount;
    }
}
