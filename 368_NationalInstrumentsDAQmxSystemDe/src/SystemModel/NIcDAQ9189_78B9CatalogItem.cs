/*
 * Builds a network chassis entry with eight module slots, following the same steps as the
 * four-slot NIcDAQ9185_78C7 entry. It creates a chassis root from the chassis helper and sets
 * discovery values. It then adds a NetworkController subprocess, a bidirectional network interface
 * flagged as configurable, and one AddSlot call per slot. Only the identifier strings, the last
 * hardware identifier value and the slot count differ.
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
	/// <summary>
	/// Unlike the module entries, no module metadata is attached, and detection is Simultaneous.
	/// </summary>
	[ExportItemToCatalog(typeof(NIcDAQ9189_78B9CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(6, 14627, 30905)]
	[WithHardwareDetectionMetadata(HardwareDetection.Simultaneous)]
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	public class NIcDAQ9189_78B9CatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
	{
		
		public void Build(ICatalogItemBuilder builder)
		{
			IChassisHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
			IProcess chassisProcess = highLevelHelper.CreateRoot(CompactDAQNetworkChassisKind.Name, LocalizedStrings.CompactDAQChassis, "NIcDAQ9189_78B9", null);
			builder.SetValue<int>(chassisProcess, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(chassisProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(chassisProcess, DiscoverySymbols.SupportsSelfCalibration, false);
			builder.CreateSubprocess<NetworkControllerKind>(chassisProcess, "NetworkController");
			// The returned interface process, not the chassis root, receives the configuration
			// flag on the next line.
			IProcess networkInterface = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>().AddNetworkInterface(chassisProcess, null, ConnectorDirection.Bidirectional);
			builder.SetValue<bool>(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, true);
			// Slots run from index 1 to 8, and each index appears in three places: the slot name,
			// the number argument and the connector name, for example Slot5, 5 and Slot5Connector.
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
			highLevelHelper.AddSlot(chassisProcess, "Slot4", 4, new List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot4Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
			});
			// Slots 5 to 8 are what this entry adds beyond the four-slot chassis, and each
			// connector still uses the module definition string.
			highLevelHelper.AddSlot(chassisProcess, "Slot5", 5, new List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot5Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
			});
			highLevelHelper.AddSlot(chassisProcess, "Slot6", 6, new List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot6Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
			});
			highLevelHelper.AddSlot(chassisProcess, "Slot7", 7, new List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot7Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
			});
			// This is the eighth and last slot; keep the name, index and connector name in step if
			// the count changes.
			highLevelHelper.AddSlot(chassisProcess, "Slot8", 8, new List<SlotConnectorInfo>
			{
				new SlotConnectorInfo("Slot8Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
			});
		}
		
		// The local name equals the identifier passed to CreateRoot above.
		public static readonly XName Name = XName.Get("NIcDAQ9189_78B9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
