// Stand-in for the toolkit's units of measurement of a part program.
namespace CytaVik.Toolkit
{
    public enum MEASUREMENT_UNITS
    {
        METRIC,
        STANDARD
    }
}
