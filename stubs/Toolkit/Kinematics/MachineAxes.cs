// Stand-in for the toolkit's machine axes values of one position: the W and V rotary axes.
namespace CytaVik.Toolkit.Kinematics
{
    public class MachineAxes : IMachineAxes
    {
        private readonly double[] m_WV = new double[2];

        public double[] WV
        {
            get { return m_WV; }
        }
    }
}
