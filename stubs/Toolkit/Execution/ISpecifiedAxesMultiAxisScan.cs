// Stand-in for the toolkit's execution interface ISpecifiedAxesMultiAxisScan.
using System.Collections.Generic;
using CytaVik.Toolkit.Alignment.AlignCommand;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Kinematics;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.Toolkit.Execution
{
    public interface ISpecifiedAxesMultiAxisScan
    {
        void SpecifiedAxesMultiAxisScan(SerializableList<IPoint> i_Path, List<IMachineAxes> i_MachineAxes,
            double i_MoveSpeed, double i_ScanSpeed, double i_PointDensity,
            ExecutionAddIContactPointDelegate i_AddPoint, IUpdateAlignments i_UpdateAlignmentsHere);
    }
}
