/*
 * Holds only Level, with the same 10210 code as ExportActions.Level.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum ExportActions4
    {
        Level = 10210,
    }
}
