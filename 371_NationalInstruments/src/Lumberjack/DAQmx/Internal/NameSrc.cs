/*
 * Two name sources numbered 0 and 1. default(T) is DAQmx.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum NameSrc
    {
        DAQmx = 0,
        SystemAPI = 1,
    }
}
