/*
 * Three carrier connector kinds numbered 0 to 2. default(T) is WhiteRearConnector.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum CarrierType
    {
        WhiteRearConnector = 0,
        BlackSideConnector = 1,
        BlackRearConnector = 2,
    }
}
