// Stand-in for the toolkit's tip of a contact probe.
namespace CytaVik.Toolkit.Sensors
{
    public interface IContactTip : ISensorTip
    {
        double Diameter { get; }
        double MeasDiameter { get; set; }
    }
}
