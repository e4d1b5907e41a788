/*
 * Two native analog input unit codes, Volts and VoltsPerVolt. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum UnitsAINative
    {
        Volts = 10348,
        VoltsPerVolt = 14663,
    }
}
