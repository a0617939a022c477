// Stand-in for the toolkit's optical probe sensor and its parameters.
namespace CytaVik.Toolkit.Sensors
{
    public interface IOpticalSensor : IParameterizedSensor
    {
        double Alpha { get; set; }
        double Eta_T { get; set; }
        double DeltaL_T { get; set; }
        double L_T { get; set; }
        double w_01 { get; set; }
        double w_02 { get; set; }
        double Deltaw_1 { get; set; }
        double Deltaw_2 { get; set; }
        double MinRange { get; set; }
        double MaxRange { get; set; }
    }
}
