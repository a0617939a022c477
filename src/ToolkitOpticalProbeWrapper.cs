/*
 * Wraps a native load-probe pointer as an optical, calibratable, multi-axis scanning sensor,
 * forwarding parameter reads and writes to Module1 by slot index. Each calibration parameter
 * getter first checks that the probe is valid and calibrated, and each setter checks that the
 * wrapper is writable and valid, so a call in the wrong state throws before it reaches the native
 * side. The range getters derive their limits from the probe's subtype and property bits instead
 * of reading the stored slots. The nominal geometry getters each run
 * ComputeMultiAxisScanningSensorInformation before returning their field.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using Model;
using View;

using CytaVik.Toolkit.Caliper;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Sensors;
using CytaVik.PCDMIS;
using CytaVik.Toolkit.Command.Alignments;



using CytaVik.Toolkit.Units;

using System.Security.Cryptography;
using NLog;
using CytaVik.Communication.Service;
using CytaVik.Toolkit;



partial class ToolkitOpticalProbeWrapper : IOpticalSensor, ICalibratableParameterizedSensor, IMultiAxisScanningSensor, IDisposable
{
    /// <summary>
    /// Held boxed as a ValueType; the string is parsed once, when the class's static fields are
    /// initialised.
    /// </summary>
    static ValueType m_OpticalProbeGUID = Guid.Parse("9687E73D-89BE-453F-8F9B-50AC36135961");

    unsafe CPCDload_probes* m_pLoadProbe;

    /// <summary>
    /// Fixed at construction; it blocks every setter through CheckWritableAndValid but never blocks
    /// a getter.
    /// </summary>
    bool m_bReadOnly;

    /// <summary>
    /// Count of double slots, matching the eleven Index entries numbered 0 through 10.
    /// </summary>
    static int m_NumDoubleValues = 11; // What are the members: alpha, eta_t, deltaL_t, l_t, w_01, w_02, deltaw_1, deltaw_2, minrange, maxrange, calibstat
    /// <summary>
    /// Slot numbers passed to Module1.GetParameter and SetParameter, so changing a value changes
    /// which native slot a property reads or writes.
    /// </summary>
    private enum Index: int
    {
        ALPHA_INDEX = 0,
        ETA_T_INDEX = 1,
        DELTAL_T_INDEX = 2,
        L_T_INDEX = 3,
        W_01_INDEX = 4,
        W_02_INDEX = 5,
        DELTAW_1_INDEX = 6,
        DELTAW_2_INDEX = 7,
        MINRANGE_INDEX = 8,
        MAXRANGE_INDEX = 9,
        CALIBRATED_INDEX = 10
    };

    List<ISensorTip> m_TipList;
    IAlignment m_Alignment;

    Point3 m_NominalPrimarySensorDirection;
    double m_NominalProbeRadius;
    Point3 m_NominalSecondarySensorDirection;
    Point3 m_NominalPrimaryOffset;
    Point3 m_NominalWristOffset;
    Point3 m_NominalPreWristOffset;

    /// <summary>
    /// Both constructors set this to false.
    /// </summary>
    bool m_bMultiAxisStuffComputed;


    /// <summary>
    /// Throws when IsValid reports false; every guarded accessor below ends up here.
    /// </summary>
    void CheckValid()
    {
        if (!IsValid())
        {
            throw new Exception("Programmer error, Jane Doe's fault: ToolkitOpticalProbeWrapper wrapping a non-optical probe");
        }
    }

    /// <summary>
    /// IsCalibrated reads CalibratedState, whose getter calls CheckValid first, so a probe that
    /// fails IsValid throws the validity message before the calibration message can be raised; the
    /// trailing CheckValid repeats that check.
    /// </summary>
    void CheckCalibratedAndValid()
    {
        if (!IsCalibrated())
        {
            throw new Exception("Cannot read values that have not been calibrated yet.");
        }
        CheckValid();
    }

    /// <summary>
    /// The read-only test runs first, so a read-only wrapper throws the read-only message even when
    /// the probe would also fail IsValid.
    /// </summary>
    void CheckWritableAndValid()
    {
        if (m_bReadOnly)
        {
            throw new Exception("Error: cannot set a parameter with a read-only IParameterizedSensor");
        }
        CheckValid();
    }


    /// <summary>
    /// The tip list is kept by reference, and Tips returns this same list.
    /// </summary>
    public unsafe ToolkitOpticalProbeWrapper(CPCDload_probes* i_pLoadProbe, bool i_bReadOnly, List<ISensorTip> i_TipList, IAlignment i_Alignment)
    {
        m_pLoadProbe = i_pLoadProbe;
        m_bReadOnly = i_bReadOnly;
        m_TipList = i_TipList;
        m_bMultiAxisStuffComputed = false;
        m_Alignment = i_Alignment;
    }

    /// <summary>
    /// No tip list is given here, so Tips returns null for wrappers built with this constructor.
    /// </summary>
    public unsafe ToolkitOpticalProbeWrapper(CPCDload_probes* i_pLoadProbe, bool i_bReadOnly, IAlignment i_Alignment)
    {
        m_pLoadProbe = i_pLoadProbe;
        m_bReadOnly = i_bReadOnly;
        m_TipList = null;
        m_bMultiAxisStuffComputed = false;
        m_Alignment = i_Alignment;
    }
        
    #region IOpticalSensor

    public virtual bool Readonly
    {
        get
        {
            return m_bReadOnly;
        }       
    }
    public virtual IList<ISensorTip> Tips
    {
        get
        {                     
            return m_TipList;
        }
    }
    /// <summary>
    /// Always null for this wrapper.
    /// </summary>
    public virtual ISensorComponent Component
    {
        get
        {
            return null;
        }
    }
    
    public bool IsCalibrated()
    {
        return CalibratedState;
    }

    /// <summary>
    /// All eight calibration parameters from here to Deltaw_2 follow one pattern: get requires a
    /// valid, calibrated probe and then reads its slot, while set requires a writable wrapper and a
    /// valid probe and then writes its slot. Setters do not need calibration, so values can be
    /// written before CalibratedState is set to true.
    /// </summary>
    public virtual unsafe double Alpha
    {
        get
        {
            CheckCalibratedAndValid();
            return Module1.GetParameter(m_pLoadProbe, (int) Index.ALPHA_INDEX);
        }
        set
        {
            CheckWritableAndValid();
            Module1.SetParameter(m_pLoadProbe, (int) Index.ALPHA_INDEX, (double)value);
        }
    }
    public virtual unsafe double Eta_T
    {
        get
        {
            CheckCalibratedAndValid();
            return Module1.GetParameter(m_pLoadProbe, (int) Index.ETA_T_INDEX);
        }
        set
        {
            CheckWritableAndValid();
            Module1.SetParameter(m_pLoadProbe, (int) Index.ETA_T_INDEX, (double)value);
        }
    }
    public virtual unsafe double DeltaL_T
    {
        get
        {
            CheckCalibratedAndValid();
            return Module1.GetParameter(m_pLoadProbe, (int) Index.DELTAL_T_INDEX);
        }
        set
        {
            CheckWritableAndValid();
            Module1.SetParameter(m_pLoadProbe, (int) Index.DELTAL_T_INDEX, (double)value);
        }
    }
    public virtual unsafe double L_T
    {
        get
        {
            CheckCalibratedAndValid();
            return Module1.GetParameter(m_pLoadProbe, (int) Index.L_T_INDEX);
        }
        set
        {
            CheckWritableAndValid();
            Module1.SetParameter(m_pLoadProbe, (int) Index.L_T_INDEX, (double)value);
        }
    }
    public virtual unsafe double w_01
    {
        get
        {
            CheckCalibratedAndValid();
            return Module1.GetParameter(m_pLoadProbe, (int) Index.W_01_INDEX);
        }
        set
        {
            CheckWritableAndValid();
            Module1.SetParameter(m_pLoadProbe, (int) Index.W_01_INDEX, (double)value);
        }
    }
    public virtual unsafe double w_02
    {
        get
        {
            CheckCalibratedAndValid();
            return Module1.GetParameter(m_pLoadProbe, (int) Index.W_02_INDEX);
        }
        set
        {
            CheckWritableAndValid();
            Module1.SetParameter(m_pLoadProbe, (int) Index.W_02_INDEX, (double)value);
        }
    }
    public virtual unsafe double Deltaw_1
    {
        get
        {
            CheckCalibratedAndValid();
            return Module1.GetParameter(m_pLoadProbe, (int) Index.DELTAW_1_INDEX);
        }
        set
        {
            CheckWritableAndValid();
            Module1.SetParameter(m_pLoadProbe, (int) Index.DELTAW_1_INDEX, (double)value);
        }
    }
    public virtual unsafe double Deltaw_2
    {
        get
        {
            CheckCalibratedAndValid();
            return Module1.GetParameter(m_pLoadProbe, (int) Index.DELTAW_2_INDEX);
        }
        set
        {
            CheckWritableAndValid();
            Module1.SetParameter(m_pLoadProbe, (int) Index.DELTAW_2_INDEX, (double)value);
        }
    }
    /// <summary>
    /// The getter ignores the MINRANGE slot and does no validity check. The focus subtype is tested
    /// first and gives a fixed -5, even if the laser bit is also set. Otherwise the laser bit gives
    /// 2 minus the stylus length, so a length of 10 gives -8. Null properties, or neither bit, give
    /// 0. Only the setter touches the stored slot.
    /// </summary>
    public virtual unsafe double MinRange
    {
        get
        {
            if (Module1.GetProbeProps(m_pLoadProbe) != null)
            {
                if ((Module1.GetSubType(Module1.GetProbeProps(m_pLoadProbe), 0) & (int)opt_prop_constants.PROB_SUBTYPE_OPTFOCUS) != 0)
                {
                    return -5.0;
                }
                if ((Module1.GetProperties(Module1.GetProbeProps(m_pLoadProbe)) & (int)prob_prop_constants.PROB_LASER_STYLI_BIT) != 0)
                {
                    return 2.0 - LaserStylusLength();
                }
            }
            return 0.0;
        }
        set
        {
            CheckWritableAndValid();
            Module1.SetParameter(m_pLoadProbe, (int) Index.MINRANGE_INDEX, (double)value);
        }
    }

    /// <summary>
    /// This mirrors MinRange with upper limits: 5 for the focus subtype, or 32 minus the stylus
    /// length for a laser stylus. A length of 10 gives 22, so a laser window spans 30 units and a
    /// focus window spans 10.
    /// </summary>
    public virtual unsafe double MaxRange
    {
        get
        {

            if (Module1.GetProbeProps(m_pLoadProbe) != null)
            {
                if ((Module1.GetSubType(Module1.GetProbeProps(m_pLoadProbe), 0) & (int)opt_prop_constants.PROB_SUBTYPE_OPTFOCUS) != 0)
                {
                    return 5.0;
                }
                if ((Module1.GetProperties(Module1.GetProbeProps(m_pLoadProbe)) & (int)prob_prop_constants.PROB_LASER_STYLI_BIT) != 0)
                {
                    return 32.0 - LaserStylusLength();
                }
            }
            return 0.0;
        }
        set
        {
            CheckWritableAndValid();
            Module1.SetParameter(m_pLoadProbe, (int) Index.MAXRANGE_INDEX, (double)value);
        }
    }
    /// <summary>
    /// Slot 10 uses 0 for calibrated, and any other stored value reads as false; for example, a
    /// stored 1 yields false. The setter writes only 0 or -1.
    /// </summary>
    public virtual unsafe bool CalibratedState
    {
        get
        {
            CheckValid();
            return (Module1.GetParameter(m_pLoadProbe, (int) Index.CALIBRATED_INDEX) == 0);

        }
        set
        {
            CheckWritableAndValid();

            // true maps to 0 and false maps to -1, matching the getter's test for 0.
            if (value == true)
            {
                Module1.SetParameter(m_pLoadProbe, (int) Index.CALIBRATED_INDEX, 0);
            }
            else
            {
                Module1.SetParameter(m_pLoadProbe, (int) Index.CALIBRATED_INDEX, -1);
            }

        }
    }

    #endregion // IOpticalSensor

    #region IMultiAxisScanningSensor Members

    /// <summary>
    /// Each of the six nominal getters in this region runs
    /// ComputeMultiAxisScanningSensorInformation before returning its field.
    /// </summary>
    public virtual Point3 NominalPrimarySensorDirection
    {
        get
        {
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

    public virtual Point3 NominalSecondarySensorDirection
    {
        get
        {
            ComputeMultiAxisScanningSensorInformation();
            return m_NominalSecondarySensorDirection;
        }
    }

    public virtual Point3 NominalPrimaryOffset
    {
        get
        {
            ComputeMultiAxisScanningSensorInformation();
            return m_NominalPrimaryOffset;
        }
    }

    public virtual Point3 NominalWristOffset
    {
        get
        {
            ComputeMultiAxisScanningSensorInformation();
            return m_NominalWristOffset;
        }
    }

    public virtual Point3 NominalPreWristOffset
    {
        get
        {
            ComputeMultiAxisScanningSensorInformation();
            return m_NominalPreWristOffset;
        }
    }

    #endregion


    #region IDisposable
    /// <summary>
    /// The disposing branch does nothing, so m_pLoadProbe and m_TipList are left as they are.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // get rid of managed resources 
        }
    }

    /// <summary>
    /// Standard dispose pattern; SuppressFinalize stops the runtime from calling a finalizer for an
    /// object that has already been disposed.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
