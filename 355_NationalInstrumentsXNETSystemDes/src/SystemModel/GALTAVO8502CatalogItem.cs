using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Exports the GALTAVO-8502 hardware catalog item to the System Designer
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO8502CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(2, 14627, 30878)]
	public class GALTAVO8502CatalogItem : ICatalogItemExport<XNETUSBDeviceKind>
	{
		/// <summary>
		/// The catalog item's name
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO8502", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Populate the given catalog item builder so that the item represents the GALTAVO-8502 hardware
		/// </summary>
		/// <param name="builder">The builder used to create the actual catalog item for GALTAVO-8502</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// Get the application's helper, to build the root content
			IDeviceHighLevelHelper helper =
				builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

			// Create the root content so that we can create more self/descendant content
			// within it.
			IProcess root = helper.CreateRoot(
										XNETUSBDeviceKind.Name,
										LocalizedStrings.GALTAVO8502,
										"GALTAVO8502",
										null);

			// Set the supported reset modes value
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0);

			// Set the supported self test modes value
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);



			// Connectors are built and attached in a fixed order: USB input first, then the bus
			// port.
			IConnectorHighLevelHelper connectorHelper = 
				builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

			// The USB connector is the device's only input. The last argument is the connector's
			// name.
			IProcess childNode = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
							UsbConnectorCatalogItem.DisplayName, "USB");		
			connectorHelper.SetConnectorDirection(childNode, ConnectorDirection.Upstream);
			helper.AddConnector(root, childNode);

			// The single port's name must contain "Port"; with only one port, discovery matches
			// any connector name containing it, whatever the slot number.
			IProcess childNode2 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANHSPort, "CANHSPort");
			helper.AddConnector(root, childNode2);
		}

	}
}
