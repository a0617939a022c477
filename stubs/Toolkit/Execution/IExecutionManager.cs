// Stand-in for the toolkit's execution manager interface.
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Sensors;

namespace CytaVik.Toolkit.Execution
{
    public interface IExecutionManager
    {
        bool CallbackWhenAllObjectsExecuted(ExecutionCallbackDelegate i_ExecutionCallbackDelegate, object i_ExecutionData);
        double PointDensity { get; set; }
        ISensor ActiveSensor { get; }
        void ResetStepExecution();
        SerializableList<Point3> PathPoints { get; set; }
        int ScanPointsPerSecond { get; set; }
    }
}
