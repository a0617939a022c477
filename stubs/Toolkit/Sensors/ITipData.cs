// Stand-in for the toolkit's tip data that a set-active-tip command carries.
namespace CytaVik.Toolkit.Sensors
{
    public interface ITipData
    {
    }
}
