using System;

internal partial class ToolkitTTPProbeWrapper
{
    /// <summary>
    /// One parameter value per Index slot, Alpha to CalibratedState. No line gives the probe kind's
    /// GUID, so m_TTPProbeGUID stays unset.
    /// </summary>
    static ToolkitTTPProbeWrapper()
    {
        m_NumDoubleValues = (int)Index.CALIBRATED_INDEX + 1;
    }

    /// <summary>
    /// A touch-trigger probe is neither analog nor optical.
    /// </summary>
    public unsafe bool IsValid()
    {
        return m_pLoadProbe != null && ManagedProbeHelper.IsAnalogProbe(m_pLoadProbe) == 0 && !ManagedCalibrationHelper.SensorIsOptical(m_pLoadProbe);
    }

    /// <summary>
    /// Puts every parameter back to 0 and marks the probe not calibrated; a read-only or
    /// non-touch-trigger probe refuses before anything is written.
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
    private void ComputeMultiAxisScanningSensorInformation()
    {
        if (!m_bMultiAxisStuffComputed)
        {
            ManagedProbeHelper.NominalMultiAxisGeometry(m_TipList, out m_NominalPrimarySensorDirection, out m_NominalProbeRadius, out m_NominalSecondarySensorDirection, out m_NominalPrimaryOffset, out m_NominalWristOffset, out m_NominalPreWristOffset);
            m_bMultiAxisStuffComputed = true;
        }
    }
}
