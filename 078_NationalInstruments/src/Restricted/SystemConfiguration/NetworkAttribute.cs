/*
 * Holds the integer identifiers for network adapter, TCP/IP, EtherCAT and wireless attributes as
 * constants, with every value distinct inside this class. Being const, each value is compiled into
 * the code that uses it, so a changed number reaches that code only after it is rebuilt.
 * Declaration order does not follow numeric order, so the position of a new entry says nothing
 * about its value.
 */
namespace NationalInstruments.Restricted.SystemConfiguration
{
	internal static class NetworkAttribute
	{
		internal const int WirelessNetworkSelection = 218173440;

		internal const int AdapterMode = 219160576;

		internal const int SupportedAdapterModes = 219164672;

		internal const int MACAddress = 219168768;

		internal const int TcpIPRequestMode = 219172864;

		internal const int TcpSupportedIPRequestModes = 219176960;

		internal const int TcpIPv4Address0 = 219181056;

		internal const int TcpIPv4AddressCount = 219185152;

		internal const int TcpIPv4Subnet = 219189248;

		internal const int TcpIPv4Gateway = 219193344;

		internal const int TcpIPv4DnsServer = 219197440;

		internal const int TcpIPv6Address0 = 219201536;

		internal const int TcpIPv6Gateway = 219205632;

		internal const int TcpIPv6DnsServer = 219209728;

		internal const int TcpPreferredLinkSpeed = 219213824;

		internal const int TcpSupportedLinkSpeeds = 219217920;

		internal const int TcpCurrentLinkSpeed = 219222016;

		internal const int TcpIsAutoCrossover = 219226112;

		internal const int TcpRequestPreviousIP = 219230208;

		/// <summary>
		/// TcpRequestPreviousIP is 219230208 and this is 219238400; the value between them,
		/// 219234304, is SystemAttribute.TcpFullDnsName.
		/// </summary>
		internal const int TcpLeaseObtainedTime = 219238400;

		internal const int TcpLeaseExpireTime = 219242496;

		internal const int TcpMaxTransmissionUnit = 219246592;

		internal const int TcpSupportedPacketDetection = 219254784;

		internal const int TcpCurrentPacketDetection = 219258880;

		internal const int TcpPollingInterval = 219262976;

		/// <summary>
		/// Declared after TcpPollingInterval, yet its value 219250688 falls between
		/// TcpMaxTransmissionUnit (219246592) and TcpSupportedPacketDetection (219254784).
		/// </summary>
		internal const int EtherCATMasterID = 219250688;

		/// <summary>
		/// 219500544 falls between SystemAttribute.MemoryVirtFree (219496448) and
		/// SystemAttribute.SystemConfigurationAccess (219504640), far from EtherCATMasterID.
		/// </summary>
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

		internal const int WlanAvailableLinkSpeed0 = 219361280;

		/// <summary>
		/// Obsolete without the error flag, so any use still compiles but raises a warning that
		/// shows this message.
		/// </summary>
		[System.Obsolete("WlanAvailableEapType0 is no longer supported")]
		internal const int WlanAvailableEapType0 = 219348992;

		internal const int WlanSavedNetworksCount = 219373568;

		internal const int WlanSavedNetworksSsid0 = 219369472;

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
		/// Same value as SystemAttribute.SafeModeVersion, so the number alone does not tell the two
		/// apart; code must know which class the identifier came from.
		/// </summary>
		internal const int WlanActualChannelNumber = 219676672;

		/// <summary>
		/// Shares 219684864 with SystemAttribute.ActualConnectedAddress.
		/// </summary>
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

		/// <summary>
		/// Shares 219680768 with SystemAttribute.BootFlow.
		/// </summary>
		internal const int WlanIndoorUseOnly = 219680768;

		/// <summary>
		/// Shares 219688960 with SystemAttribute.ActualConnectedScheme.
		/// </summary>
		internal const int WlanSupportedCountryCodes = 219688960;

		/// <summary>
		/// This constant and the two after it hold the largest values in the class, starting at
		/// 219938816, and are declared apart from the IPv6 members above.
		/// </summary>
		internal const int TcpIPv6AddressCount = 219938816;

		internal const int TcpIPv6SubnetPrefix0 = 219942912;

		internal const int TcpIPv6ZoneIndex = 219947008;
	}
}
