/*
 * Names the channel expansion sync roles; None's code does not lie between Master and Slave.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum ChanExpansionSyncType
    {
        Master = 0x39ef,
        None = 0x3df5,
        Slave = 0x39f0
    }
}
