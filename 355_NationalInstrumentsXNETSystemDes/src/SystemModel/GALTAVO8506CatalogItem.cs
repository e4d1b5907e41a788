using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Exports the GALTAVO-8506 hardware catalog item to the System Designer
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO8506CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(2, 14627, 30879)]
	public class GALTAVO8506CatalogItem : ICatalogItemExport<XNETUSBDeviceKind>
	{
		/// <summary>
		/// The catalog item's name
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO8506", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Populate the given catalog item builder so that the item represents the GALTAVO-8506 hardware
		/// </summary>
		/// <param name="builder">The builder used to create the actual catalog item for GALTAVO-8506</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// Get the application's helper, to build the root content
			IDeviceHighLevelHelper helper =
				builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

			// Create the root content so that we can create more self/descendant content
			// within it.
			IProcess root = helper.CreateRoot(
										XNETUSBDeviceKind.Name,
										LocalizedStrings.GALTAVO8506,
										"GALTAVO8506",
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

			// With only one port, discovery matches any connector name containing "Port", so
			// "LINPort" must keep that text.
			IProcess childNode2 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.LINPort, "LINPort");
			helper.AddConnector(root, childNode2);
		}

	}
}
