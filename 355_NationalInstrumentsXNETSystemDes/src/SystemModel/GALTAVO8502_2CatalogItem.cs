using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Exports the GALTAVO-8502(2) hardware catalog item to the System Designer
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO8502_2CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(2, 14627, 30361)]
	public class GALTAVO8502_2CatalogItem : ICatalogItemExport<XNETUSBDeviceKind>
	{
		/// <summary>
		/// The catalog item's name
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO8502_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Populate the given catalog item builder so that the item represents the GALTAVO-8502(2) hardware
		/// </summary>
		/// <param name="builder">The builder used to create the actual catalog item for GALTAVO-8502(2)</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// Get the application's helper, to build the root content
			IDeviceHighLevelHelper helper =
				builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

			// Create the root content so that we can create more self/descendant content
			// within it.
			IProcess root = helper.CreateRoot(
				XNETUSBDeviceKind.Name,
				LocalizedStrings.GALTAVO8502_2,
										"GALTAVO8502_2",
										null);

			// Set the supported reset modes value
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0);

			// Set the supported self test modes value
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);



			// Connectors are built and attached in a fixed order: USB input first, then the bus
			// ports.
			IConnectorHighLevelHelper connectorHelper = 
				builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

			// The USB connector is the device's only input. The last argument is the connector's
			// name.
			IProcess childNode = connectorHelper.CreateInstance(
							"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
							UsbConnectorCatalogItem.DisplayName,
							"USB");		
			connectorHelper.SetConnectorDirection(childNode, ConnectorDirection.Upstream);
			helper.AddConnector(root, childNode);

			// Discovery finds this port by "Port" plus slot number 1, so keep the suffix
			// "CANHSPort1".
			IProcess childNode2 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANHSPort1, "CANHSPort1");
			helper.AddConnector(root, childNode2);

			// A cable reporting slot number 2 is matched to "CANHSPort2" by its suffix.
			IProcess childNode3 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANHSPort2, "CANHSPort2");
			helper.AddConnector(root, childNode3);
		}

	}
}
