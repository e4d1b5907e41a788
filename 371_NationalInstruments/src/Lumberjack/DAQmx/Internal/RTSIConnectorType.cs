/*
 * NotSpecified is -1, apart from None at 0, which is what default(T) yields.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum RTSIConnectorType
    {
        NotSpecified = -1,
        None = 0,
        Standard = 1,
        PXI = 2,
    }
}
