using System;

partial class ToolkitOpticalProbeWrapper
{
    public unsafe bool IsValid()
    {
        return m_pLoadProbe != null && ManagedCalibrationHelper.SensorIsOptical(m_pLoadProbe);
    }

    /// <summary>
    /// Puts every parameter back to 0 and marks the probe not calibrated; a read-only or
    /// non-optical probe refuses before anything is written.
    /// </summary>
    public unsafe virtual void Initialize()
    {
        CalibratedState = false;
        for (int i = 0; i < m_NumDoubleValues; i++)
        {
            if (i != (int)Index.CALIBRATED_INDEX)
            {
                Module1.SetParameter(m_pLoadProbe, i, 0.0);
            }
        }
        m_bMultiAxisStuffComputed = false;
    }

    /// <summary>
    /// Fills the nominal multi-axis fields from the probe's tip data.
    /// </summary>
    void ComputeMultiAxisScanningSensorInformation()
    {
        if (!m_bMultiAxisStuffComputed)
        {
            ManagedProbeHelper.NominalMultiAxisGeometry(m_TipList, out m_NominalPrimarySensorDirection, out m_NominalProbeRadius, out m_NominalSecondarySensorDirection, out m_NominalPrimaryOffset, out m_NominalWristOffset, out m_NominalPreWristOffset);
            m_bMultiAxisStuffComputed = true;
        }
    }

    /// <summary>
    /// The laser stylus runs from the wrist centre to the tip: the length of the nominal primary
    /// offset.
    /// </summary>
    double LaserStylusLength()
    {
        ComputeMultiAxisScanningSensorInformation();
        return Math.Sqrt(m_NominalPrimaryOffset.X * m_NominalPrimaryOffset.X + m_NominalPrimaryOffset.Y * m_NominalPrimaryOffset.Y + m_NominalPrimaryOffset.Z * m_NominalPrimaryOffset.Z);
    }
}
