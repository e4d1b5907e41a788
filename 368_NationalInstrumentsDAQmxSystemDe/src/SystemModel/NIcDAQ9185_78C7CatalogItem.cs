/*
 * Builds a network chassis entry with four module slots. Build creates the chassis root through a
 * chassis helper and sets discovery values. It then adds a NetworkController subprocess and a
 * bidirectional network interface, and finally adds the slots one by one. Detection metadata here
 * is Simultaneous, unlike the None used by the module and accessory entries.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	[ExportItemToCatalog(typeof(NIcDAQ9185_78C7CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(6, 14627, 30919)]
	[WithHardwareDetectionMetadata(HardwareDetection.Simultaneous)]
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	public class NIcDAQ9185_78C7CatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
	{
		
		public void Build(ICatalogItemBuilder builder)
		{
			IChassisHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
			IProcess chassisProcess = highLevelHelper.CreateRoot(CompactDAQNetworkChassisKind.Name, LocalizedStrings.CompactDAQChassis, "NIcDAQ9185_78C7", null);
			builder.SetValue<int>(chassisProcess, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(chassisProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(chassisProcess, DiscoverySymbols.SupportsSelfCalibration, false);
			builder.CreateSubprocess<NetworkControllerKind>(chassisProcess, "NetworkController");
			// The line after this one marks the interface process returned here as configurable,
			// not the chassis root, so that call must come after this one.
			IProcess networkInterface = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>().AddNetworkInterface(chassisProcess, null, ConnectorDirection.Bidirectional);
			builder.SetValue<bool>(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, true);
			// Each slot gets a name SlotN, a 1-based index N and a list with one connector named
			// SlotNConnector. That connector uses the definition string the module entries put on
			// their cSeries connectors; for example, Slot1 uses index 1 and Slot1Connector.
			highLevelHelper.AddSlot(chassisProcess, "Slot1", 1, new List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot1Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
			});
			highLevelHelper.AddSlot(chassisProcess, "Slot2", 2, new List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot2Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
			});
			highLevelHelper.AddSlot(chassisProcess, "Slot3", 3, new List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot3Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
			});
			// This is the fourth and last slot, and adding a slot means another call with the next
			// index and matching names.
			highLevelHelper.AddSlot(chassisProcess, "Slot4", 4, new List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot4Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
			});
		}
		
		public static readonly XName Name = XName.Get("NIcDAQ9185_78C7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
