// Stand-in for the host's measuring machine of a part program.
using CytaVik.Toolkit.PartProgram;

internal unsafe struct CPCDmachine
{
    public CPCDpart_program* m_pPartProgram;
    /// <summary>0 in DCC mode, else manual.</summary>
    public int m_ManualMode;
    /// <summary>Where the probe is (x, y, z) and the rotary table's angle.</summary>
    public fixed double m_Position[3];
    public double m_TableAngle;
    /// <summary>The steps handed to the machine and not run yet, first to last.</summary>
    public DataStore* m_pFirstStep;
    public DataStore* m_pLastStep;
    /// <summary>The step being reported as finished; null between reports.</summary>
    public DataStore* m_pDoneStep;
}

/// <summary>
/// The host's machine loop: the machine runs the steps handed to it, in order, while it is in DCC
/// mode, and reports each finished one to the part program's execution manager.
/// </summary>
public static unsafe class HostMachine
{
    /// <summary>
    /// Runs the pending steps: for each target the machine goes there, turns the table to the
    /// target's angle and touches, a hit at the target with its vector. Returns the steps run.
    /// </summary>
    public static int Run(CPCDpart_program* i_pPartProgram)
    {
        CPCDmachine* machine = Module1.GetMachine(i_pPartProgram);
        int steps = 0;
        while (machine->m_ManualMode == 0 && machine->m_pFirstStep != null)
        {
            DataStore* step = machine->m_pFirstStep;
            machine->m_pFirstStep = step->m_pNext;
            if (machine->m_pFirstStep == null)
            {
                machine->m_pLastStep = null;
            }
            step->m_pHits = (CPoint3*)Module1.@new((ulong)(2 * step->m_nTargets * sizeof(CPoint3)));
            for (int i = 0; i < step->m_nTargets; i++)
            {
                double* target = (double*)&step->m_pTargets[2 * i];
                for (int c = 0; c < 3; c++)
                {
                    machine->m_Position[c] = target[c];
                }
                machine->m_TableAngle = step->m_pTableAngles[i];
                Module1.CopyPoint3(&step->m_pHits[2 * i], &step->m_pTargets[2 * i]);
                Module1.CopyPoint3(&step->m_pHits[2 * i + 1], &step->m_pTargets[2 * i + 1]);
            }
            IPartProgramManager manager = Module1.GetIPartProgramManager(i_pPartProgram);
            machine->m_pDoneStep = step;
            (manager?.ExecutionManager as PCDMISExecutionManager)?.ExecuteDone(step);
            machine->m_pDoneStep = null;
            Module1.FreeMachineStep(step);
            steps++;
        }
        return steps;
    }

    /// <summary>The operator switches the machine between manual and DCC mode.</summary>
    public static void SetManualMode(CPCDpart_program* i_pPartProgram, bool i_bManual)
    {
        Module1.SetManualMode(Module1.GetMachine(i_pPartProgram), i_bManual ? 1 : 0);
    }

    public static bool IsManualMode(CPCDpart_program* i_pPartProgram)
    {
        return Module1.GetMachine(i_pPartProgram)->m_ManualMode != 0;
    }

    public static double TableAngle(CPCDpart_program* i_pPartProgram)
    {
        return Module1.GetMachine(i_pPartProgram)->m_TableAngle;
    }
}
