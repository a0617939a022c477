using System;
using System.Runtime.ExceptionServices;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.Features;

/// <summary>
/// Sphere feature whose values are read and written by key through the command, with a fixed
/// creation identity.
/// </summary>
internal unsafe class LegacySphere : LegacyFeature, ISphere
{
    private void ReleaseManagedResources()
    {
    }

    public unsafe virtual Point3 MeasCenter
    {
        get
        {
            Point3 result = (Point3)Get("MeasCenter");
            return result;
        }
        set
        {
            Set("MeasCenter", value);
        }
    }

    public unsafe virtual Point3 TheoCenter
    {
        get
        {
            Point3 result = (Point3)Get("TheoCenter");
            return result;
        }
        set
        {
            Set("TheoCenter", value);
        }
    }

    public unsafe virtual double MeasDiameter
    {
        get
        {
            // Unboxing to double throws if the stored value is null or another boxed type. For
            // example, 5 stored as a boxed int fails here, so it must be stored as a boxed double.
            double result = (double)Get("MeasDiameter");
            return result;
        }
        set
        {
            Set("MeasDiameter", value);
        }
    }

    public unsafe virtual double TheoDiameter
    {
        get
        {
            double result = (double)Get("TheoDiameter");
            return result;
        }
        set
        {
            Set("TheoDiameter", value);
        }
    }

    public virtual bool Inner
    {
        get
        {
            // The same holds for bool: a null or non-bool stored value throws on this cast.
            bool result = (bool)Get("Inner");
            return result;
        }
        set
        {
            Set("Inner", value);
        }
    }

    public unsafe virtual bool Clockwise
    {
        get
        {
            bool result = false;
            return result;
        }
        set
        {
        }
    }

    public virtual double StartAngle2
    {
        get
        {
            double result = (double)Get("StartAngle2");
            return result;
        }
        set
        {
            Set("StartAngle2", value);
        }
    }

    public virtual double EndAngle2
    {
        get
        {
            double result = (double)Get("EndAngle2");
            return result;
        }
        set
        {
            Set("EndAngle2", value);
        }
    }

    public virtual Point3 PoleVector
    {
        get
        {
            // The pole vector has no key of its own. It reads and writes "TheoVector", so setting
            // it also changes the feature's TheoVector.
            Point3 result = (Point3)Get("TheoVector");
            return result;
        }
        set
        {
            Set("TheoVector", value);
        }
    }

    public virtual double StartAngle
    {
        get
        {
            double result = (double)Get("StartAngle");
            return result;
        }
        set
        {
            Set("StartAngle", value);
        }
    }

    public virtual double EndAngle
    {
        get
        {
            double result = (double)Get("EndAngle");
            return result;
        }
        set
        {
            Set("EndAngle", value);
        }
    }

    public virtual Point3 ZeroAngleVector
    {
        get
        {
            Point3 result = (Point3)Get("ZeroAngleVector");
            return result;
        }
        set
        {
            Set("ZeroAngleVector", value);
        }
    }

    /// <summary>
    /// Hides the base static with new. Instances report this value through CreationGUID, so
    /// type-level and instance lookups give the same identity.
    /// </summary>
    public new static Guid StaticCreationGUID
    {
        get
        {
            Guid result;
            Guid guid = new Guid("7FAEBE0A-DBEB-4142-A3DE-7764BA116BE1");
            result = guid;
            return result;
        }
    }

    public override Guid CreationGUID
    {
        get
        {
            Guid result = StaticCreationGUID;
            return result;
        }
    }

    public unsafe LegacySphere(CPCDcommand* i_PCDMISCommand, ICommandManager i_CmdMgr) : base(i_PCDMISCommand, i_CmdMgr)
    {
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool i_Disposing)
    {
        if (i_Disposing)
        {
            try
            {
                ReleaseManagedResources();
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
}
