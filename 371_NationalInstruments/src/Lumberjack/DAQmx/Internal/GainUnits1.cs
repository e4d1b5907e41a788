/*
 * Two gain unit codes, Unitless and Decibels. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum GainUnits1
    {
        Unitless = 10316,
        Decibels = 10138,
    }
}
