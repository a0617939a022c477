using System;
using System.Collections.Generic;
using CytaVik.LegacyPlugin;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using PCDLRN;

/**
  Manages the toolkit commands of one part program: it makes the
  Legacy* wrapper of each native command.
*/
internal unsafe class PCDMISCommandManager : ICommandManager, IDisposable
{
    /// <summary>
    /// Each native command type with its wrapper class and the toolkit's creation GUID; a GUID
    /// that several rows share selects the first.
    /// </summary>
    private static readonly Tuple<HostCommandType, Type, Guid>[] s_Types =
    {
        Tuple.Create(HostCommandType.Command, typeof(LegacyCommand), LegacyCommand.StaticCreationGUID),
        Tuple.Create(HostCommandType.Feature, typeof(LegacyFeature), LegacyFeature.StaticCreationGUID),
        Tuple.Create(HostCommandType.Sphere, typeof(LegacySphere), LegacySphere.StaticCreationGUID),
        Tuple.Create(HostCommandType.Plane, typeof(LegacyPlane), LegacyPlane.StaticCreationGUID),
        Tuple.Create(HostCommandType.Cylinder, typeof(LegacyCylinder), LegacyCylinder.StaticCreationGUID),
        Tuple.Create(HostCommandType.Line, typeof(LegacyLine), LegacyLine.StaticCreationGUID),
        Tuple.Create(HostCommandType.HighPoint, typeof(LegacyHighPoint), LegacyHighPoint.StaticCreationGUID),
        Tuple.Create(HostCommandType.PointCloud, typeof(LegacyPointCloud), LegacyPointCloud.StaticCreationGUID),
        Tuple.Create(HostCommandType.Dimension, typeof(LegacyDimension), LegacyDimension.StaticCreationGUID),
        Tuple.Create(HostCommandType.FcfDimension, typeof(FcFDimension), FcFDimension.StaticCreationGUID),
        Tuple.Create(HostCommandType.SetActiveTip, typeof(LegacySetActiveTip), LegacySetActiveTip.StaticCreationGUID),
        Tuple.Create(HostCommandType.LoadProbe, typeof(LegacyLoadSensor), LegacyLoadSensor.StaticCreationGUID),
    };

    private readonly CPCDpart_program* m_pPartProgram;

    /// <summary>
    /// The wrapper of each native command (by address), made on first use.
    /// </summary>
    private readonly Dictionary<long, LegacyCommand> m_Commands = new Dictionary<long, LegacyCommand>();

    public PCDMISCommandManager(CPCDpart_program* i_pPartProgram)
    {
        m_pPartProgram = i_pPartProgram;
    }

    /// <summary>
    /// The wrapper of a native command of this part program, the same object each time; null for
    /// a null pointer or a command the part program does not hold.
    /// </summary>
    public IToolkitCommand GetCommand(CPCDcommand* i_pCommand)
    {
        HostCommand hostCommand = HostCommand.Find(i_pCommand);
        if (i_pCommand == null || hostCommand == null || hostCommand.PartProgram != (long)m_pPartProgram)
        {
            return null;
        }
        lock (m_Commands)
        {
            LegacyCommand command;
            if (!m_Commands.TryGetValue((long)i_pCommand, out command))
            {
                command = Create(hostCommand.Type, i_pCommand);
                m_Commands[(long)i_pCommand] = command;
            }
            return command;
        }
    }

    /// <summary>
    /// A command of the toolkit for a creation GUID, with no native command until it needs one;
    /// null for a GUID of no wrapper class.
    /// </summary>
    public IToolkitCommand CreateCommand(Guid i_CreationGUID)
    {
        Tuple<HostCommandType, Type, Guid> row = Array.Find(s_Types, t => t.Item3 == i_CreationGUID);
        return row == null ? null : Create(row.Item1, null);
    }

    /// <summary>
    /// The native command behind a toolkit command; null when it has none (yet).
    /// </summary>
    public CPCDcommand* GetPCDMISCommand(IToolkitCommand i_Command)
    {
        lock (m_Commands)
        {
            foreach (KeyValuePair<long, LegacyCommand> entry in m_Commands)
            {
                if (entry.Value == i_Command)
                {
                    return (CPCDcommand*)entry.Key;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Adds the native command of a toolkit-made command to the part program, of the type of the
    /// command's wrapper class, and keeps the command as its wrapper.
    /// </summary>
    public CPCDcommand* CreatePCDMISCommand(LegacyCommand i_Command)
    {
        Tuple<HostCommandType, Type, Guid> row = Array.Find(s_Types, t => t.Item2 == i_Command.GetType());
        CPCDcommand* pCommand = HostProgram.AddCommand(m_pPartProgram, row == null ? HostCommandType.Command : row.Item1);
        lock (m_Commands)
        {
            m_Commands[(long)pCommand] = i_Command;
        }
        return pCommand;
    }

    /// <summary>
    /// The command that the given command is based on: the first command with a native command,
    /// going up from the command through its parents; null for none.
    /// </summary>
    public IToolkitCommand GetBaseCommand(IToolkitCommand i_Cmd)
    {
        for (IToolkitCommand cmd = i_Cmd; cmd != null; cmd = (cmd as LegacyCommand)?.ParentCommand)
        {
            if (GetPCDMISCommand(cmd) != null)
            {
                return cmd;
            }
        }
        return null;
    }

    private LegacyCommand Create(HostCommandType i_Type, CPCDcommand* i_pCommand)
    {
        switch (i_Type)
        {
            case HostCommandType.Feature: return new LegacyFeature(i_pCommand, this);
            case HostCommandType.Sphere: return new LegacySphere(i_pCommand, this);
            case HostCommandType.Plane: return new LegacyPlane(i_pCommand, this);
            case HostCommandType.Cylinder: return new LegacyCylinder(i_pCommand, this);
            case HostCommandType.Line: return new LegacyLine(i_pCommand, this);
            case HostCommandType.HighPoint: return new LegacyHighPoint(i_pCommand, this);
            case HostCommandType.PointCloud: return new LegacyPointCloud(i_pCommand, this);
            case HostCommandType.Dimension: return new LegacyDimension(i_pCommand, this, m_pPartProgram);
            case HostCommandType.FcfDimension: return new FcFDimension(i_pCommand, this, m_pPartProgram);
            case HostCommandType.SetActiveTip: return new LegacySetActiveTip(i_pCommand, this);
            case HostCommandType.LoadProbe: return new LegacyLoadSensor(i_pCommand, this);
            default: return new LegacyCommand(i_pCommand, this);
        }
    }

    public void Dispose()
    {
        lock (m_Commands)
        {
            foreach (LegacyCommand command in m_Commands.Values)
            {
                command.Dispose();
            }
            m_Commands.Clear();
        }
    }
}
