/*
 * Three network communication codes. Ethernet and wireless are adjacent, while mDNS sits apart at
 * 15958.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum NetworkCommunicationTypeInternal
    {
        kNetworkCommunicationTypeEthernet = 15947,
        kNetworkCommunicationTypeWireless802_11 = 15948,
        kNetworkCommunicationType_mDNS = 15958,
    }
}
