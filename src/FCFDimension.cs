/*
 * Exposes a native dimension command as a toolkit dimension. Most property getters read a value by
 * key through the inherited Get and cast it, and NominalAngle also writes back through Set.
 * ReplaceExternalCommand resolves a toolkit command to its native pointer through the stored part
 * program and attaches it to a feature slot. DataPoints merges the points of every linked external
 * command that is a feature. ToolkitMetaData lists the keys this dimension exposes, or falls back
 * to a temporary dictionary when there is no native command.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.Dimensions;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;
using PCDLRN;

/// <summary>
/// Unsafe because it holds and passes raw native pointers to the command and part program.
/// </summary>
internal unsafe class FcFDimension : LegacyCommand, IDimension
{
    public virtual double Bonus
    {
        get
        {
            // Each getter does an unboxing cast, so it throws InvalidCastException if the stored
            // value is not a boxed value of exactly that type.
            return (double)Get("Bonus");
        }
    }

    public virtual double Deviation
    {
        get
        {
            return (double)Get("Deviation");
        }
    }

    public virtual double DeviationAngle
    {
        get
        {
            return (double)Get("DeviationAngle");
        }
    }

    public virtual Point3 DeviationPosition
    {
        get
        {
            return (Point3)Get("DeviationPosition");
        }
    }

    public virtual Point3 DeviationVector
    {
        get
        {
            return (Point3)Get("DeviationVector");
        }
    }

    public virtual double Max
    {
        get
        {
            return (double)Get("Max");
        }
    }

    public virtual double Mean
    {
        get
        {
            return (double)Get("Mean");
        }
    }

    public virtual double Measured
    {
        get
        {
            return (double)Get("Measured");
        }
    }

    public virtual double Min
    {
        get
        {
            return (double)Get("Min");
        }
    }

    public virtual double MinusTolerance
    {
        get
        {
            return (double)Get("MinusTolerance");
        }
    }

    public virtual double Nominal
    {
        get
        {
            return (double)Get("Nominal");
        }
    }

    /// <summary>
    /// NominalAngle is the only property here with a setter; it writes through Set under the same
    /// key the getter reads.
    /// </summary>
    public virtual double NominalAngle
    {
        get
        {
            return (double)Get("NominalAngle");
        }
        set
        {
            Set("NominalAngle", value);
        }
    }

    public virtual double OutTolerance
    {
        get
        {
            return (double)Get("OutTolerance");
        }
    }

    public virtual double PlusTolerance
    {
        get
        {
            return (double)Get("PlusTolerance");
        }
    }

    public virtual double StandardDeviation
    {
        get
        {
            return (double)Get("StandardDeviation");
        }
    }

    public static Guid StaticCreationGUID
    {
        get
        {
            Guid result;
            // The same fixed GUID is built on every call, so every instance reports one identity
            // for this type.
            var guid = new Guid("aee8674e-4e51-46f2-8504-0ac4644a35b8");
            result = guid;
            return result;
        }
    }

    /// <summary>
    /// The part program pointer is kept for ReplaceExternalCommand, which needs it to resolve
    /// toolkit commands into native ones.
    /// </summary>
    public FcFDimension(CPCDcommand* i_PCDMISCommand, ICommandManager i_CmdMgr, CPCDpart_program* i_PartProgram)
        : base(i_PCDMISCommand, i_CmdMgr)
    {
        var flag = false;
        // The flag is set only after the body finishes, so if anything throws first, the finally
        // block disposes the base part that is already built.
        try
        {
            m_pPartProgram = i_PartProgram;
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                base.Dispose(true);
            }
        }
    }

    /// <summary>
    /// With this constructor m_pPartProgram is null, and that null is what later reaches
    /// GetCPCDcommand.
    /// </summary>
    public FcFDimension(CPCDcommand* i_PCDMISCommand, ICommandManager i_CmdMgr)
        : base(i_PCDMISCommand, i_CmdMgr)
    {
        var flag = false;
        try
        {
            m_pPartProgram = null;
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                base.Dispose(true);
            }
        }
    }

    private void Cleanup()
    {
    }

    /// <summary>
    /// On .NET Framework this attribute lets the handlers in this method see corrupted-state
    /// exceptions such as access violations from native code.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Base disposal sits in finally, so it still runs if Cleanup throws; the finalizer
            // path skips Cleanup and only releases base resources.
            try
            {
                Cleanup();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }

    /// <summary>
    /// Index 0 sets the nominal feature and 1 to 3 set the measured features. The result is false
    /// only when the command cannot be resolved. Any other index, such as 5, changes nothing but
    /// still returns true.
    /// </summary>
    public virtual bool ReplaceExternalCommand(int i_Index, IToolkitCommand i_Command)
    {
        var pCDcommand = Module1.GetCPCDcommand(m_pPartProgram, i_Command);
        var flag = true;
        if (pCDcommand != null)
        {
            switch (i_Index)
            {
                case 0:
                    Module1.setNominalFeature((CPCDbasic_dimension*)PCDMISCommand, pCDcommand);
                    break;
                case 1:
                    Module1.setFeat1Measured((CPCDbasic_dimension*)PCDMISCommand, pCDcommand);
                    break;
                case 2:
                    Module1.setFeat2Measured((CPCDbasic_dimension*)PCDMISCommand, pCDcommand);
                    break;
                case 3:
                    Module1.setFeat3Measured((CPCDbasic_dimension*)PCDMISCommand, pCDcommand);
                    break;
            }
        }
        else
        {
            flag = false;
        }
        return flag;
    }

    public virtual SerializableList<IPoint> DataPoints
    {
        get
        {
            IToolkitCommand toolkitCommand = null;
            SerializableList<IPoint> result = null;
            result = new SerializableList<IPoint>();
            SerializableList<IPoint> result2;
            // A new list is built on every read, in the order GetExternalCommands yields commands;
            // it stays empty when no linked command is a feature.
            using (var enumerator = DictionaryHelper.GetExternalCommands(this).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    toolkitCommand = enumerator.Current;
                    if (Module1.IsFeature(toolkitCommand))
                    {
                        // The cast goes through object, so a command that passes IsFeature but
                        // does not implement IFeature throws InvalidCastException here.
                        result.AddRange(((IFeature)(object)toolkitCommand).DataPoints);
                    }
                }
                result2 = result;
            }
            return result2;
        }
    }

    public virtual void SetInternalCommand(bool i_Value)
    {
        // This does nothing when no native command can be made.
        if (PCDMISCommand != null)
        {
            Module1.set_HiddenCommand(PCDMISCommand, i_Value);
        }
    }

    public override Guid CreationGUID
    {
        get
        {
            return StaticCreationGUID;
        }
    }

    public override ICollection<IToolkitMetaData> ToolkitMetaData
    {
        get
        {
            List<IToolkitMetaData> list = null;
            IToolkitFactory toolkitFactory = null;
            object obj = null;
            ICollection<IToolkitMetaData> result;
            // Without a native command, the keys come from the temporary dictionary instead of
            // this fixed list.
            if (m_PCDMISCommand != null)
            {
                list = new List<IToolkitMetaData>();
                obj = null;
                toolkitFactory = ToolkitFactory.GetInstance();
                list.Add(toolkitFactory.CreateIMetaData("PCDMISType"));
                list.Add(toolkitFactory.CreateIMetaData("PCDMISUID"));
                list.Add(toolkitFactory.CreateIMetaData("ID"));
                list.Add(toolkitFactory.CreateIMetaData("Angle"));
                list.Add(toolkitFactory.CreateIMetaData("ArrowMultiplier"));
                list.Add(toolkitFactory.CreateIMetaData("Axis"));
                list.Add(toolkitFactory.CreateIMetaData("Feature1"));
                // Feature2 and Feature3 are listed only when Get returns a non-empty string, so a
                // dimension built on one feature reports just Feature1.
                obj = Get("Feature2");
                if (Module1.IsString(obj) && ((string)obj).Length > 0)
                {
                    list.Add(toolkitFactory.CreateIMetaData("Feature2"));
                }
                obj = Get("Feature3");
                if (Module1.IsString(obj) && ((string)obj).Length > 0)
                {
                    list.Add(toolkitFactory.CreateIMetaData("Feature3"));
                }
                // The three command entries are added on every call, whether or not Feature2 or
                // Feature3 was listed above.
                list.Add(toolkitFactory.CreateIMetaData("Feature1Command", false, false, true));
                list.Add(toolkitFactory.CreateIMetaData("Feature2Command", false, false, true));
                list.Add(toolkitFactory.CreateIMetaData("Feature3Command", false, false, true));
                list.Add(toolkitFactory.CreateIMetaData("GraphicalAnalysis"));
                list.Add(toolkitFactory.CreateIMetaData("Length"));
                list.Add(toolkitFactory.CreateIMetaData("MinusTolerance"));
                list.Add(toolkitFactory.CreateIMetaData("Nominal"));
                list.Add(toolkitFactory.CreateIMetaData("NominalAngle"));
                list.Add(toolkitFactory.CreateIMetaData("PlusTolerance"));
                list.Add(toolkitFactory.CreateIMetaData("TextualAnalysis"));
                list.Add(toolkitFactory.CreateIMetaData("Units"));
                result = list;
            }
            else
            {
                result = m_TempDictionary.ToolkitMetaData;
            }
            return result;
        }
    }

    /// <summary>
    /// Both hooks are empty, so serialization and deserialization add no extra steps for this type.
    /// </summary>
    public override void DoBeforeSerialization()
    {
    }

    public override void DoAfterDeserialization()
    {
    }
}
