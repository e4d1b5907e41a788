using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Defines XNET symbols.
	/// </summary>
    [ExportSymbols("http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel")]
    public sealed class XNETSymbols : SymbolsExport
    {
        /// <summary>
        /// Every symbol here lives in the namespace given to ExportSymbols. A different namespace
        /// would store properties under names the export does not cover. The interface list
        /// defaults to "{0}", the port number to 1 and the protocol to CAN.
        /// </summary>
        private readonly static XNamespace XmlNamespace = "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel";

		/// <summary>
		/// XNET interface list property.
		/// </summary>
		public static readonly DynamicPropertySymbol<string> XNET_interfaceList =
			DynamicPropertySymbol.CreateBuilder<string>
				("XNET_interfaceList", XmlNamespace).WithDefaultValue("{0}")
				.WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

		/// <summary>
		/// XNET port number property.
		/// </summary>
		public static readonly DynamicPropertySymbol<int> XNET_PortNumber =
			DynamicPropertySymbol.CreateBuilder<int>
				("XNET_PortNumber", XmlNamespace).WithDefaultValue(1)
				.WithSerializer(PropertySerializers.IntegerSerializer).ToSymbol();

		/// <summary>
		/// XNet protocol property.
		/// </summary>
		public static readonly DynamicPropertySymbol<XNET_ProtocolEnum> XNET_Protocol =
			DynamicPropertySymbol.CreateBuilder<XNET_ProtocolEnum>
				("XNET_Protocol", XmlNamespace).WithDefaultValue(XNET_ProtocolEnum.CAN)
				.WithSerializer(PropertySerializers.CreateEnumSerializer<XNET_ProtocolEnum>())
				.ToSymbol();

		/// <summary>
		/// Whether the module's Ethernet ports take more than one link speed (the PXIe-8523's catalog item sets it).
		/// </summary>
		public static readonly DynamicPropertySymbol<bool> XNET_EnetSupportsMultipleLinkSpeeds =
			DynamicPropertySymbol.CreateBuilder<bool>
				("XNET_EnetSupportsMultipleLinkSpeeds", XmlNamespace).WithDefaultValue(false)
				.WithSerializer(PropertySerializers.BooleanSerializer).ToSymbol();

		/// <summary>
		/// The Ethernet link speed configured for the module.
		/// </summary>
		public static readonly DynamicPropertySymbol<XNET_EnetLinkSpeedEnum> XNET_EnetLinkSpeedConfigured =
			DynamicPropertySymbol.CreateBuilder<XNET_EnetLinkSpeedEnum>
				("XNET_EnetLinkSpeedConfigured", XmlNamespace).WithDefaultValue(XNET_EnetLinkSpeedEnum.LinkDown)
				.WithSerializer(PropertySerializers.CreateEnumSerializer<XNET_EnetLinkSpeedEnum>())
				.ToSymbol();

		/// <summary>
		/// The Ethernet link speed of the module.
		/// </summary>
		public static readonly DynamicPropertySymbol<XNET_EnetLinkSpeedEnum> XNET_EnetLinkSpeed =
			DynamicPropertySymbol.CreateBuilder<XNET_EnetLinkSpeedEnum>
				("XNET_EnetLinkSpeed", XmlNamespace).WithDefaultValue(XNET_EnetLinkSpeedEnum.LinkDown)
				.WithSerializer(PropertySerializers.CreateEnumSerializer<XNET_EnetLinkSpeedEnum>())
				.ToSymbol();

		/// <summary>
		/// The name of the network adapter of an Automotive Ethernet port.
		/// </summary>
		public static readonly DynamicPropertySymbol<string> XNET_EnetAdapterName =
			DynamicPropertySymbol.CreateBuilder<string>
				("XNET_EnetAdapterName", XmlNamespace).WithDefaultValue(string.Empty)
				.WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

		/// <summary>
		/// The description of the network adapter of an Automotive Ethernet port.
		/// </summary>
		public static readonly DynamicPropertySymbol<string> XNET_EnetAdapterDescription =
			DynamicPropertySymbol.CreateBuilder<string>
				("XNET_EnetAdapterDescription", XmlNamespace).WithDefaultValue(string.Empty)
				.WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

		/// <summary>
		/// The MAC address of an Automotive Ethernet port.
		/// </summary>
		public static readonly DynamicPropertySymbol<string> XNET_EnetMacAddress =
			DynamicPropertySymbol.CreateBuilder<string>
				("XNET_EnetMacAddress", XmlNamespace).WithDefaultValue(string.Empty)
				.WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

		/// <summary>
		/// The IP address of an Automotive Ethernet port.
		/// </summary>
		public static readonly DynamicPropertySymbol<string> XNET_EnetIPAddress =
			DynamicPropertySymbol.CreateBuilder<string>
				("XNET_EnetIPAddress", XmlNamespace).WithDefaultValue(string.Empty)
				.WithSerializer(PropertySerializers.StringSerializer).ToSymbol();

		/// <summary>
		/// The mode of an Automotive Ethernet port (direct or TAP).
		/// </summary>
		public static readonly DynamicPropertySymbol<XNET_EnetPortModeEnum> XNET_EnetPortMode =
			DynamicPropertySymbol.CreateBuilder<XNET_EnetPortModeEnum>
				("XNET_EnetPortMode", XmlNamespace).WithDefaultValue(XNET_EnetPortModeEnum.Direct)
				.WithSerializer(PropertySerializers.CreateEnumSerializer<XNET_EnetPortModeEnum>())
				.ToSymbol();

		/// <summary>
		/// The PHY state of an Automotive Ethernet port (master or slave).
		/// </summary>
		public static readonly DynamicPropertySymbol<XNET_EnetPhyStateEnum> XNET_EnetPhyState =
			DynamicPropertySymbol.CreateBuilder<XNET_EnetPhyStateEnum>
				("XNET_EnetPhyState", XmlNamespace).WithDefaultValue(XNET_EnetPhyStateEnum.Slave)
				.WithSerializer(PropertySerializers.CreateEnumSerializer<XNET_EnetPhyStateEnum>())
				.ToSymbol();
	}
}
