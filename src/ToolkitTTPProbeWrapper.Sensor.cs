using System;

internal partial class ToolkitTTPProbeWrapper
{
    /// <summary>
    /// A touch-trigger probe is neither analog nor optical.
    /// </summary>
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
    private void ComputeMultiAxisScanningSensorInformation()
    {
        throw new NotImplementedException("Execution manager, probes and sensors work");
    }
}
