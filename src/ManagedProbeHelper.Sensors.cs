using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Sensors;

internal partial class ManagedProbeHelper
{
    /// <summary>
    /// Wraps the loaded probe as the sensor of its kind: optical, analog (scanning) or touch-trigger.
    /// </summary>
    public unsafe static ISensor CreateNewManagedSensor(CPCDload_probes* i_pLoadProbe, IAlignment i_Alignment, IList<ISensorTip> i_TipList)
    {
        throw new NotImplementedException("Execution manager, probes and sensors work");
    }
}
