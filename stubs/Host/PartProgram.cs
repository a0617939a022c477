// Stand-in for the host program's native part program, the host's way of making one and of adding native commands to it.
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>The types of the host's native commands.</summary>
public enum HostCommandType
{
    Command,
    Feature,
    Sphere,
    Plane,
    Cylinder,
    Line,
    HighPoint,
    PointCloud,
    Dimension,
    FcfDimension,
    SetActiveTip,
    LoadProbe,
}

public struct CPCDpart_program
{
    /// <summary>The part program's first record: bStandardUnits is nonzero for inch (standard) units, 0 for millimetre.</summary>
    public struct Record1
    {
        public byte bStandardUnits;
    }

    // Unit setting of the part program (read by LAPI.func_metric and the current settings).
    public Record1 REC_1;
    // The file schema version that the part program was saved with (program_version).
    public int Version;
}

public static unsafe class HostProgram
{
    public static CPCDpart_program* NewPartProgram()
    {
        CPCDpart_program* pPartProgram = (CPCDpart_program*)Marshal.AllocHGlobal(sizeof(CPCDpart_program));
        *pPartProgram = default(CPCDpart_program);
        return pPartProgram;
    }

    /// <summary>The commands of each part program (CPCDcommand*), in the order they were added.</summary>
    internal static readonly Dictionary<long, List<long>> s_Commands = new Dictionary<long, List<long>>();

    /// <summary>
    /// Adds a native command of the given type at the end of the part program. A load-probe command
    /// is a CPCDload_probes, whose command part comes first.
    /// </summary>
    public static CPCDcommand* AddCommand(CPCDpart_program* i_pPartProgram, HostCommandType i_Type)
    {
        int size = i_Type == HostCommandType.LoadProbe ? sizeof(CPCDload_probes) : sizeof(long);
        byte* pCommand = (byte*)Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++)
        {
            pCommand[i] = 0;
        }
        HostCommand command = HostCommand.Of(pCommand);
        command.PartProgram = (long)i_pPartProgram;
        command.Type = i_Type;
        lock (s_Commands)
        {
            List<long> commands;
            if (!s_Commands.TryGetValue((long)i_pPartProgram, out commands))
            {
                s_Commands[(long)i_pPartProgram] = commands = new List<long>();
            }
            commands.Add((long)pCommand);
        }
        return (CPCDcommand*)pCommand;
    }

    public static void DeletePartProgram(CPCDpart_program* i_pPartProgram)
    {
        List<long> commands;
        lock (s_Commands)
        {
            s_Commands.TryGetValue((long)i_pPartProgram, out commands);
            s_Commands.Remove((long)i_pPartProgram);
        }
        if (commands != null)
        {
            foreach (long command in commands)
            {
                HostCommand.Remove((void*)command);
                Marshal.FreeHGlobal((System.IntPtr)command);
            }
        }
        Module1.ClosePartProgramViews(i_pPartProgram);
        Module1.DeleteMachine(i_pPartProgram);
        HostFeature.SetHits(i_pPartProgram);
        Marshal.FreeHGlobal((System.IntPtr)i_pPartProgram);
    }
}
