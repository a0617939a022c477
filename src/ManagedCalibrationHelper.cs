/// <summary>
/// Decides whether the sensor behind a native load probe counts as optical by testing two flag
/// masks on its probe properties; it returns false when there are no properties.
/// </summary>
internal class ManagedCalibrationHelper
{
    public unsafe static bool SensorIsOptical(CPCDload_probes* i_pLoadProbe)
    {
        bool result;
        if (Module1.GetProbeProps(i_pLoadProbe) == null)
        {
            result = false;
        }
        else if ((Module1.GetSubType(Module1.GetProbeProps(i_pLoadProbe), 0) & 128) != 0)
        {
            // Reached when bit 128 of subtype slot 0 is set: a subtype of 129 gives 129 & 128 =
            // 128, which is nonzero, so the result is true.
            result = true;
        }
        else if ((Module1.GetProperties(Module1.GetProbeProps(i_pLoadProbe)) & 2) != 0)
        {
            // Otherwise bit 2 of the properties decides: 6 & 2 = 2 gives true, while 4 & 2 = 0
            // falls through to false.
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }
}
