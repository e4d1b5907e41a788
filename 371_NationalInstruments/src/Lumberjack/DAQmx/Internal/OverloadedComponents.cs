/*
 * Two overloaded-component codes, AnalogFrontEnd and Adc. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum OverloadedComponents
    {
        AnalogFrontEnd = 12479,
        Adc = 12480,
    }
}
