using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Constants 
{
    // This is refactor to be a subset of the monolithic Constants class in NationalInstruments.Config that is referenced by SystemManager

    internal static class SystemAttribute
    {
        /// <summary>
        /// These are static readonly rather than const, so they cannot be used as switch case
        /// labels or attribute arguments.
        /// </summary>
        public static readonly AttributeTag StateString = (AttributeTag)0x0D010000;
        /// <summary>Our DNS name that is paired up with its IP address.</summary>
        public static readonly AttributeTag TcpFullDnsName = (AttributeTag)0x0D114000;
        /// <summary>Halt program execution when lease renewal fails.</summary>
        public static readonly AttributeTag HaltOnIPFailure = (AttributeTag)0x0D101000;
        /// <summary>
        /// Each tag is a fixed number cast to AttributeTag, so changing a value changes which
        /// attribute it identifies.
        /// </summary>
        public static readonly AttributeTag ReservedBy = (AttributeTag)0x0D11C000;
        public static readonly AttributeTag CurrentLocale = (AttributeTag)0x0D11D000;
        public static readonly AttributeTag SupportedLocales = (AttributeTag)0x0D11E000;
        public static readonly AttributeTag CurrentTime = (AttributeTag)0x0D11F000;
        public static readonly AttributeTag TimeZone = (AttributeTag)0x0D120000;
        public static readonly AttributeTag PwdProtectResets = (AttributeTag)0x0D121000;
        public static readonly AttributeTag Disk0SizeFree = (AttributeTag)0x0D122000;
        public static readonly AttributeTag Disk0Size = (AttributeTag)0x0D123000;
        public static readonly AttributeTag UserData1 = (AttributeTag)0x0D127000;
        public static readonly AttributeTag UserData2 = (AttributeTag)0x0D128000;
        public static readonly AttributeTag PrimaryChangeLocked = (AttributeTag)0x0D129000;
        public static readonly AttributeTag PrimaryAdapterItemName = (AttributeTag)0x0D12A000;
        public static readonly AttributeTag CurrentTimeOffset = (AttributeTag)0x0D12B000;

        /// <summary>
        /// Values are not contiguous across groups, so the next free value cannot be taken from
        /// declaration order.
        /// </summary>
        public static readonly AttributeTag MemoryPhysTotal = (AttributeTag)0x0D150000;
        public static readonly AttributeTag MemoryPhysFree = (AttributeTag)0x0D151000;
        public static readonly AttributeTag MemoryLargestBlock = (AttributeTag)0x0D152000;
        public static readonly AttributeTag MemoryVirtTotal = (AttributeTag)0x0D153000;
        public static readonly AttributeTag MemoryVirtFree = (AttributeTag)0x0D154000;

        public static readonly AttributeTag ImageDescription = (AttributeTag)0x0D159000;
        public static readonly AttributeTag ImageId = (AttributeTag)0x0D15A000;
        public static readonly AttributeTag ImageTitle = (AttributeTag)0x0D15B000;
        public static readonly AttributeTag ImageVersion = (AttributeTag)0x0D15C000;

        public static readonly AttributeTag SupportsWritableDipSwitches = (AttributeTag)0x0D15D000;
        public static readonly AttributeTag UserDirectedSafeModeSwitch = (AttributeTag)0x0D15E000;
        public static readonly AttributeTag ConsoleOutSwitch = (AttributeTag)0x0D15F000;
        public static readonly AttributeTag IpResetSwitch = (AttributeTag)0x0D160000;
    }
}

// This is refactor to be a subset of the monolithic Constants class in NationalInstruments.Config that is referenced by SystemManager
namespace NationalInstruments.Config.Constants
{
    // parameter tags (single-value) and collection-valued attributes
    internal static class NetworkAttribute
    {
        // wireless network selection
        public static readonly AttributeTag WirelessNetworkSelection = (AttributeTag)0x0D011000;
        /// <summary>mxAdapterMode</summary>
        public static readonly AttributeTag AdapterMode = (AttributeTag)0x0D102000;
        /// <summary>mxAdapterModes</summary>
        public static readonly AttributeTag SupportedAdapterModes = (AttributeTag)0x0D103000;

        // the MAC address on all adapters (or VCAPs)
        public static readonly AttributeTag MACAddress = (AttributeTag)0x0D104000;

        /// <summary>Single integer primary TCP IP Mode (setting)</summary>
        public static readonly AttributeTag TcpIPRequestMode = (AttributeTag)0x0D105000;
        /// <summary>Bit-field of supported TCP IP Modes</summary>
        public static readonly AttributeTag TcpSupportedIPRequestMode = (AttributeTag)0x0D106000;
        /// <summary>Array of IPv4 addresses</summary>
        public static readonly AttributeTag TcpIPv4Address0 = (AttributeTag)0x0D107000;
        /// <summary>
        /// The address count is its own tag, separate from the address array.
        /// </summary>
        public static readonly AttributeTag TcpIPv4AddressCount = (AttributeTag)0x0D108000;

        /// <summary>One subnet per adapter</summary>
        public static readonly AttributeTag TcpIPv4Subnet = (AttributeTag)0x0D109000;
        /// <summary>One gateway per adapter</summary>
        public static readonly AttributeTag TcpIPv4Gateway = (AttributeTag)0x0D10A000;
        /// <summary>Array of DNS addresses, shared by all adapters</summary>
        public static readonly AttributeTag TcpIPv4DnsServer = (AttributeTag)0x0D10B000;
        /// <summary>Currently supported IPv6 attributes</summary>
        public static readonly AttributeTag TcpIPv6Address = (AttributeTag)0x0D10C000;
        public static readonly AttributeTag TcpIPv6Gateway = (AttributeTag)0x0D10D000;
        public static readonly AttributeTag TcpIPv6DnsServer = (AttributeTag)0x0D10E000;

        /// <summary>Enum</summary>
        public static readonly AttributeTag TcpPreferredLinkSpeed = (AttributeTag)0x0D10F000;
        public static readonly AttributeTag TcpSupportedLinkSpeeds = (AttributeTag)0x0D110000;
        /// <summary>Read-only, from driver, one per adapter</summary>
        public static readonly AttributeTag TcpCurrentLinkSpeed = (AttributeTag)0x0D111000;
        /// <summary>R. GBE link is either Master ("DTE") or Slave ("DCE").  If PC is Master then device should be set to slave.  If link speed is 100Mbs or less then the adapter will sync and ignore this setting.</summary>
        public static readonly AttributeTag TcpIsAutoCrossover = (AttributeTag)0x0D112000;


        /// <summary>
        /// IP addresses are requested by DHCP server on startup.
        /// A bool array: [adapter 0, adapter 1...]
        /// True means previous address should be requested.
        /// False means no requests.
        /// </summary>
        public static readonly AttributeTag TcpRequestPreviousIP = (AttributeTag)0x0D113000;

        /// <summary>Read-only UTC timestamp</summary>
        public static readonly AttributeTag TcpLeaseObtainedTime = (AttributeTag)0x0D115000;
        /// <summary>Read-only UTC timestamp</summary>
        public static readonly AttributeTag TcpLeaseExpireTime = (AttributeTag)0x0D116000;
        /// <summary>Read-only, from driver, one per adapter</summary>
        public static readonly AttributeTag TcpMaxTransmissionUnit = (AttributeTag)0x0D117000;

        /// <summary>Array of unit master IDs. For R Series single connector GbE systems this parameter must be the first configurable attribute. For the integrated controllers (cRIO-904x) this is a read-only parameter.</summary>
        public static readonly AttributeTag EtherCATMasterID = (AttributeTag)0x0D118000;
        /// <summary>R. Which EtherCAT master port is the primary MasterID attribute provided above for.</summary>
        public static readonly AttributeTag EtherCATMasterRedundancy = (AttributeTag)0x0D155000;

        /// <summary>R. Bit-field of supported IP Packet Detection modes.</summary>
        public static readonly AttributeTag TcpSupportedPacketDetection = (AttributeTag)0x0D119000;//uiN
        /// <summary>R/W. Which Packet Detection method is currently enabled. This affects how the Adapter mode and IP address are set on the system.</summary>
        public static readonly AttributeTag TcpCurrentPacketDetection = (AttributeTag)0x0D11A000;//e
        /// <summary>R/W. Polling rate for the Packet Detection test if Packet Detection is enabled.</summary>
        public static readonly AttributeTag TcpPollingInterval = (AttributeTag)0x0D11B000;//ui

        /// <summary>
        /// SystemAttribute and NetworkAttribute share one numeric range; for example, 0x0D101000 is
        /// in SystemAttribute and 0x0D102000 in NetworkAttribute. Nothing here rejects duplicates,
        /// so a new value must be checked against both classes.
        /// </summary>
        public static readonly AttributeTag AdapterIsPrimary = (AttributeTag)0x0D126000;
        /// <summary>
        /// Within this group, values are not in declaration order. WlanAvailableBssid0 sits at
        /// 0x0D147000 among neighbours at 0x0D12D000 and up.
        /// </summary>
        public static readonly AttributeTag AdapterType = (AttributeTag)0x0D12C000;

        /// <summary> Available Wi-Fi networks - array of Strings </summary>
        public static readonly AttributeTag WlanAvailableSsid0 = (AttributeTag)0x0D12D000;
        /// <summary> Array of available Wi-Fi BSSIDs </summary>
        public static readonly AttributeTag WlanAvailableBssid0 = (AttributeTag)0x0D147000;
        /// <summary> R. Array of available Wi-Fi Network Connection Types (infrastructure, ad-hoc, etc) </summary>
        public static readonly AttributeTag WlanAvailableConnectionType0 = (AttributeTag)0x0D12E000;
        /// <summary> R. Array of available Wi-Fi Network Security Types (WPA, WPA2, etc) </summary>
        public static readonly AttributeTag WlanAvailableSecurityType0 = (AttributeTag)0x0D12F000;
        /// <summary> R. Array of available Wi-Fi Network EAP Types (EAP-TLS, or other IEEE 802.1X Extensible Authentication Protocol Method) </summary>
        public static readonly AttributeTag WlanAvailableEapType0 = (AttributeTag)0x0D130000;
        /// <summary> 0 - 100 Wi-Fi connection link quality of the available network with the specified index </summary>
        public static readonly AttributeTag WlanAvailableLinkQuality0 = (AttributeTag)0x0D131000;
        /// <summary> R. Available Wi-Fi network channel number </summary>
        public static readonly AttributeTag WlanAvailableChannelNumber0 = (AttributeTag)0x0D132000;
        /// <summary> R. Available Wi-Fi link speed rate in Mbps </summary>
        public static readonly AttributeTag WlanAvailableLinkSpeed0 = (AttributeTag)0x0D133000;
        /// <summary> R. Number of available Wi-Fi networks </summary>
        public static readonly AttributeTag WlanAvailableCount = (AttributeTag)0x0D134000;

        /// <summary> Saved Wi-Fi networks's SSIDs - array of Strings </summary>
        public static readonly AttributeTag WlanSavedNetworksSSID0 = (AttributeTag)0x0D135000;
        /// <summary> Array of saved Wi-Fi networks's Network Connection Types </summary>
        public static readonly AttributeTag WlanSavedNetworksConnectionType0 = (AttributeTag)0x0D14A000;
        /// <summary> Array of saved Wi-Fi networks's Security Types </summary>
        public static readonly AttributeTag WlanSavedNetworksSecurityType0 = (AttributeTag)0x0D14B000;
        /// <summary> Number of saved Wi-Fi networks - less than or equal to WlanSavedNetworksSSID.Length </summary>
        public static readonly AttributeTag WlanSavedNetworksCount = (AttributeTag)0x0D136000;

        /// <summary> Current Wi-Fi connection SSID (null when disconnected) </summary>
        public static readonly AttributeTag WlanCurrentSsid = (AttributeTag)0x0D137000;
        /// <summary> Current Wi-Fi connection Network Connection Type </summary>
        public static readonly AttributeTag WlanCurrentConnectionType = (AttributeTag)0x0D138000;
        /// <summary> Current Wi-Fi connection Network Security Type </summary>
        public static readonly AttributeTag WlanCurrentSecurityType = (AttributeTag)0x0D139000;
        /// <summary> Current Wi-Fi connection EAP Type (null when not connected, or if Current Network Security Type is not 802.1X/WPA Enterprise) </summary>
        public static readonly AttributeTag WlanCurrentEapType = (AttributeTag)0x0D13A000;
        /// <summary> Supported Wi-Fi connection EAP Types (eg. EAP-TLS, PEAP-MSCHAP V2) </summary>
        public static readonly AttributeTag WlanSupportedEapTypes = (AttributeTag)0x0D162000;
        /// <summary> Supported Wi-Fi Connection Types (eg. Infrastructure, Ad-Hoc) </summary>
        public static readonly AttributeTag WlanSupportedConnectionTypes = (AttributeTag)0x0D163000;
        /// <summary> Current Wi-Fi connection link quality (0-100%). </summary>
        public static readonly AttributeTag WlanCurrentLinkQuality = (AttributeTag)0x0D13B000;
        /// <summary> Current Wi-Fi connection BSSID </summary>
        public static readonly AttributeTag WlanCurrentBssid = (AttributeTag)0x0D13C000;

        /// <summary> Wi-Fi background scanning is enabled or disabled </summary>
        public static readonly AttributeTag WlanBackgroundScanEnabled = (AttributeTag)0x0D13D000;
        /// <summary> Country code for the current Wifi network connection. </summary>
        public static readonly AttributeTag WlanCountryCode = (AttributeTag)0x0D13E000;

        /// <summary> The Wi-Fi country code has been locked for some reason. Usually this is because a VI has specified a new Wi-Fi country code, but a device is already connected and must be disconnected prior to modifying the country code. </summary>
        public static readonly AttributeTag WlanCountryCodeLockCondition = (AttributeTag)0x0D143000;

        /// <summary> A default statically assigned country code returned to MAX when no country code is applied. </summary>
        public static readonly AttributeTag WlanFactoryCountryCode = (AttributeTag)0x0D149000;
        /// <summary> Current Wi-Fi connection 802.11x channel number </summary>
        public static readonly AttributeTag WlanChannelNumber = (AttributeTag)0x0D13F000;
        /// <summary> Current Wi-Fi connection 802.1x identity </summary>
        public static readonly AttributeTag WlanSecurityIdentity = (AttributeTag)0x0D140000;
        /// <summary> Current Wi-Fi connection network security key </summary>
        public static readonly AttributeTag WlanSecurityKey = (AttributeTag)0x0D141000;
        /// <summary> Current Wi-Fi connection 802.1x client certificate </summary>
        public static readonly AttributeTag WlanClientCertificate = (AttributeTag)0x0D142000;
        /// <summary> Current Wi-Fi Skip Server Certificate Validation </summary>
        public static readonly AttributeTag WlanSkipServerCertificateValidation = (AttributeTag)0x0D161000;
        /// <summary> Array of supported connection types for creating network connections (can contain multiple). </summary>
        public static readonly AttributeTag WlanSupportedCreateConnectionTypes = (AttributeTag)0x0D144000;
        /// <summary> Array of supported ad-hoc mode security types for creating network connection (can contain multiple). </summary>
        public static readonly AttributeTag WlanSupportedCreateAdHocSecurityTypes = (AttributeTag)0x0D145000;
        /// <summary> Array of supported access point mode security types for creating network connection (can contain multiple). </summary>
        public static readonly AttributeTag WlanSupportedCreateAccessPointSecurityTypes = (AttributeTag)0x0D146000;

        /// <summary> Current Wi-Fi connection status. </summary>
        public static readonly AttributeTag WlanConnectionStatus = (AttributeTag)0x0D148000;

        /// <summary> Current Wi-Fi Qos Priority Class. </summary>
        public static readonly AttributeTag WlanQoSPriorityClass = (AttributeTag)0x0D14C000;
        /// <summary> Array of suppoted Wi-Fi Qos Priority Classes</summary>
        public static readonly AttributeTag WlanSupportedQoSPriorityClasses = (AttributeTag)0x0D14D000;
    }
}
