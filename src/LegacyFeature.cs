/*
 * Wraps a native host command as a toolkit feature. The centroid and vector properties read and
 * write named entries through the inherited Get and Set, so any member that uses the same key sees
 * the same value. DataPoints is rebuilt on each read by walking the native command's hits. The two
 * transform setters only store the objects they are given in private fields. Disposal releases
 * managed resources first and then always runs the base disposal, even if that release throws.
 */
using System.Runtime.ExceptionServices;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;
using PCDLRN;

internal unsafe class LegacyFeature : LegacyCommand, IFeature
{
    private void ReleaseManagedResources()
    {
    }

    /// <summary>
    /// Fixed at false, so the feature never asks for manual control.
    /// </summary>
    public unsafe virtual bool CausesManualControl
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Always false, whatever the native command holds.
    /// </summary>
    public virtual bool MeasurmentFailed
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Stored under the key MeasCenter, not MeasCentroid, so a subclass property using that key
    /// shares this value. The cast throws if the entry is not a Point3, and a null entry comes back
    /// as null.
    /// </summary>
    public virtual Point3 MeasCentroid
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

    public virtual Point3 TheoCentroid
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

    public virtual Point3 TargetCentroid
    {
        get
        {
            return (Point3)Get("TargetCenter");
        }
        set
        {
            Set("TargetCenter", value);
        }
    }

    public virtual Point3 MeasVector
    {
        get
        {
            return (Point3)Get("MeasVector");
        }
        set
        {
            Set("MeasVector", value);
        }
    }

    public virtual Point3 TheoVector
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

    /// <summary>
    /// Read-only: unlike the measured and nominal vectors, nothing here writes the TargetVector
    /// key.
    /// </summary>
    public virtual Point3 TargetVector
    {
        get
        {
            return (Point3)Get("TargetVector");
        }
    }

    public virtual SerializableList<IPoint> DataPoints
    {
        get
        {
            // Each hit of the native command becomes a contact point at its ball center; a feature
            // the toolkit made has none until its native command exists.
            SerializableList<IPoint> points = new SerializableList<IPoint>();
            CPoint3 center;
            // HostHitCenter is called with rising indexes until it returns false. For a command
            // with three hits it succeeds for 0, 1 and 2, fails at 3, and the list holds three
            // points.
            for (int i = 0; Module1.HostHitCenter(m_PCDMISCommand, i, &center); i++)
            {
                // Only MeasBallCenter is set on each new point.
                points.Add(new ContactPoint { MeasBallCenter = Module1.ToPoint3(&center) });
            }
            return points;
        }
    }

    /// <summary>
    /// Returns null for every coordinate system and alignment, so callers must handle a missing
    /// vector.
    /// </summary>
    public unsafe virtual Point3 GetSafeVector(int i_CoordSystem, IAlignment i_Alignment)
    {
        return null;
    }

    /// <summary>
    /// Returns null for any theoretical point function and index.
    /// </summary>
    public unsafe virtual SerializableList<Point3> SpecificData(GetIPoint3 i_pTheoPntFunc, int i_Index)
    {
        return null;
    }

    /// <summary>
    /// Write-only: the transform is kept in a field and there is no getter for it.
    /// </summary>
    public unsafe virtual ITransform MachineToPartTransform
    {
        set
        {
            this._Machine2Part = value;
        }
    }

    public unsafe virtual ITransform CADToPartTransform
    {
        set
        {
            this._Cad2Part = value;
        }
    }

    public unsafe LegacyFeature(CPCDcommand* i_PCDMISCommand, ICommandManager i_CmdMgr) : base(i_PCDMISCommand, i_CmdMgr)
    {
    }

    /// <summary>
    /// The attribute marks this method as able to see corrupted-state exceptions coming from native
    /// code during disposal.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool i_Disposing)
    {
        // Managed cleanup runs only on an explicit dispose; on the other path only the base is
        // told to dispose.
        if (i_Disposing)
        {
            try
            {
                ReleaseManagedResources();
            }
            finally
            {
                // Placed in finally so the base release of the native command still happens if the
                // managed release throws.
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }

    private unsafe ITransform _Machine2Part;

    private unsafe ITransform _Cad2Part;
}
