// Stand-in for what the host program keeps about one native command or feature (any class view of it).
using System;
using System.Collections;
using System.Collections.Generic;
using CytaVik.Toolkit.Command;

/// <summary>
/// The state of one native command, keyed by its address: a CPCDcommand*, a CPCDbasic_feature* or a
/// CPCDAF* contact of the same object all reach the same record.
/// </summary>
internal sealed class HostCommand
{
    private static readonly Dictionary<long, HostCommand> s_Commands = new Dictionary<long, HostCommand>();

    /// <summary>The bits of the host's bit vectors (CBitVector), keyed by the vector's address.</summary>
    internal static readonly Dictionary<long, BitArray> s_BitVectors = new Dictionary<long, BitArray>();

    /// <summary>The record of the command at this address; made on first use.</summary>
    internal static unsafe HostCommand Of(void* i_pCommand)
    {
        HostCommand command;
        lock (s_Commands)
        {
            if (!s_Commands.TryGetValue((long)i_pCommand, out command))
            {
                command = new HostCommand();
                s_Commands[(long)i_pCommand] = command;
            }
        }
        return command;
    }

    /// <summary>The record of the command at this address, or null when the host has none.</summary>
    internal static unsafe HostCommand Find(void* i_pCommand)
    {
        HostCommand command;
        lock (s_Commands)
        {
            s_Commands.TryGetValue((long)i_pCommand, out command);
        }
        return command;
    }

    internal static unsafe void Remove(void* i_pCommand)
    {
        lock (s_Commands)
        {
            s_Commands.Remove((long)i_pCommand);
        }
    }

    /// <summary>Each native command gets its own instance GUID when the host makes it.</summary>
    public Guid InstanceGuid = Guid.NewGuid();
    public int AlignMark;
    /// <summary>A recall alignment's measured mode.</summary>
    public int RecallMode;
    public int Language;
    /// <summary>The command's type flags as the host reports them.</summary>
    public uint Flags;
    /// <summary>The oldest file schema that can hold the command; 0 when every schema can.</summary>
    public int MinSchema;
    public long ObjectList;
    public readonly List<long> Children = new List<long>();
    /// <summary>The hits (x, y, z) of the command.</summary>
    public readonly List<double[]> Hits = new List<double[]>();
    /// <summary>The command's mode for the theoretical and for the measured values.</summary>
    public readonly Dictionary<int, int> TheoMeasModes = new Dictionary<int, int>();
    /// <summary>The steps run so far, each as (step number, mode).</summary>
    public readonly List<int[]> StepsRun = new List<int[]>();
    public int HitGenerationMode;
    public bool HitGenerationExternal;
    public int HitGenerations;
    /// <summary>The data-type records (D_TYPE2*) of the command's fields, by (dtype, typeindex).</summary>
    public readonly Dictionary<long, long> TypeRecords = new Dictionary<long, long>();
    /// <summary>The toggle value of each toggle field, by (dtype, typeindex).</summary>
    public readonly Dictionary<long, int> ToggleValues = new Dictionary<long, int>();
    /// <summary>The CAD values made for the feature, by (CAD, measured or theoretical, alignment, coordinate system).</summary>
    public readonly Dictionary<Tuple<ulong, int, long, int>, ulong> CadValues = new Dictionary<Tuple<ulong, int, long, int>, ulong>();
    /// <summary>A dimension's nominal feature (a CPCDcommand*), 0 when none is linked.</summary>
    public long NominalFeature;
    /// <summary>A dimension's first, second and third measured features (CPCDcommand*), 0 when none is linked.</summary>
    public readonly long[] MeasuredFeatures = new long[3];
    /// <summary>True when the command is hidden (an internal command of another one).</summary>
    public bool Hidden;
    /// <summary>The part program that holds the command (a CPCDpart_program*).</summary>
    public long PartProgram;
    /// <summary>The command's type.</summary>
    public HostCommandType Type;
    /// <summary>The command's data by key (case-insensitive, as the host's field names).</summary>
    public readonly Dictionary<string, object> Data = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

    internal static long FieldKey(int i_DType, int i_TypeIndex)
    {
        return ((long)i_DType << 32) | (uint)i_TypeIndex;
    }
}
