namespace NationalInstruments.Restricted.SystemConfiguration
{
    // Written new: declared nowhere in the tree. The wireless property ids that WirelessNetwork reads
    // and writes on its adapter: the current network's, and a saved profile's (read at its index).
    internal static class NetworkAdapterProperties
    {
        internal const int WirelessNetworkSsid = NetworkAttribute.WlanCurrentSsid;
        internal const int WirelessNetworkType = NetworkAttribute.WlanCurrentConnectionType;
        internal const int WirelessNetworkSecurity = NetworkAttribute.WlanCurrentSecurityType;
        internal const int WirelessProfileSsid = NetworkAttribute.WlanSavedNetworksSsid0;
        internal const int WirelessProfileType = NetworkAttribute.WlanSavedNetworksConnectionType0;
        internal const int WirelessProfileSecurity = NetworkAttribute.WlanSavedNetworksSecurityType0;
    }
}
