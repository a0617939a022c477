/*
 * Static helpers that turn native probe records into toolkit values. One wraps a native tip and an
 * alignment in a new contact-tip object on every call. The other reports whether a probe is analog
 * as the integer 1 or 0 rather than as a bool.
 */
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.ExceptionHandling;
using CytaVik.Toolkit.Sensors;
using PCDLRN;

internal partial class ManagedProbeHelper
{
    public unsafe static ISensorTip ManagedTipFromPCDMISTip(CPCDtip_data* i_pTip, IAlignment i_Alignment)
    {
        return new ToolkitContactTipData(i_pTip, i_Alignment);
    }

    public unsafe static int IsAnalogProbe(CPCDload_probes* i_pLoadProbe)
    {
        int result;
        int num = 0;
        bool flag;
        if (i_pLoadProbe == null)
        {
            // A null load probe yields 0 and is never passed to the native lookups.
            result = 0;
        }
        else
        {
            flag = Module1.GetSubProbe(i_pLoadProbe) != null;
            if (flag)
            {
                // The result is 1 only when the sub-probe exists and itself has an analog probe;
                // if either one is missing, the result is 0.
                flag = Module1.GetAnalogProbe(Module1.GetSubProbe(i_pLoadProbe)) != null;
                if (flag)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
            }
            else
            {
                result = 0;
            }
        }
        num = result;
        return num;
    }
}
