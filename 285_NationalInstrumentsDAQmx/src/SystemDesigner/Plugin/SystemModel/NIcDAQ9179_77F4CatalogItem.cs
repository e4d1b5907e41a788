/*
 * Describes a CompactDAQ USB chassis for the catalog. Build creates the root through a chassis
 * helper and stores reset, self-test and self-calibration settings on it. It then builds a USB
 * connector through a separate connector helper, sets its direction and attaches it to the root.
 * Finally it adds fourteen slots in ascending order of position. Each slot carries one connector
 * whose definition name is the CompactDAQDefinition string that the C Series module items give
 * their module connector.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	using NationalInstruments;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Xml.Linq;

	/// <summary>
	/// Exports the NIcDAQ9179_77F4 catalog item
	/// </summary>
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIcDAQ9179_77F4CatalogItem), AccessModifier = CatalogAccessModifier.FriendInternal)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(2, 14627, 30708)]
	[PartMetadata("LicenseIdentifier", new string[] {
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Offline)]
	public class NIcDAQ9179_77F4CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQUSBChassisKind>
	{
	    // The local part equals the identifier passed to CreateRoot. XName instances are atomized,
	    // so names with the same namespace and local part compare equal by reference.
	    public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIcDAQ9179_77F4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	    // Builds a USB chassis with one upstream USB connector and fourteen module slots, numbered
	    // 1 to 14.
	    public void Build(ICatalogItemBuilder builder)
	    {
	        var hardwareDiscoveryHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IChassisHighLevelHelper>();
	        // This call has no trailing count argument, unlike the module items. The returned root
	        // receives every value, the connector and every slot below.
	        var root = hardwareDiscoveryHelper.CreateRoot(
	            CompactDAQUSBChassisKind.Name,
	            LocalizedStrings.CompactDAQChassis,
	            "NIcDAQ9179_77F4",
	            null);
	        // The enum members are stored as ints, and self calibration is stored as false, the
	        // same three settings as the module and accessory items.
	        builder.SetValue(root,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes,
	            (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
	        builder.SetValue(root,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes,
	            (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
	        builder.SetValue(root,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration,
	            false);
	        // Connectors come from a second helper fetched from the same builder. The chassis
	        // helper is used afterwards to attach the finished connector.
	        var connectorHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IConnectorHighLevelHelper>();
	        // The connector type name uses the common SystemDesigner system-model namespace, not
	        // the plugin namespace that the slot definitions use.
	        var connector0 = connectorHelper.CreateInstance(
	            "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",   // Connector type name
	            NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName, // Connector display name
	            "USB");      // Connector Id
	        // Direction Upstream marks this USB port as the chassis's link to a host, not a port for
	        // devices.
	        connectorHelper.SetConnectorDirection(
	            connector0,
	            NationalInstruments.SystemModel.ConnectorDirection.Upstream);
	        // The connector is attached only after its direction is set, so it is fully configured
	        // when it joins the root.
	        hardwareDiscoveryHelper.AddConnector(root, connector0);
	        // Every slot follows one pattern: for position N, the Id is "SlotN" and the single
	        // connector is "SlotNConnector" with the CompactDAQDefinition name. To add a slot,
	        // repeat the pattern with the next N. Every Id, position and connector name here is
	        // distinct.
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot1",  // Slot Id
	            1,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot1Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	        // Slot2 sits at position 2, and positions run from 1 without gaps.
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot2",  // Slot Id
	            2,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot2Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot3",  // Slot Id
	            3,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot3Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot4",  // Slot Id
	            4,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot4Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot5",  // Slot Id
	            5,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot5Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	        // The calls add slots strictly in ascending position, so Slot6 is added right after
	        // Slot5.
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot6",  // Slot Id
	            6,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot6Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot7",  // Slot Id
	            7,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot7Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot8",  // Slot Id
	            8,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot8Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	        // Slot9 is the last slot whose Id has a single digit.
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot9",  // Slot Id
	            9,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot9Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	        // From here the Ids have two digits. Sorted as strings, "Slot10" would come before
	        // "Slot2", while the integer position 10 keeps numeric order.
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot10",  // Slot Id
	            10,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot10Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot11",  // Slot Id
	            11,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot11Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot12",  // Slot Id
	            12,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot12Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	        // The connector name embeds its own slot number, "Slot13Connector" here, which keeps
	        // connector names distinct across slots.
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot13",  // Slot Id
	            13,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot13Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	        // This is the last slot, and position 14 brings the total to fourteen. No call follows
	        // it, so Build ends once this slot is added.
	        hardwareDiscoveryHelper.AddSlot(
	            root,
	            "Slot14",  // Slot Id
	            14,      // Slot position
	            new List<NationalInstruments.SystemModel.SlotConnectorInfo>
	            {
	                new NationalInstruments.SystemModel.SlotConnectorInfo(
	                    "Slot14Connector",
	                    "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
	            });
	    }
   }
}
