/*
 * Acts as a contact calibration point that stores nothing. Every setter discards its value, and
 * every getter returns a fixed default such as null, zero, false, an empty string or a new empty
 * list. The dictionary-style members behave as an empty store, Copy throws, and Clone hands back
 * the same instance. Dispose only runs an empty release method and leaves the two native pointer
 * fields as they are.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.Features;

internal unsafe class LegacyIContactPoint : IContactCalibrationPoint, IDisposable
{
    private void ReleaseManagedResources()
    {
    }

    /// <summary>
    /// The setter discards the value, and with no getter nothing written here can be read back; the
    /// same holds for the other setter-only properties below.
    /// </summary>
    public unsafe virtual double AngleA
    {
        set
        {
        }
    }

    public unsafe virtual double AngleB
    {
        set
        {
        }
    }

    public unsafe virtual Point3 AnalogDeviations
    {
        set
        {
        }
    }

    public unsafe virtual double RotaryTableAngle
    {
        set
        {
        }
    }

    public unsafe virtual double ProbeRadius
    {
        set
        {
        }
    }

    public unsafe virtual Point3 TheoBallCenter
    {
        set
        {
        }
    }

    public unsafe virtual Point3 MeasBallCenter
    {
        set
        {
        }
    }

    /// <summary>
    /// Always throws, so a point cannot be copied into this one.
    /// </summary>
    public virtual void Copy(IContactPoint i_Point)
    {
        throw new Exception("LegacyIContactPoint Copy method not implemented");
    }

    public unsafe virtual Point3 TheoCentroid
    {
        set
        {
        }
    }

    public unsafe virtual Point3 MeasCentroid
    {
        set
        {
        }
    }

    public virtual Point3 TheoVector
    {
        set
        {
        }
    }

    public virtual Point3 MeasVector
    {
        set
        {
        }
    }

    /// <summary>
    /// Reads always give 0 and writes are dropped, so a quality set here is lost.
    /// </summary>
    public virtual byte Quality
    {
        get
        {
            return 0;
        }
        set
        {
        }
    }

    public virtual byte Tag
    {
        get
        {
            return 0;
        }
        set
        {
        }
    }

    /// <summary>
    /// Values and Keys return null rather than empty collections, so callers that enumerate them
    /// must check for null first.
    /// </summary>
    public unsafe virtual ICollection<object> Values
    {
        get
        {
            return null;
        }
    }

    public virtual ICommandCreationInfo CreationInfo
    {
        get
        {
            return null;
        }
    }

    public virtual ICollection<string> Keys
    {
        get
        {
            return null;
        }
    }

    /// <summary>
    /// Returns a new empty list on every read, so adding to it changes nothing held by this point.
    /// </summary>
    public virtual ICollection<IToolkitMetaData> ToolkitMetaData
    {
        get
        {
            return new List<IToolkitMetaData>();
        }
    }

    public virtual DataChangeListener Listener
    {
        get
        {
            return null;
        }
    }

    /// <summary>
    /// Returns null for any key, and Set drops its value, so a Set followed by a Get on the same
    /// key still yields null.
    /// </summary>
    public virtual object Get(string i_Key)
    {
        return null;
    }

    public virtual void Set(string i_Key, object i_Object)
    {
    }

    public virtual void Add(object i_Object, IToolkitMetaData i_ToolkitMetaData)
    {
    }

    public virtual void Remove(string i_Key)
    {
    }

    public virtual void SetMetaData(string i_Key, IToolkitMetaData i_ToolkitMetaData)
    {
    }

    public virtual IToolkitMetaData GetMetaData(string i_Key)
    {
        return null;
    }

    public virtual DictionaryAlias GetDictionaryAlias(string i_Key)
    {
        return null;
    }

    public virtual DictionaryAliasDelegate GetDictionaryAliasDelegate(string i_Key)
    {
        return null;
    }

    /// <summary>
    /// False for every key, consistent with Get returning null.
    /// </summary>
    public virtual bool Contains(string i_Key)
    {
        return false;
    }

    /// <summary>
    /// Returns this same instance, so the clone and the original are one object.
    /// </summary>
    public virtual object Clone()
    {
        return this;
    }

    protected CPCDbasic_hit* m_PCDMISBasicHitCmd;

    protected CPCDpart_program* m_pPartProgram;

    /// <summary>
    /// Only the explicit path runs the empty release.
    /// </summary>
    protected virtual void Dispose(bool i_Disposing)
    {
        if (i_Disposing)
        {
            ReleaseManagedResources();
        }
    }

    /// <summary>
    /// Runs the managed release, then suppresses finalization for this object.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// An empty string, not null, unlike IconName and ImageName.
    /// </summary>
    public virtual string Description
    {
        get
        {
            return "";
        }
    }

    public unsafe virtual string IconName
    {
        get
        {
            return null;
        }
    }

    public unsafe virtual string ImageName
    {
        get
        {
            return null;
        }
    }
}
