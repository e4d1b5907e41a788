/*
 * Builds the catalog entry for an eight-slot network chassis. It differs from the USB chassis
 * items in three ways. Its detection metadata is HardwareDetection.Plugin rather than the default
 * value. It lists two license identifiers instead of three. It adds a network interface instead of
 * a USB connector. Build creates the root, sets discovery capabilities, adds the interface and
 * marks it as not configurable, then adds slots 1 to 8, each with one CompactDAQDefinition slot
 * connector.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Two license identifiers, matching the accessory item rather than the USB chassis items.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [ExportItemToCatalog(typeof(NIcDAQ9188_7493CatalogItem))]
    [WithHardwareIdentifierMetadata(6, 14627, 29843)]
    [WithHardwareDetectionMetadata(HardwareDetection.Plugin)]
    public class NIcDAQ9188_7493CatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
    {
        // Local part matches the string passed to CreateRoot in Build.
        public static readonly XName Name = XName.Get("NIcDAQ9188_7493",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        //Catalog item build method

        public void Build(ICatalogItemBuilder builder)
        {
            var chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            // The root uses the network chassis kind; every call below acts on the element
            // returned here.
            var chassis =
                chassisHelper.CreateRoot(CompactDAQNetworkChassisKind.Name, LocalizedStrings.CompactDAQChassis,
                    "NIcDAQ9188_7493", null);
            // Same reset, self-test and self-calibration values as the USB chassis items.
            builder.SetValue(chassis, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(chassis, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(chassis, DiscoverySymbols.SupportsSelfCalibration, false);
            // AddNetworkInterface takes the chassis and a direction of Out and returns the
            // interface element. No separate AddConnector call follows, unlike the USB items'
            // create, set direction and attach sequence.
            var networkInterface = builder
                .GetHighLevelHelper<INetworkInterfaceHighLevelHelper>()
                .AddNetworkInterface(chassis, null, ConnectorDirection.Out);
            // This value is set on the interface element, not on the chassis.
            builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, false);

            // One fresh single-element array per slot, with the variable reassigned for each.
            var slots = new[]
            {
                new SlotConnectorInfo("Slot1Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
            };
            // The slot name, index and connector name share one number (Slot1, 1, Slot1Connector)
            // and must stay in step.
            chassisHelper.AddSlot(chassis, "Slot1", 1, slots);

            slots = new[]
            {
                new SlotConnectorInfo("Slot2Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
            };
            chassisHelper.AddSlot(chassis, "Slot2", 2, slots);

            slots = new[]
            {
                new SlotConnectorInfo("Slot3Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
            };
            chassisHelper.AddSlot(chassis, "Slot3", 3, slots);

            slots = new[]
            {
                new SlotConnectorInfo("Slot4Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
            };
            chassisHelper.AddSlot(chassis, "Slot4", 4, slots);

            slots = new[]
            {
                new SlotConnectorInfo("Slot5Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
            };
            chassisHelper.AddSlot(chassis, "Slot5", 5, slots);

            slots = new[]
            {
                new SlotConnectorInfo("Slot6Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
            };
            chassisHelper.AddSlot(chassis, "Slot6", 6, slots);

            slots = new[]
            {
                new SlotConnectorInfo("Slot7Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
            };
            chassisHelper.AddSlot(chassis, "Slot7", 7, slots);

            slots = new[]
            {
                new SlotConnectorInfo("Slot8Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
            };
            // Slot8 is the last slot, matching the eight-slot USB item's layout.
            chassisHelper.AddSlot(chassis, "Slot8", 8, slots);
        }
    }
}
