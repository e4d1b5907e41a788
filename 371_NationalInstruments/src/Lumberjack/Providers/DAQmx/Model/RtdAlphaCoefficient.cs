/*
 * RTD alpha choices numbered 0 to 6. The values are indexes, not the coefficients in the names.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum RtdAlphaCoefficient
    {
        Pt3750 = 0,
        Pt3851 = 1,
        Pt3911 = 2,
        Pt3916 = 3,
        Pt3920 = 4,
        Pt3928 = 5,
        Custom = 6,
    }
}
