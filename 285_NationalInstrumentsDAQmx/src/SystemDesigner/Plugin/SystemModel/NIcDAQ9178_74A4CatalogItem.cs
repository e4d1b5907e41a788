/*
 * Builds the catalog entry for an eight-slot USB chassis. It follows the same steps as the
 * four-slot USB item, with a different hardware identifier and name and four more slots. Build
 * creates the chassis root and sets its discovery capabilities. It then creates a USB connector,
 * sets it to upstream and attaches it to the chassis. Last, it adds slots 1 to 8, each with one
 * CompactDAQDefinition slot connector that a module item's connector of that type can fit.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Same three license identifiers as the four-slot USB item and the module item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [ExportItemToCatalog(typeof(NIcDAQ9178_74A4CatalogItem))]
    [WithHardwareIdentifierMetadata(2, 14627, 29860)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class NIcDAQ9178_74A4CatalogItem : ICatalogItemExport<CompactDAQUSBChassisKind>
    {
        // Local part matches the string passed to CreateRoot in Build.
        public static readonly XName Name = XName.Get("NIcDAQ9178_74A4",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        //Catalog item build method

        public void Build(ICatalogItemBuilder builder)
        {
            var chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            // The root uses the same chassis kind and display string as the four-slot USB item;
            // only the name string differs.
            var chassis =
                chassisHelper.CreateRoot(CompactDAQUSBChassisKind.Name, LocalizedStrings.CompactDAQChassis,
                    "NIcDAQ9178_74A4", null);
            // Reset and self-test modes of 1, with self-calibration off.
            builder.SetValue(chassis, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(chassis, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(chassis, DiscoverySymbols.SupportsSelfCalibration, false);
            // The connector helper is separate from the chassis helper: it creates and configures
            // the USB connector, and the chassis helper then attaches it.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var usbInterface = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction must be set on the instance returned by CreateInstance, before
            // AddConnector links it to the chassis.
            connectorHelper.SetConnectorDirection(usbInterface, ConnectorDirection.Upstream);
            chassisHelper.AddConnector(chassis, usbInterface);
            // A fresh one-element array is built for each slot, reusing the same variable each
            // time.
            var slots = new[]
            {
                new SlotConnectorInfo("Slot1Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"),
            };
            // The slot name, index and connector name share one number (Slot1, 1, Slot1Connector);
            // keep all three matching when editing.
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
            // Slot4 is where the four-slot item stops; slots 5 to 8 follow only in this item.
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
            // The eighth and last slot, which gives the chassis index range 1 to 8.
            chassisHelper.AddSlot(chassis, "Slot8", 8, slots);
        }
    }
}
