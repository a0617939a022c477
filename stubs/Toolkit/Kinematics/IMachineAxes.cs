// Stand-in for the toolkit's machine axes values of one position.
namespace CytaVik.Toolkit.Kinematics
{
    public interface IMachineAxes
    {
        double[] WV { get; }
    }
}
