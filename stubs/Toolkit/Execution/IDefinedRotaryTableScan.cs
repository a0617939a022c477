// Stand-in for the toolkit's execution interface IDefinedRotaryTableScan.
using CytaVik.Toolkit.Alignment.AlignCommand;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Execution
{
    public interface IDefinedRotaryTableScan
    {
        void DefinedRotaryTableScan(SerializableList<IPoint> i_Path,
            SerializableList<double> i_RotaryTableAngles, double i_MoveSpeed, double i_ScanSpeed, double i_PointDensity,
            ExecutionAddIContactPointDelegate i_AddPoint, IUpdateAlignments i_UpdateAlignmentsHere);
    }
}
