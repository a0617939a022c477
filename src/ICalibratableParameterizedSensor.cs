/*
 * Adds an Initialize method and a settable CalibratedState flag to IParameterizedSensor.
 */
using CytaVik.Toolkit.Sensors;

internal interface ICalibratableParameterizedSensor : IParameterizedSensor
{
	void Initialize();

	bool CalibratedState
	{
		get;
		set;
	}
}
