/*
 * Exposes a native touch-trigger load probe as a toolkit sensor whose calibration parameters live
 * in numbered native slots. A parameter getter first requires the probe to be calibrated, and a
 * setter first refuses on a read-only wrapper; both then require IsValid before the native get or
 * set call on the slot taken from Index. Calibration state is a double in its own slot, where 0
 * means calibrated. The nominal multi-axis values are returned from fields after
 * ComputeMultiAxisScanningSensorInformation is called. The tip list and alignment are held exactly
 * as they were passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.ExceptionHandling;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Sensors;

internal partial class ToolkitTTPProbeWrapper : ITTPSensor, ICalibratableParameterizedSensor, IMultiAxisScanningSensor, IDisposable
{
    private void ReleaseManagedResources()
    {
    }

    public unsafe virtual bool Readonly
    {
        get
        {
            // Fixed at construction; when it is true, every parameter setter throws before
            // touching native data.
            return this.m_bReadOnly;
        }
    }

    public virtual IList<ISensorTip> Tips
    {
        get
        {
            // Returns the list that was passed in, not a copy, or null when the constructor
            // without a tip list was used.
            return this.m_TipList;
        }
    }

    public unsafe virtual ISensorComponent Component
    {
        get
        {
            // Always null, so this wrapper reports no sensor component.
            return null;
        }
    }

    public unsafe bool IsCalibrated()
    {
        // Delegates to CalibratedState, so it also throws on an invalid probe, before any
        // calibration message can be raised.
        return CalibratedState;
    }

    /// <summary>
    /// Slot numbers passed to the native get/set calls, running from Alpha at 0 to CalibratedState
    /// at 5.
    /// </summary>
    private enum Index
    {
        ALPHA_INDEX,
        ETA_T_INDEX,
        DELTAL_T_INDEX,
        L_T_INDEX,
        MEASPROBERADIUS_INDEX,
        CALIBRATED_INDEX
    }

    /// <summary>
    /// Reading needs calibration but writing does not, so a parameter can be set on an uncalibrated
    /// probe. Because IsCalibrated reads CalibratedState, which checks IsValid itself, an invalid
    /// probe throws from that inner check first.
    /// </summary>
    public unsafe virtual double Alpha
    {
        get
        {
            if (!IsCalibrated())
            {
                throw new Exception("Cannot read values that have not been calibrated yet.");
            }
            if (!IsValid())
            {
                throw new Exception("Programmer error, Alex Morgan's fault: ToolkitTTPProbeWrapper wrapping a non-touch-trigger probe");
            }
            return Module1.GetParameter(m_pLoadProbe, (int)Index.ALPHA_INDEX);
        }
        set
        {
            // The read-only check comes before the validity check, so a read-only wrapper reports
            // read-only even when the probe is invalid.
            if (m_bReadOnly)
            {
                throw new Exception("Error: cannot set a parameter with a read-only IParameterizedSensor");
            }
            if (!IsValid())
            {
                throw new Exception("Programmer error, Alex Morgan's fault: ToolkitTTPProbeWrapper wrapping a non-touch-trigger probe");
            }
            Module1.SetParameter(m_pLoadProbe, (int)Index.ALPHA_INDEX, value);
        }
    }

    /// <summary>
    /// Same guard order as Alpha, applied to slot 1.
    /// </summary>
    public unsafe virtual double Eta_T
    {
        get
        {
            if (!IsCalibrated())
            {
                throw new Exception("Cannot read values that have not been calibrated yet.");
            }
            if (!IsValid())
            {
                throw new Exception("Programmer error, Alex Morgan's fault: ToolkitTTPProbeWrapper wrapping a non-touch-trigger probe");
            }
            return Module1.GetParameter(m_pLoadProbe, (int)Index.ETA_T_INDEX);
        }
        set
        {
            if (m_bReadOnly)
            {
                throw new Exception("Error: cannot set a parameter with a read-only IParameterizedSensor");
            }
            if (!IsValid())
            {
                throw new Exception("Programmer error, Alex Morgan's fault: ToolkitTTPProbeWrapper wrapping a non-touch-trigger probe");
            }
            Module1.SetParameter(m_pLoadProbe, (int)Index.ETA_T_INDEX, value);
        }
    }

    /// <summary>
    /// Same guards as Alpha, applied to slot 2.
    /// </summary>
    public unsafe virtual double DeltaL_T
    {
        get
        {
            if (!IsCalibrated())
            {
                throw new Exception("Cannot read values that have not been calibrated yet.");
            }
            if (!IsValid())
            {
                throw new Exception("Programmer error, Alex Morgan's fault: ToolkitTTPProbeWrapper wrapping a non-touch-trigger probe");
            }
            return Module1.GetParameter(m_pLoadProbe, (int)Index.DELTAL_T_INDEX);
        }
        set
        {
            if (m_bReadOnly)
            {
                throw new Exception("Error: cannot set a parameter with a read-only IParameterizedSensor");
            }
            if (!IsValid())
            {
                throw new Exception("Programmer error, Alex Morgan's fault: ToolkitTTPProbeWrapper wrapping a non-touch-trigger probe");
            }
            Module1.SetParameter(m_pLoadProbe, (int)Index.DELTAL_T_INDEX, value);
        }
    }

    /// <summary>
    /// Same guards as Alpha, applied to slot 3.
    /// </summary>
    public unsafe virtual double L_T
    {
        get
        {
            if (!IsCalibrated())
            {
                throw new Exception("Cannot read values that have not been calibrated yet.");
            }
            if (!IsValid())
            {
                throw new Exception("Programmer error, Alex Morgan's fault: ToolkitTTPProbeWrapper wrapping a non-touch-trigger probe");
            }
            return Module1.GetParameter(m_pLoadProbe, (int)Index.L_T_INDEX);
        }
        set
        {
            if (m_bReadOnly)
            {
                throw new Exception("Error: cannot set a parameter with a read-only IParameterizedSensor");
            }
            if (!IsValid())
            {
                throw new Exception("Programmer error, Alex Morgan's fault: ToolkitTTPProbeWrapper wrapping a non-touch-trigger probe");
            }
            Module1.SetParameter(m_pLoadProbe, (int)Index.L_T_INDEX, value);
        }
    }

    /// <summary>
    /// Same guards as Alpha, applied to slot 4.
    /// </summary>
    public unsafe virtual double MeasProbeRadius
    {
        get
        {
            if (!IsCalibrated())
            {
                throw new Exception("Cannot read values that have not been calibrated yet.");
            }
            if (!IsValid())
            {
                throw new Exception("Programmer error, Alex Morgan's fault: ToolkitTTPProbeWrapper wrapping a non-touch-trigger probe");
            }
            return Module1.GetParameter(m_pLoadProbe, (int)Index.MEASPROBERADIUS_INDEX);
        }
        set
        {
            if (m_bReadOnly)
            {
                throw new Exception("Error: cannot set a parameter with a read-only IParameterizedSensor");
            }
            if (!IsValid())
            {
                throw new Exception("Programmer error, Alex Morgan's fault: ToolkitTTPProbeWrapper wrapping a non-touch-trigger probe");
            }
            Module1.SetParameter(m_pLoadProbe, (int)Index.MEASPROBERADIUS_INDEX, value);
        }
    }

    /// <summary>
    /// Unlike the parameter getters, reading this does not require calibration, since IsCalibrated
    /// itself relies on it.
    /// </summary>
    public unsafe virtual bool CalibratedState
    {
        get
        {
            if (!IsValid())
            {
                throw new Exception("Programmer error, Alex Morgan's fault: ToolkitTTPProbeWrapper wrapping a non-touch-trigger probe");
            }
            bool result;
            int num;
            // Only an exact 0.0 maps to true, and any other stored value maps to false. A stored
            // -1.0 gives num 0 and so false, and so would 0.5.
            if (Module1.GetParameter(m_pLoadProbe, (int)Index.CALIBRATED_INDEX) == 0.0)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            result = (num != 0);
            return result;
        }
        set
        {
            if (m_bReadOnly)
            {
                throw new Exception("Error: cannot set a parameter with a read-only IParameterizedSensor");
            }
            if (!IsValid())
            {
                throw new Exception("Programmer error, Alex Morgan's fault: ToolkitTTPProbeWrapper wrapping a non-touch-trigger probe");
            }
            // True writes 0.0 and false writes -1.0, matching the reader, so a value written and
            // then read back comes out the same.
            if (value)
            {
                Module1.SetParameter(m_pLoadProbe, (int)Index.CALIBRATED_INDEX, 0.0);
            }
            else
            {
                Module1.SetParameter(m_pLoadProbe, (int)Index.CALIBRATED_INDEX, -1.0);
            }
        }
    }

    public unsafe virtual Point3 NominalPrimarySensorDirection
    {
        get
        {
            // Each nominal getter calls ComputeMultiAxisScanningSensorInformation before returning
            // its field, so the field is read only after that call.
            ComputeMultiAxisScanningSensorInformation();
            return m_NominalPrimarySensorDirection;
        }
    }

    public virtual double NominalProbeRadius
    {
        get
        {
            ComputeMultiAxisScanningSensorInformation();
            return m_NominalProbeRadius;
        }
    }

    public unsafe virtual Point3 NominalSecondarySensorDirection
    {
        get
        {
            ComputeMultiAxisScanningSensorInformation();
            return m_NominalSecondarySensorDirection;
        }
    }

    public unsafe virtual Point3 NominalPrimaryOffset
    {
        get
        {
            ComputeMultiAxisScanningSensorInformation();
            return m_NominalPrimaryOffset;
        }
    }

    public unsafe virtual Point3 NominalWristOffset
    {
        get
        {
            ComputeMultiAxisScanningSensorInformation();
            return m_NominalWristOffset;
        }
    }

    public unsafe virtual Point3 NominalPreWristOffset
    {
        get
        {
            ComputeMultiAxisScanningSensorInformation();
            return m_NominalPreWristOffset;
        }
    }

    public unsafe ToolkitTTPProbeWrapper(CPCDload_probes* i_pLoadProbe, [MarshalAs(UnmanagedType.U1)] bool i_bReadOnly, List<ISensorTip> i_TipList, IAlignment i_Alignment)
    {
        this.m_pLoadProbe = i_pLoadProbe;
        this.m_bReadOnly = i_bReadOnly;
        this.m_TipList = i_TipList;
        // Both constructors start with the multi-axis flag false and store the pointer, tip list
        // and alignment as references, without copying them.
        this.m_bMultiAxisStuffComputed = false;
        this.m_Alignment = i_Alignment;
    }

    public unsafe ToolkitTTPProbeWrapper(CPCDload_probes* i_pLoadProbe, [MarshalAs(UnmanagedType.U1)] bool i_bReadOnly, IAlignment i_Alignment)
    {
        this.m_pLoadProbe = i_pLoadProbe;
        this.m_bReadOnly = i_bReadOnly;
        // No tip list is given here, so Tips returns null for a wrapper made this way.
        this.m_TipList = null;
        this.m_bMultiAxisStuffComputed = false;
        this.m_Alignment = i_Alignment;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool i_Disposing)
    {
        // Only the explicit path runs the release; the native load-probe pointer is not freed
        // here.
        if (i_Disposing)
        {
            ReleaseManagedResources();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Used by every parameter get and set, so the native record must outlive this wrapper.
    /// </summary>
    unsafe CPCDload_probes* m_pLoadProbe;

    bool m_bReadOnly;

    static ValueType m_TTPProbeGUID;

    static int m_NumDoubleValues;

    List<ISensorTip> m_TipList;

    IAlignment m_Alignment;

    Point3 m_NominalPrimarySensorDirection;

    double m_NominalProbeRadius;

    Point3 m_NominalSecondarySensorDirection;

    Point3 m_NominalPrimaryOffset;

    Point3 m_NominalWristOffset;

    Point3 m_NominalPreWristOffset;

    bool m_bMultiAxisStuffComputed;
}
