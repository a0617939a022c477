/*
 * Presents a native sphere command as a toolkit sphere, built on LegacyFeature. Each geometry
 * property reads or writes a named entry through the inherited Get and Set and casts the stored
 * object back to Point3, double or bool. Some keys are shared with the base class, so a write
 * through one name shows up through the other. The creation identity is a fixed GUID, exposed both
 * statically and through the instance override. Disposal chains to LegacyFeature in the same
 * release-then-base order.
 */
using System;
using System.Runtime.ExceptionServices;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.Features;

internal unsafe class LegacySphere : LegacyFeature, ISphere
{
    private void ReleaseManagedResources()
    {
    }

    /// <summary>
    /// Uses the same MeasCenter key as the inherited MeasCentroid, so setting either one changes
    /// both.
    /// </summary>
    public unsafe virtual Point3 MeasCenter
    {
        get
        {
            return (Point3)Get("MeasCenter");
        }
        set
        {
            Set("MeasCenter", value);
        }
    }

    /// <summary>
    /// Shares the TheoCenter key with the inherited TheoCentroid.
    /// </summary>
    public unsafe virtual Point3 TheoCenter
    {
        get
        {
            return (Point3)Get("TheoCenter");
        }
        set
        {
            Set("TheoCenter", value);
        }
    }

    /// <summary>
    /// Unboxing with (double) throws if the entry is null or was stored as another numeric type,
    /// such as an int or a float.
    /// </summary>
    public unsafe virtual double MeasDiameter
    {
        get
        {
            return (double)Get("MeasDiameter");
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
            return (double)Get("TheoDiameter");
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
            // Unboxing to bool throws on a missing entry instead of defaulting to false.
            return (bool)Get("Inner");
        }
        set
        {
            Set("Inner", value);
        }
    }

    /// <summary>
    /// Fixed at false, and the setter is ignored, so no direction is kept for this sphere.
    /// </summary>
    public unsafe virtual bool Clockwise
    {
        get
        {
            return false;
        }
        set
        {
        }
    }

    public virtual double StartAngle2
    {
        get
        {
            return (double)Get("StartAngle2");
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
            return (double)Get("EndAngle2");
        }
        set
        {
            Set("EndAngle2", value);
        }
    }

    /// <summary>
    /// Mapped to the TheoVector key, so this is the same value as the inherited TheoVector, and
    /// writing a pole vector also changes the nominal vector.
    /// </summary>
    public virtual Point3 PoleVector
    {
        get
        {
            return (Point3)Get("TheoVector");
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
            return (double)Get("StartAngle");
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
            return (double)Get("EndAngle");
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
            return (Point3)Get("ZeroAngleVector");
        }
        set
        {
            Set("ZeroAngleVector", value);
        }
    }

    public new static Guid StaticCreationGUID
    {
        get
        {
            Guid result;
            // Parsed from the same fixed string on each read, so every call returns an equal Guid.
            Guid guid = new Guid("7FAEBE0A-DBEB-4142-A3DE-7764BA116BE1");
            result = guid;
            return result;
        }
    }

    public override Guid CreationGUID
    {
        get
        {
            // The instance override returns the static value, so a sphere reports one identity
            // whether it is asked through the type or through an object.
            return StaticCreationGUID;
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
                // In finally so the LegacyFeature disposal still runs if the managed release
                // throws.
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
}
