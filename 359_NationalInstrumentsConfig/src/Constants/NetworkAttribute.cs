/*
 * Defines the numeric tags that address network adapter settings through the system API's
 * AttributeTag type, split into a general network section and a wireless section. Every tag is
 * formed the same way: 13 shifted into the top byte, OR'd with a distinct low value, so only the
 * low bits tell tags apart. Several renamed tags keep their old name as an Obsolete field holding
 * the identical value, so code using either name refers to one attribute. The class holds only
 * read-only values and has no methods.
 */
using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Constants
{
	/// <summary>
	/// A static class declared without an access modifier is internal, so these tags are visible
	/// only inside this assembly. Because the fields are static readonly rather than const, they
	/// are set when the type initializes and can't serve as switch case labels or attribute
	/// arguments.
	/// </summary>
	static class NetworkAttribute
	{
		#region Network
		/// <summary>
		/// Worked value: 13 &lt;&lt; 24 is 0x0D000000, and OR'ing 0x00011000 gives 0x0D011000. The
		/// OR never carries into the top byte, because every low value in this class stays below
		/// 0x01000000.
		/// </summary>
		public static readonly AttributeTag WirelessNetworkSelection = (AttributeTag)(13 << 24 | 0x00011000);
		public static readonly AttributeTag AdapterMode = (AttributeTag)(13 << 24 | 0x00102000);
		public static readonly AttributeTag SupportedAdapterModes = (AttributeTag)(13 << 24 | 0x00103000);
		public static readonly AttributeTag MACAddress = (AttributeTag)(13 << 24 | 0x00104000);

		// TcpIP
		public static readonly AttributeTag TcpIPRequestMode = (AttributeTag)(13 << 24 | 0x00105000);
		public static readonly AttributeTag TcpSupportedIPRequestModes = (AttributeTag)(13 << 24 | 0x00106000);
        /// <summary>
        /// This obsolete alias shares 0x00106000 with TcpSupportedIPRequestModes, so both names
        /// denote one attribute and using the old name only adds a compiler warning.
        /// </summary>
        [Obsolete("TcpSupportedIPRequestMode has been renamed to TcpSupportedIPRequestModes")]
		public static readonly AttributeTag TcpSupportedIPRequestMode = (AttributeTag)(13 << 24 | 0x00106000);
		public static readonly AttributeTag TcpIPv4Address0 = (AttributeTag)(13 << 24 | 0x00107000);
		public static readonly AttributeTag TcpIPv4AddressCount = (AttributeTag)(13 << 24 | 0x00108000);
		public static readonly AttributeTag TcpIPv4Subnet = (AttributeTag)(13 << 24 | 0x00109000);
		public static readonly AttributeTag TcpIPv4Gateway = (AttributeTag)(13 << 24 | 0x0010A000);
		public static readonly AttributeTag TcpIPv4DnsServer = (AttributeTag)(13 << 24 | 0x0010B000);
		public static readonly AttributeTag TcpIPv6Address = (AttributeTag)(13 << 24 | 0x0010C000);
		public static readonly AttributeTag TcpIPv6Gateway = (AttributeTag)(13 << 24 | 0x0010D000);
		public static readonly AttributeTag TcpIPv6DnsServer = (AttributeTag)(13 << 24 | 0x0010E000);

        // Tcp link and packet info
        public static readonly AttributeTag TcpPreferredLinkSpeed = (AttributeTag)(13 << 24 | 0x0010F000);
        public static readonly AttributeTag TcpSupportedLinkSpeeds = (AttributeTag)(13 << 24 | 0x00110000);
        public static readonly AttributeTag TcpCurrentLinkSpeed = (AttributeTag)(13 << 24 | 0x00111000);
        public static readonly AttributeTag TcpIsAutoCrossover = (AttributeTag)(13 << 24 | 0x00112000);

        /// <summary>
        /// The low values here go from 0x00113000 to 0x00115000; no field in this class uses
        /// 0x00114000, and 0x00118000 is taken by EtherCATMasterID further down. A new tag
        /// therefore has to be checked against every field, not just its neighbours.
        /// </summary>
        public static readonly AttributeTag TcpRequestPreviousIP = (AttributeTag)(13 << 24 | 0x00113000);
        public static readonly AttributeTag TcpLeaseObtainedTime = (AttributeTag)(13 << 24 | 0x00115000);
        public static readonly AttributeTag TcpLeaseExpireTime = (AttributeTag)(13 << 24 | 0x00116000);

        public static readonly AttributeTag TcpMaxTransmissionUnit = (AttributeTag)(13 << 24 | 0x00117000);

        public static readonly AttributeTag TcpSupportedPacketDetection = (AttributeTag)(13 << 24 | 0x00119000);
        public static readonly AttributeTag TcpCurrentPacketDetection = (AttributeTag)(13 << 24 | 0x0011A000);
        public static readonly AttributeTag TcpPollingInterval = (AttributeTag)(13 << 24 | 0x0011B000);

		// Ethernet
	    public static readonly AttributeTag EtherCATMasterID = (AttributeTag)(13 << 24 | 0x00118000);
        public static readonly AttributeTag EtherCATMasterRedundancy = (AttributeTag)(13 << 24 | 0x00155000);

		public static readonly AttributeTag AdapterIsPrimary = (AttributeTag)(13 << 24 | 0x00126000);
        public static readonly AttributeTag AdapterType = (AttributeTag)(13 << 24 | 0x0012C000);
		#endregion

		#region Wireless
		public static readonly AttributeTag WlanAvailableCount = (AttributeTag)(13 << 24 | 0x00134000);
		 
        public static readonly AttributeTag WlanAvailableSsid0 = (AttributeTag)(13 << 24 | 0x0012D000);
        /// <summary>
        /// The wireless tags are likewise out of numeric order; this one at 0x00147000 sits among
        /// tags in the 0x0012D000 to 0x00133000 range.
        /// </summary>
        public static readonly AttributeTag WlanAvailableBssid0 = (AttributeTag)(13 << 24 | 0x00147000);
        public static readonly AttributeTag WlanAvailableConnectionType0 = (AttributeTag)(13 << 24 | 0x0012E000);
        public static readonly AttributeTag WlanAvailableSecurityType0 = (AttributeTag)(13 << 24 | 0x0012F000);
        /// <summary>
        /// The low bits skip 0x00130000 (the obsolete WlanAvailableEapType0 below) between WlanAvailableSecurityType0 and this tag.
        /// </summary>
        public static readonly AttributeTag WlanAvailableLinkQuality0 = (AttributeTag)(13 << 24 | 0x00131000);
        public static readonly AttributeTag WlanAvailableActualChannelNumber0 = (AttributeTag)(13 << 24 | 0x00132000);
        /// <summary>
        /// Alias of WlanAvailableActualChannelNumber0 with the same 0x00132000 value.
        /// </summary>
        [Obsolete("WlanAvailableChannelNumber0 has been renamed to WlanAvailableActualChannelNumber0")]
	    public static readonly AttributeTag WlanAvailableChannelNumber0 = (AttributeTag)(13 << 24 | 0x00132000);
        public static readonly AttributeTag WlanAvailableLinkSpeed0 = (AttributeTag)(13 << 24 | 0x00133000);
        /// <summary>
        /// Unlike the renamed aliases, this obsolete tag has its own value, 0x00130000, which no
        /// current tag in this class reuses.
        /// </summary>
        [Obsolete("WlanAvailableEapType0 is no longer supported")]
		public static readonly AttributeTag WlanAvailableEapType0 = (AttributeTag)(13 << 24 | 0x00130000);

		public static readonly AttributeTag WlanSavedNetworksCount = (AttributeTag)(13 << 24 | 0x00136000);
		public static readonly AttributeTag WlanSavedNetworksSsid0  = (AttributeTag)(13 << 24 | 0x00135000);
        /// <summary>
        /// Same value as WlanSavedNetworksSsid0; the two names differ only in the capitalisation of
        /// the name.
        /// </summary>
        [Obsolete("WlanSavedNetworksSSID0 has been renamed to WlanSavedNetworksSsid0")]
		public static readonly AttributeTag WlanSavedNetworksSSID0 = (AttributeTag)(13 << 24 | 0x00135000);
		public static readonly AttributeTag WlanSavedNetworksConnectionType0 = (AttributeTag)(13 << 24 | 0x0014A000);
		public static readonly AttributeTag WlanSavedNetworksSecurityType0 = (AttributeTag)(13 << 24 | 0x0014B000);

		public static readonly AttributeTag WlanCurrentSsid  = (AttributeTag)(13 << 24 | 0x00137000);
		public static readonly AttributeTag WlanCurrentBssid = (AttributeTag)(13 << 24 | 0x0013C000);
		public static readonly AttributeTag WlanCurrentConnectionType = (AttributeTag)(13 << 24 | 0x00138000);
		public static readonly AttributeTag WlanCurrentSecurityType = (AttributeTag)(13 << 24 | 0x00139000);
		public static readonly AttributeTag WlanCurrentEapType  = (AttributeTag)(13 << 24 | 0x0013A000);
		public static readonly AttributeTag WlanCurrentLinkQuality = (AttributeTag)(13 << 24 | 0x0013B000);

        public static readonly AttributeTag WlanPreferredChannelNumber = (AttributeTag)(13 << 24 | 0x0013F000);
        /// <summary>
        /// Same value as WlanPreferredChannelNumber (0x0013F000), while WlanActualChannelNumber
        /// below is a separate tag.
        /// </summary>
        [Obsolete("WlanChannelNumber has been renamed to WlanPreferredChannelNumber")]
	    public static readonly AttributeTag WlanChannelNumber = (AttributeTag)(13 << 24 | 0x0013F000);
        /// <summary>
        /// 0x00180000 and 0x00182000 leave a gap that WlanIndoorUseOnly (0x00181000) fills near the
        /// end of the class.
        /// </summary>
        public static readonly AttributeTag WlanActualChannelNumber = (AttributeTag)(13 << 24 | 0x00180000);
        public static readonly AttributeTag WlanSupportedChannelNumbers = (AttributeTag)(13 << 24 | 0x00182000);

		public static readonly AttributeTag WlanSupportedEapTypes = (AttributeTag)(13 << 24 | 0x00162000);
		public static readonly AttributeTag WlanSupportedConnectionTypes = (AttributeTag)(13 << 24 | 0x00163000);

		public static readonly AttributeTag WlanBackgroundScanEnabled = (AttributeTag)(13 << 24 | 0x0013D000);

		public static readonly AttributeTag WlanCountryCode = (AttributeTag)(13 << 24 | 0x0013E000);
		public static readonly AttributeTag WlanCountryCodeLockCondition = (AttributeTag)(13 << 24 | 0x00143000);

		public static readonly AttributeTag WlanFactoryCountryCode = (AttributeTag)(13 << 24 | 0x00149000);

		public static readonly AttributeTag WlanSecurityIdentity = (AttributeTag)(13 << 24 | 0x00140000);
		public static readonly AttributeTag WlanSecurityKey = (AttributeTag)(13 << 24 | 0x00141000);
		public static readonly AttributeTag WlanClientCertificate = (AttributeTag)(13 << 24 | 0x00142000);

        public static readonly AttributeTag WlanSkipServerCertificateValidation = (AttributeTag)(13 << 24 | 0x00161000);

		public static readonly AttributeTag WlanSupportedCreateConnectionTypes = (AttributeTag)(13 << 24 | 0x00144000);
		public static readonly AttributeTag WlanSupportedCreateAdHocSecurityTypes = (AttributeTag)(13 << 24 | 0x00145000); 
		public static readonly AttributeTag WlanSupportedCreateAccessPointSecurityTypes = (AttributeTag)(13 << 24 | 0x00146000);

		public static readonly AttributeTag WlanConnectionStatus = (AttributeTag)(13 << 24 | 0x00148000);
		public static readonly AttributeTag WlanQoSPriorityClass = (AttributeTag)(13 << 24 | 0x0014C000); 
		public static readonly AttributeTag WlanSupportedQoSPriorityClasses = (AttributeTag)(13 << 24 | 0x0014D000);

		public static readonly AttributeTag WlanIndoorUseOnly = (AttributeTag)(13 << 24 | 0x00181000);
		/// <summary>
		/// 0x00183000 is the highest low value in the class. Because the values are spread out of
		/// order, a new tag placed past it still has to be checked against all the others.
		/// </summary>
		public static readonly AttributeTag WlanSupportedCountryCodes = (AttributeTag)(13 << 24 | 0x00183000);  
		#endregion
	} 
}
