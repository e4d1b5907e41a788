/*
 * Describes a single-slot USB CompactDAQ chassis for the catalog. Build creates a
 * CompactDAQUSBChassisKind root, records reset, self-test and self-calibration settings, and
 * attaches an upstream USB connector. It then adds Slot1 with one connector of the CompactDAQ
 * definition type, the type the C Series module items declare. Apart from its name, label,
 * identifier, license list and access level, it records the same values as NIUSBDAQDevice_75F1.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;
using DiscoverySymbols = NationalInstruments.SystemManagement.DiscoverySymbols;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Exported with Internal access, while NIUSBDAQDevice_75F1 is exported as Public.
	/// </summary>
	[ExportItemToCatalog(typeof(NIcDAQ9171_75F0CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(2, 14627, 30192)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	public class NIcDAQ9171_75F0CatalogItem : ICatalogItemExport<CompactDAQUSBChassisKind>
	{
		// Catalog identity; the local name matches the string given to CreateRoot.
		public static readonly XName Name = XName.Get("NIcDAQ9171_75F0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
			IChassisHighLevelHelper catalogHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
			// The root is labeled with the localized CompactDAQ chassis string.
			IProcess rootInstance = catalogHelper.CreateRoot(CompactDAQUSBChassisKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.CompactDAQChassis, "NIcDAQ9171_75F0", null);

			builder.SetValue(rootInstance, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(rootInstance, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
			// Self-calibration is recorded as false, as for the other chassis and module items.
			builder.SetValue(rootInstance, DiscoverySymbols.SupportsSelfCalibration, false);
			
			IConnectorHighLevelHelper connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The USB port is its own process of the shared USB connector type and gets the
			// Upstream direction before AddConnector links it to the root.
			IProcess connector0Instance = connectorHighLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName, "USB");
			connectorHighLevelHelper.SetConnectorDirection(connector0Instance, ConnectorDirection.Upstream);
			
			catalogHelper.AddConnector(rootInstance, connector0Instance);

			List<SlotConnectorInfo> slot1Connectors = new List<SlotConnectorInfo>();
			// The single accepted connector is named Slot1Connector and uses the CompactDAQ
			// definition type name.
			slot1Connectors.Add(new SlotConnectorInfo("Slot1Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			
			// Creates Slot1 at index 1 from the one-entry connector list.
			catalogHelper.AddSlot(rootInstance, "Slot1", 1, slot1Connectors);
		}
	}
}
