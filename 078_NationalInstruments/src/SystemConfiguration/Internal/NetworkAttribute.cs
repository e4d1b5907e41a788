/*
 * Gives names to the integer attribute identifiers for network adapter settings: adapter mode and
 * MAC address, TCP/IP addressing, link speed and lease data, EtherCAT, available, saved and
 * current wireless networks, and wireless security and regional settings. Every member is an
 * internal const int, so each use is compiled into the caller as a literal, and no state or call
 * order is involved. The using System directive is there for ObsoleteAttribute. The obsolete
 * members alias the renamed constant, so old and new names give the same number, except
 * WlanAvailableEapType0.
 */
using System;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Contains a list of configuration constants used by internal instance of SC 
    /// </summary>
    internal static class NetworkAttribute
    {
        /// <summary>
        /// This value sits well below the range the other members use, next to
        /// SystemAttribute.StateString, so values are not grouped by class.
        /// </summary>
        internal const int WirelessNetworkSelection = 218173440;
        internal const int AdapterMode = 219160576;
        internal const int SupportedAdapterModes = 219164672;
        internal const int MACAddress = 219168768;

        internal const int TcpIPRequestMode = 219172864;
        internal const int TcpSupportedIPRequestModes = 219176960;
        /// <summary>
        /// Both names evaluate to TcpSupportedIPRequestModes, so moving a caller to the new name
        /// only clears the compiler warning and changes nothing at runtime.
        /// </summary>
        [Obsolete("TcpSupportedIPRequestMode has been renamed to TcpSupportedIPRequestModes")]
        internal const int TcpSupportedIPRequestMode = TcpSupportedIPRequestModes;
        internal const int TcpIPv4Address0 = 219181056;
        internal const int TcpIPv4AddressCount = 219185152;
        internal const int TcpIPv4Subnet = 219189248;
        internal const int TcpIPv4Gateway = 219193344;
        internal const int TcpIPv4DnsServer = 219197440;
        internal const int TcpIPv6Address = 219201536;
        internal const int TcpIPv6Gateway = 219205632;
        internal const int TcpIPv6DnsServer = 219209728;
        internal const int TcpPreferredLinkSpeed = 219213824;
        internal const int TcpSupportedLinkSpeeds = 219217920;
        internal const int TcpCurrentLinkSpeed = 219222016;
        internal const int TcpIsAutoCrossover = 219226112;

        /// <summary>
        /// The value between this one and TcpLeaseObtainedTime belongs to
        /// SystemAttribute.TcpFullDnsName, so a new value placed here must be checked against that
        /// class too.
        /// </summary>
        internal const int TcpRequestPreviousIP = 219230208;
        internal const int TcpLeaseObtainedTime = 219238400;
        internal const int TcpLeaseExpireTime = 219242496;

        internal const int TcpMaxTransmissionUnit = 219246592;
        internal const int TcpSupportedPacketDetection = 219254784;
        internal const int TcpCurrentPacketDetection = 219258880;
        internal const int TcpPollingInterval = 219262976;
        /// <summary>
        /// EtherCATMasterID is listed after the Tcp constants, but its value falls between
        /// TcpMaxTransmissionUnit and TcpSupportedPacketDetection; declaration order does not
        /// follow value order, so a new value cannot be taken from the previous line.
        /// </summary>
        internal const int EtherCATMasterID = 219250688;
        internal const int EtherCATMasterRedundancy = 219500544;

        internal const int AdapterIsPrimary = 219308032;
        internal const int AdapterType = 219332608;

        internal const int WlanAvailableCount = 219365376;
        internal const int WlanAvailableSsid0 = 219336704;
        internal const int WlanAvailableBssid0 = 219443200;
        internal const int WlanAvailableConnectionType0 = 219340800;
        internal const int WlanAvailableSecurityType0 = 219344896;
        internal const int WlanAvailableLinkQuality0 = 219353088;
        internal const int WlanAvailableActualChannelNumber0 = 219357184;
        [Obsolete("WlanAvailableChannelNumber0 has been renamed to WlanAvailableActualChannelNumber0")]
        internal const int WlanAvailableChannelNumber0 = WlanAvailableActualChannelNumber0;
        internal const int WlanAvailableLinkSpeed0 = 219361280;
        /// <summary>
        /// Unlike the other obsolete members this is not an alias: it keeps its own value, and
        /// callers still compile with only a warning.
        /// </summary>
        [Obsolete("WlanAvailableEapType0 is no longer supported")]
        internal const int WlanAvailableEapType0 = 219348992;

        internal const int WlanSavedNetworksCount = 219373568;
        internal const int WlanSavedNetworksSsid0 = 219369472;
        /// <summary>
        /// The two names differ only in case and both give WlanSavedNetworksSsid0's value, so
        /// either spelling reads the same attribute.
        /// </summary>
        [Obsolete("WlanSavedNetworksSSID0 has been renamed to WlanSavedNetworksSsid0")]
        internal const int WlanSavedNetworksSSID0 = WlanSavedNetworksSsid0;
        internal const int WlanSavedNetworksConnectionType0 = 219455488;
        internal const int WlanSavedNetworksSecurityType0 = 219459584;

        internal const int WlanCurrentSsid = 219377664;
        internal const int WlanCurrentBssid = 219398144;
        internal const int WlanCurrentConnectionType = 219381760;
        internal const int WlanCurrentSecurityType = 219385856;
        internal const int WlanCurrentEapType = 219389952;
        internal const int WlanCurrentLinkQuality = 219394048;

        internal const int WlanPreferredChannelNumber = 219410432;
        /// <summary>
        /// WlanChannelNumber gives the preferred channel, not WlanActualChannelNumber, so callers
        /// of the old name keep reading the preferred value.
        /// </summary>
        [Obsolete("WlanChannelNumber has been renamed to WlanPreferredChannelNumber")]
        internal const int WlanChannelNumber = WlanPreferredChannelNumber;
        internal const int WlanActualChannelNumber = 219676672;
        internal const int WlanSupportedChannelNumbers = 219684864;
        internal const int WlanSupportedEapTypes = 219553792;
        internal const int WlanSupportedConnectionTypes = 219557888;
        internal const int WlanBackgroundScanEnabled = 219402240;
        internal const int WlanCountryCode = 219406336;
        internal const int WlanCountryCodeLockCondition = 219426816;
        internal const int WlanFactoryCountryCode = 219451392;
        internal const int WlanSecurityIdentity = 219414528;
        internal const int WlanSecurityKey = 219418624;
        internal const int WlanClientCertificate = 219422720;
        internal const int WlanSkipServerCertificateValidation = 219549696;
        internal const int WlanSupportedCreateConnectionTypes = 219430912;
        internal const int WlanSupportedCreateAdHocSecurityTypes = 219435008;
        internal const int WlanSupportedCreateAccessPointSecurityTypes = 219439104;
        internal const int WlanConnectionStatus = 219447296;
        internal const int WlanQoSPriorityClass = 219463680;
        internal const int WlanSupportedQoSPriorityClasses = 219467776;
        internal const int WlanIndoorUseOnly = 219680768;
        internal const int WlanSupportedCountryCodes = 219688960;
    }
}
