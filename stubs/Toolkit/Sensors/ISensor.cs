// Stand-in for the toolkit's sensor (a probe with its tips).
using System.Collections.Generic;

namespace CytaVik.Toolkit.Sensors
{
    public interface ISensor
    {
        IList<ISensorTip> Tips { get; }
        ISensorComponent Component { get; }
    }
}
