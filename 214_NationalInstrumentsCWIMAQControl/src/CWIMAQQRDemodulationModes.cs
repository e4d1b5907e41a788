/*
 * Demodulation codes: AutoDetect is -2, Histogram is 0 and therefore the default, and All is 3, a
 * separate code rather than a flag combination.
 */
namespace NationalInstruments.CWIMAQControls
{
    public enum CWIMAQQRDemodulationModes
    {
        cwimaqQRDemodulationModeAutoDetect = -2,
        cwimaqQRDemodulationModeHistogram = 0,
        cwimaqQRDemodulationModeLocalContrast = 1,
        cwimaqQRDemodulationModeCombined = 2,
        cwimaqQRDemodulationModeAll = 3
    }
}
