/*
 * Describes an eight-slot USB CompactDAQ chassis to the catalog. Build creates the root chassis
 * node through the chassis helper and sets the discovery flags on it. It then adds a USB connector
 * with Output direction and adds slots one through eight in order. Each slot gets its own list
 * holding one SlotConnectorInfo, named SlotNConnector, with the CompactDAQDefinition name. That is
 * the name the C Series module items place on their own slot connector.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using System.Collections.Generic;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Detection is marked Supported here, while the network chassis item marks Simulated.
    /// </summary>
    [ExportItemToCatalog(typeof(NIcDAQ9178_74A4CatalogItem))]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x74A4)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIcDAQ9178_74A4CatalogItem : ICatalogItemExport<CompactDAQUSBChassisKind>
    {
        public static readonly XName Name = XName.Get("NIcDAQ9178_74A4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Adds catalog entries for the NIcDAQ9178_74A4 device.
        /// </summary>
        /// <param name="builder">Received from SystemModel catalog builder chain.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // add top level (root) chassis
            var chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            // The chassis node returned here receives the discovery flags, the connector and all
            // eight slots.
            var chassis = chassisHelper.CreateRoot(
                CompactDAQUSBChassisKind.Name,
                LocalizedStrings.CompactDAQChassis,
                Name.LocalName);

            builder.SetValue(chassis, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(chassis, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is reported as unsupported, while reset and self-test modes are
            // given as the integer 1.
            builder.SetValue(chassis, DiscoverySymbols.SupportsSelfCalibration, false);

            // add USB connector
            var helper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var connector = helper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            // The chassis connector is set to Output, while the USB multifunction device sets
            // Upstream on its connector.
            helper.SetConnectorDirection(connector, ConnectorDirection.Output);
            // The connector is attached through the chassis helper after its direction is set.
            chassisHelper.AddConnector(chassis, connector);

            // add slots
            {
                // Each slot is built in its own block so the extConns name can be reused. Each
                // block makes a fresh list, so no two slots share a connector list.
                var extConns = new List<SlotConnectorInfo>();
                extConns.Add(new SlotConnectorInfo("Slot1Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
                // AddSlot gets the slot name, its number and the connector list. The number
                // matches the digit in both names; for example, slot 3 is Slot3 with
                // Slot3Connector.
                chassisHelper.AddSlot(chassis, "Slot1", 1, extConns);
            }
            {
                var extConns = new List<SlotConnectorInfo>();
                extConns.Add(new SlotConnectorInfo("Slot2Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
                chassisHelper.AddSlot(chassis, "Slot2", 2, extConns);
            }
            {
                var extConns = new List<SlotConnectorInfo>();
                extConns.Add(new SlotConnectorInfo("Slot3Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
                chassisHelper.AddSlot(chassis, "Slot3", 3, extConns);
            }
            {
                var extConns = new List<SlotConnectorInfo>();
                extConns.Add(new SlotConnectorInfo("Slot4Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
                chassisHelper.AddSlot(chassis, "Slot4", 4, extConns);
            }
            {
                var extConns = new List<SlotConnectorInfo>();
                extConns.Add(new SlotConnectorInfo("Slot5Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
                chassisHelper.AddSlot(chassis, "Slot5", 5, extConns);
            }
            {
                var extConns = new List<SlotConnectorInfo>();
                extConns.Add(new SlotConnectorInfo("Slot6Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
                chassisHelper.AddSlot(chassis, "Slot6", 6, extConns);
            }
            {
                var extConns = new List<SlotConnectorInfo>();
                extConns.Add(new SlotConnectorInfo("Slot7Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
                chassisHelper.AddSlot(chassis, "Slot7", 7, extConns);
            }
            {
                var extConns = new List<SlotConnectorInfo>();
                extConns.Add(new SlotConnectorInfo("Slot8Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
                // Slot8 is the last slot, giving eight in all. A further slot would follow the
                // same pattern of name, number and connector name.
                chassisHelper.AddSlot(chassis, "Slot8", 8, extConns);
            }
        }
    }
}
