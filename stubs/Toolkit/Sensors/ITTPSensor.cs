// Stand-in for the toolkit's touch-trigger probe sensor and its parameters.
namespace CytaVik.Toolkit.Sensors
{
    public interface ITTPSensor : IParameterizedSensor
    {
        double Alpha { get; set; }
        double Eta_T { get; set; }
        double DeltaL_T { get; set; }
        double L_T { get; set; }
        double MeasProbeRadius { get; set; }
    }
}
