// Stand-in for the toolkit's execution interface IDCCMeasurePoint.
using CytaVik.Toolkit.Alignment.AlignCommand;
using CytaVik.Toolkit.Features;

namespace CytaVik.Toolkit.Execution
{
    public interface IDCCMeasurePoint
    {
        void DCCMeasurePoint(IPoint i_Target, double i_MoveSpeed,
            ExecutionAddIContactPointDelegate i_AddPoint, IUpdateAlignments i_UpdateAlignmentsHere);
    }
}
