/*
 * Describes a single-slot USB CompactDAQ chassis for the catalog. Build uses the chassis helper to
 * create a CompactDAQUSBChassisKind root and stores its reset, self-test and self-calibration
 * settings. It attaches an upstream USB connector built with the connector helper. It then adds
 * one slot, Slot1, whose connector list holds a single connector of the CompactDAQ definition
 * type, the same type the C Series module items declare.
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
	[ExportItemToCatalog(typeof(NIUSBDAQDevice_75F1CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(2, 14627, 30193)]
	[WithHardwareDetectionMetadata(HardwareDetection.Supported)]
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	public class NIUSBDAQDevice_75F1CatalogItem : ICatalogItemExport<CompactDAQUSBChassisKind>
	{
		// Catalog identity; the local name matches the string given to CreateRoot.
		public static readonly XName Name = XName.Get("NIUSBDAQDevice_75F1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		public void Build(ICatalogItemBuilder builder)
		{
			IChassisHighLevelHelper catalogHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
			// The root is labeled with the generic localized Device string.
			IProcess rootInstance = catalogHelper.CreateRoot(CompactDAQUSBChassisKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.Device, "NIUSBDAQDevice_75F1", null);

			builder.SetValue(rootInstance, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(rootInstance, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
			// Self-calibration is recorded as not supported for this chassis.
			builder.SetValue(rootInstance, DiscoverySymbols.SupportsSelfCalibration, false);
			
			IConnectorHighLevelHelper connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// Built as a separate process of the shared USB connector type, labeled USB, and set
			// to Upstream before it is attached.
			IProcess connector0Instance = connectorHighLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName, "USB");
			connectorHighLevelHelper.SetConnectorDirection(connector0Instance, ConnectorDirection.Upstream);
			
			catalogHelper.AddConnector(rootInstance, connector0Instance);

			// The slot takes a list of accepted connectors; here the list has one entry.
			List<SlotConnectorInfo> slot1Connectors = new List<SlotConnectorInfo>();
			slot1Connectors.Add(new SlotConnectorInfo("Slot1Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			
			// Adds the slot named Slot1 at index 1, carrying the connector list built above.
			catalogHelper.AddSlot(rootInstance, "Slot1", 1, slot1Connectors);
		}
	}
}
