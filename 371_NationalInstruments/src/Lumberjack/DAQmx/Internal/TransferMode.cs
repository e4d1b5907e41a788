/*
 * Two transfer width codes, 32-bit and 8-bit. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TransferMode
    {
        k32Bit = 12557,
        k8Bit = 12558,
    }
}
