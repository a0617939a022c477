/*
 * Presents a native qualification tool as a toolkit sphere. Center, diameter and pole vector are
 * read from the native tool data on every access, and the measured values simply return the
 * nominal ones. The angles are fixed to sweeps of 0 to 360 and 0 to 90. The only write that
 * reaches native data is the nominal diameter; the other setters discard their value.
 */
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Sensors;

internal unsafe class QualToolWrapper : ISphere
{
    public unsafe virtual Point3 MeasCenter
    {
        get
        {
            // Mirrors TheoCenter, so the measured and nominal centers of a tool are always equal.
            return TheoCenter;
        }
    }

    public virtual Point3 TheoCenter
    {
        get
        {
            // Queried from the native tool data each time, so a change to the tool shows on the
            // next read.
            return Module1.ToPoint3(Module1.GetCenter(m_pToolData, m_pPartProgram));
        }
    }

    public unsafe virtual double MeasDiameter
    {
        get
        {
            return TheoDiameter;
        }
    }

    public virtual double TheoDiameter
    {
        get
        {
            return Module1.GetDiameter(m_pToolData, m_pPartProgram);
        }
        set
        {
            // The only setter that writes through; MeasDiameter follows it because it returns
            // TheoDiameter.
            Module1.SetDiameter(m_pToolData, m_pPartProgram, value);
        }
    }

    public unsafe virtual bool Inner
    {
        get
        {
            return false;
        }
        set
        {
        }
    }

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

    public unsafe virtual double StartAngle2
    {
        get
        {
            return 0.0;
        }
        set
        {
        }
    }

    public unsafe virtual double EndAngle2
    {
        get
        {
            // Fixed at 90, with the setter ignored; StartAngle2 is likewise pinned at 0.
            return 90.0;
        }
        set
        {
        }
    }

    public unsafe virtual Point3 PoleVector
    {
        get
        {
            return Module1.ToPoint3(Module1.GetShankVector(m_pToolData, m_pPartProgram));
        }
    }

    public unsafe virtual double StartAngle
    {
        get
        {
            return 0.0;
        }
        set
        {
        }
    }

    public unsafe virtual double EndAngle
    {
        get
        {
            return 360.0;
        }
        set
        {
        }
    }

    public unsafe virtual Point3 ZeroAngleVector
    {
        get
        {
            // Null, so callers must not assume that a reference direction exists.
            return null;
        }
        set
        {
        }
    }

    /// <summary>
    /// Keeps the raw pointers only, so the native tool data and part program must stay valid for as
    /// long as this wrapper is used.
    /// </summary>
    public unsafe QualToolWrapper(CPCDtool_data* i_pToolData, CPCDpart_program* i_pPartProgram)
    {
        this.m_pToolData = i_pToolData;
        this.m_pPartProgram = i_pPartProgram;
    }

    private CPCDtool_data* m_pToolData;

    private CPCDpart_program* m_pPartProgram;
}
