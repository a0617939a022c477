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
    internal static CPCDmachine* GetMachine(CPCDpart_program* i_pPartProgram)
    {
        IntPtr machine;
        lock (s_Machines)
        {
            if (!s_Machines.TryGetValue((long)i_pPartProgram, out machine))
            {
                machine = Marshal.AllocHGlobal(sizeof(CPCDmachine));
                *(CPCDmachine*)machine = new CPCDmachine();
                ((CPCDmachine*)machine)->m_pPartProgram = i_pPartProgram;
                s_Machines[(long)i_pPartProgram] = machine;
            }
        }
        return (CPCDmachine*)machine;
    }

    /// <summary>The machine goes with its part program, and the steps it has not run with it.</summary>
    internal static void DeleteMachine(CPCDpart_program* i_pPartProgram)
    {
        IntPtr machine;
        lock (s_Machines)
        {
            if (!s_Machines.TryGetValue((long)i_pPartProgram, out machine))
            {
                return;
            }
            s_Machines.Remove((long)i_pPartProgram);
        }
        for (DataStore* step = ((CPCDmachine*)machine)->m_pFirstStep, next; step != null; step = next)
        {
            next = step->m_pNext;
            FreeMachineStep(step);
        }
        Marshal.FreeHGlobal(machine);
    }

    /// <summary>
    /// Hands a step to the machine: a data store with the step's execution count, queued behind the
    /// machine's other steps. The caller adds the step's targets before the machine runs it.
    /// </summary>
    internal static DataStore* QueueMachineStep(CPCDmachine* i_pMachine, int i_ExecutionCount)
    {
        DataStore* step = (DataStore*)@new((ulong)sizeof(DataStore));
        step->m_ExecutionCount = i_ExecutionCount;
        if (i_pMachine->m_pLastStep != null)
        {
            i_pMachine->m_pLastStep->m_pNext = step;
        }
        else
        {
            i_pMachine->m_pFirstStep = step;
        }
        i_pMachine->m_pLastStep = step;
        return step;
    }

    /// <summary>Adds a target to the step: where the machine goes, its vector and the table angle.</summary>
    internal static void AddMachineTarget(DataStore* i_pStep, CPoint3* i_pPoint, CPoint3* i_pVector, double i_TableAngle)
    {
        int n = i_pStep->m_nTargets + 1;
        CPoint3* targets = (CPoint3*)@new((ulong)(2 * n * sizeof(CPoint3)));
        double* angles = (double*)@new((ulong)(n * sizeof(double)));
        memcpy(targets, i_pStep->m_pTargets, (ulong)((2 * n - 2) * sizeof(CPoint3)));
        memcpy(angles, i_pStep->m_pTableAngles, (ulong)((n - 1) * sizeof(double)));
        free(i_pStep->m_pTargets);
        free(i_pStep->m_pTableAngles);
        i_pStep->m_pTargets = targets;
        i_pStep->m_pTableAngles = angles;
        CopyPoint3(&i_pStep->m_pTargets[2 * n - 2], i_pPoint);
        CopyPoint3(&i_pStep->m_pTargets[2 * n - 1], i_pVector);
        i_pStep->m_pTableAngles[n - 1] = i_TableAngle;
        i_pStep->m_nTargets = n;
    }

    /// <summary>
    /// The hits of the step the machine is reporting as finished: a point and a vector per hit,
    /// owned by the host; null and 0 when it reports none.
    /// </summary>
    internal static CPoint3* GetStepHits(CPCDmachine* i_pMachine, int* o_nHits)
    {
        DataStore* step = i_pMachine->m_pDoneStep;
        *o_nHits = step == null ? 0 : step->m_nTargets;
        return step == null ? null : step->m_pHits;
    }

    internal static void FreeMachineStep(DataStore* i_pStep)
    {
        free(i_pStep->m_pTargets);
        free(i_pStep->m_pTableAngles);
        free(i_pStep->m_pHits);
        free(i_pStep);
    }

    /// <summary>The part program's active file, 1-based; a part program opens as file 1.</summary>
    internal static int GetActiveFileIndex(CPCDpart_program* i_pPartProgram)
    {
        int index;
        if (!s_ActiveFileIndices.TryGetValue((long)i_pPartProgram, out index))
        {
            index = 1;
        }
        return index;
    }

    /// <summary>The active file of the machine's part program.</summary>
    internal static int GetActiveFileIndex(CPCDmachine* i_pMachine)
    {
        return GetActiveFileIndex(i_pMachine->m_pPartProgram);
    }

    /// <summary>Sets the machine's mode: 0 DCC, else manual.</summary>
    internal static void SetManualMode(CPCDmachine* i_pMachine, int i_ManualMode)
    {
        i_pMachine->m_ManualMode = i_ManualMode;
    }

    /// <summary>The execution count of the step that the data store finished.</summary>
    internal static int GetExecutionCount(DataStore* i_pDataStore)
    {
        return i_pDataStore->m_ExecutionCount;
    }
}
