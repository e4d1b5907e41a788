/*
 * Registers a network-attached CompactDAQ chassis in the catalog and, when the catalog calls
 * Build, describes it as a root process with a network interface and four module slots. Build
 * creates the root through a chassis helper, sets discovery capabilities, adds a male network
 * interface whose configuration is marked unsupported, and then adds Slot1 to Slot4. Each slot
 * gets its own connector list, which holds one entry pointing at the CompactDAQDefinition kind.
 * Unlike the other items, this one declares remote rather than local hardware detection.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// RemoteSupported detection sets this chassis apart from the local-detection items.
    /// </summary>
    [ExportItemToCatalog(typeof(NIcDAQ9184_7617CatalogItem), AccessModifier=CatalogAccessModifier.Standard), WithHardwareIdentifierMetadata(6, 0x3923, 0x7617), WithHardwareDetectionMetadata(HardwareDetection.RemoteSupported), PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIcDAQ9184_7617CatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
    {
        public static readonly XName Name = XName.Get("NIcDAQ9184_7617", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The chassis helper is kept in a local because it creates the root and then adds each
            // of the four slots.
            IChassisHighLevelHelper chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            IProcess root = chassisHelper.CreateRoot(CompactDAQNetworkChassisKind.Name, LocalizedStrings.CompactDAQChassis, "NIcDAQ9184_7617", null);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Reset and self-test modes are 1 and self-calibration is reported as not supported.
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // The interface is added under the root; the null argument is passed through to
            // AddNetworkInterface unchanged.
            IProcess networkInterface = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>().AddNetworkInterface(root, null, ConnectorDirection.Male);
            // The flag is set on the interface process, not on the root, so it describes only that
            // interface.
            builder.SetValue<bool>(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, false);
            // Slot pattern, repeated for slots 1 to 4: a new list with one connector named
            // SlotNConnector, all of the CompactDAQDefinition kind, then AddSlot with name SlotN
            // and number N.
            List<SlotConnectorInfo> connectorInfo = new List<SlotConnectorInfo>();
            XName item = XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
            connectorInfo.Add(new SlotConnectorInfo("Slot1Connector", item));
            // The slot number matches the digit in the slot name, so slot 1 is Slot1; a fifth slot
            // would follow the same form with 5.
            chassisHelper.AddSlot(root, "Slot1", 1, connectorInfo);
            List<SlotConnectorInfo> list2 = new List<SlotConnectorInfo>();
            XName name2 = XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
            list2.Add(new SlotConnectorInfo("Slot2Connector", name2));
            chassisHelper.AddSlot(root, "Slot2", 2, list2);
            List<SlotConnectorInfo> list3 = new List<SlotConnectorInfo>();
            XName name3 = XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
            list3.Add(new SlotConnectorInfo("Slot3Connector", name3));
            chassisHelper.AddSlot(root, "Slot3", 3, list3);
            List<SlotConnectorInfo> list4 = new List<SlotConnectorInfo>();
            XName name4 = XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
            list4.Add(new SlotConnectorInfo("Slot4Connector", name4));
            // Slot4 is the last slot added, so the chassis ends with four slots numbered 1 to 4.
            chassisHelper.AddSlot(root, "Slot4", 4, list4);
        }
    }
}
