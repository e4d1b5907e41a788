/*
 * Three consecutive modifier codes, 10480 to 10482. A zero value names nothing.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum Modifier
    {
        NoModification = 10480,
        Auto = 10481,
        AutoLevel = 10482,
    }
}
