using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Exports the GALTAVO-8501 hardware catalog item to the System Designer
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO8501CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(2, 14627, 31221)]
	public class GALTAVO8501CatalogItem : ICatalogItemExport<XNETUSBDeviceKind>
	{
		/// <summary>
		/// The catalog item's name
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO8501", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

		/// <summary>
		/// Populate the given catalog item builder so that the item represents the GALTAVO-8501 hardware
		/// </summary>
		/// <param name="builder">The builder used to create the actual catalog item for GALTAVO-8501</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// Get the application's helper, to build the root content
			IDeviceHighLevelHelper helper =
				builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

			// Create the root content so that we can create more self/descendant content
			// within it.
			IProcess root = helper.CreateRoot(
				XNETUSBDeviceKind.Name,
				LocalizedStrings.GALTAVO8501,
										"GALTAVO8501",
										null);
			
			// Set the supported reset modes value
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0);

			// Set the supported self test modes value
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);



			// The connector helper builds the ports; the device helper attaches them, so each port
			// belongs to the root device and shows in its SelfAndDescendantContent.
			IConnectorHighLevelHelper connectorHelper= 
				builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

			// The USB connector is the cable link to the host and is the only one marked as input.
			// The last argument is the connector's name.
			IProcess childNode = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
							UsbConnectorCatalogItem.DisplayName, "USB");		
			connectorHelper.SetConnectorDirection(childNode, ConnectorDirection.Upstream);
			helper.AddConnector(root, childNode);

			// The SubD9 port name "CANLSPort" contains "Port", which the discovery service
			// searches for when a device has a single port; keep "Port" in the name when renaming.
			IProcess childNode2 = connectorHelper.CreateInstance("{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANLSPort, "CANLSPort");
			helper.AddConnector(root, childNode2);
		}

	}
}
