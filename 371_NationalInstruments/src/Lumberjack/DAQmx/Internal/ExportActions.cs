/*
 * Three export action codes. Level's value, 10210, also appears in ExportActions4.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum ExportActions
    {
        Pulse = 10265,
        Toggle = 10307,
        Level = 10210,
    }
}
