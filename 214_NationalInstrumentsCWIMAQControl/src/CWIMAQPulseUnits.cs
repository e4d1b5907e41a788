/*
 * Values for CWIMAQPulse.Units; TypeLibType 0x10 marks the enum hidden in the type library, and
 * Seconds is the zero default.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [TypeLibType((short) 0x10)]
    public enum CWIMAQPulseUnits
    {
        cwimaqPulseUnitSeconds = 0,
        cwimaqPulseUnitScaledEncoderCounts = 1
    }
}
