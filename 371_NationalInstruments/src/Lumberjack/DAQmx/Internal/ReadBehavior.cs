/*
 * Two consecutive read behavior codes, oldest or newest. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum ReadBehavior
    {
        ReadOldest = 12562,
        ReadNewest = 12563,
    }
}
