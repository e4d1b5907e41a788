namespace NationalInstruments.Restricted.SystemConfiguration
{
    // Written new: declared nowhere in the tree. The wireless property ids that WirelessNetwork reads
    // and writes on its adapter: the current network's, and a discovered access point's (read at its index).
    internal static class NetworkAdapterProperties
    {
        internal const int WirelessNetworkSsid = NetworkAttribute.WlanCurrentSsid;
        internal const int WirelessNetworkType = NetworkAttribute.WlanCurrentConnectionType;
        internal const int WirelessNetworkSecurity = NetworkAttribute.WlanCurrentSecurityType;
        internal const int WirelessProfileSsid = NetworkAttribute.WlanAvailableSsid0;
        internal const int WirelessProfileType = NetworkAttribute.WlanAvailableConnectionType0;
        internal const int WirelessProfileSecurity = NetworkAttribute.WlanAvailableSecurityType0;
    }
}
