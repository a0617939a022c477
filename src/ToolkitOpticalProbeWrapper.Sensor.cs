using System;

partial class ToolkitOpticalProbeWrapper
{
    public bool IsValid()
    {
        throw new NotImplementedException("Execution manager, probes and sensors work");
    }

    public virtual void Initialize()
    {
        throw new NotImplementedException("Execution manager, probes and sensors work");
    }

    /// <summary>
    /// Fills the nominal multi-axis fields from the probe's tip data.
    /// </summary>
    void ComputeMultiAxisScanningSensorInformation()
    {
        throw new NotImplementedException("Execution manager, probes and sensors work");
    }

    double LaserStylusLength()
    {
        throw new NotImplementedException("Execution manager, probes and sensors work");
    }
}
