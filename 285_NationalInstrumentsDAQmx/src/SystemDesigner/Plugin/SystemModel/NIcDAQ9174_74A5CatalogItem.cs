/*
 * Builds the catalog entry for a four-slot USB chassis. Build first creates the chassis root and
 * sets its discovery capabilities. It then creates a USB connector instance, sets that instance's
 * direction and attaches it to the chassis. Last, it adds slots 1 to 4, each holding a single
 * CompactDAQDefinition slot connector, the type the module item's connector declares.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [PartMetadata("LicenseIdentifier", new[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [ExportItemToCatalog(typeof(NIcDAQ9174_74A5CatalogItem))]
    [WithHardwareIdentifierMetadata(2, 14627, 29861)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class NIcDAQ9174_74A5CatalogItem : ICatalogItemExport<CompactDAQUSBChassisKind>
    {
        // Local part matches the string passed to CreateRoot in Build.
        public static readonly XName Name = XName.Get("NIcDAQ9174_74A5",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        //Catalog item build method

        public void Build(ICatalogItemBuilder builder)
        {
            var chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            // The chassis element returned here is the target of every SetValue, AddConnector and
            // AddSlot call that follows.
            var chassis =
                chassisHelper.CreateRoot(CompactDAQUSBChassisKind.Name, LocalizedStrings.CompactDAQChassis,
                    "NIcDAQ9174_74A5", null);
            // Reset and self-test modes of 1, and self-calibration off, are the same values the
            // other chassis items set.
            builder.SetValue(chassis, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(chassis, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(chassis, DiscoverySymbols.SupportsSelfCalibration, false);
            // USB host connector comes from the shared UsbConnector type, direction Upstream.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The type is named in {namespace}local form; the display name comes from
            // UsbConnectorCatalogItem and the instance name is "USB".
            var usbInterface = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(usbInterface, ConnectorDirection.Upstream);
            // The direction is set before the connector is added, so it is attached already
            // configured.
            chassisHelper.AddConnector(chassis, usbInterface);
            // Each slot gets its own one-element array; the variable is reassigned for every slot
            // below.
            var slots = new[]
            {
                new SlotConnectorInfo("Slot1Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
            };
            // The slot name, slot index and connector name carry the same number (Slot1, 1,
            // Slot1Connector), and all three must be kept in step when a slot is added or changed.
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
            // Slot4 is the last slot added, so this chassis has four.
            chassisHelper.AddSlot(chassis, "Slot4", 4, slots);
        }
    }
}
