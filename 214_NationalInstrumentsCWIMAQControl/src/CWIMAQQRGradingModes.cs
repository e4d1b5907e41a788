/*
 * Only None exists, at 0, so the default value is None and any other value is undefined.
 */
namespace NationalInstruments.CWIMAQControls
{
    public enum CWIMAQQRGradingModes
    {
        cwimaqQRGradingModeNone = 0
    }
}
