/*
 * Three consecutive navigation mode codes, one mobile and two stationary.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum NavMode
    {
        Mobile = 15989,
        StationaryWithSurvey = 15990,
        StationaryWithPresetLocation = 15991,
    }
}
