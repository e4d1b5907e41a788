/*
 * Each value equals the byte width of its type, from i8 at 1 to f64 at 8.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum ReadDataType
    {
        i8 = 1,
        i16 = 2,
        i32 = 4,
        f64 = 8,
    }
}
