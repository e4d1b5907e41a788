/*
 * Describes an eight-slot network CompactDAQ chassis to the catalog. Build creates the root
 * chassis node and sets the same discovery flags as the USB chassis. Instead of a USB connector,
 * it adds a network controller subprocess and a network interface. It then adds slots one through
 * eight in separate blocks. Apart from the chassis, the network interface is the only node in this
 * file that receives a SetValue call.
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
    /// HardwareDetection.Simulated here differs from the Supported setting on the other catalog
    /// items.
    /// </summary>
    [ExportItemToCatalog(typeof(NIcDAQ9188_7493CatalogItem))]
    [WithHardwareIdentifierMetadata(6, 0x3923, 0x7493)]
    [WithHardwareDetectionMetadata(HardwareDetection.Simulated)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIcDAQ9188_7493CatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
    {
        public static readonly XName Name = XName.Get("NIcDAQ9188_7493", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Adds catalog entries for the NIcDAQ9188_7493 device.
        /// </summary>
        /// <param name="builder">Received from SystemModel catalog builder chain.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // add top level (root) chassis
            var chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            // The chassis node returned here is the parent for the controller subprocess and the
            // network interface, and it receives all eight slots.
            var chassis = chassisHelper.CreateRoot(CompactDAQNetworkChassisKind.Name, LocalizedStrings.CompactDAQChassis, Name.LocalName);

            builder.SetValue(chassis, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(chassis, DiscoverySymbols.SupportedSelfTestModes, 1);
            // These discovery values match the USB chassis item: modes 1 and 1, and no
            // self-calibration.
            builder.SetValue(chassis, DiscoverySymbols.SupportsSelfCalibration, false);

            // add NetworkController
            builder.CreateSubprocess<NetworkControllerKind>(chassis, "NetworkController");

            // add NetworkInterface
            var networkInterface = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>().AddNetworkInterface(
                chassis, 
                null, 
                ConnectorDirection.Output);
            // The interface is created with null as its second argument and Output direction, and
            // is then marked as supporting configuration. This call depends on the interface
            // created just above.
            builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, true);

            // add slots
            {
                // The slot blocks mirror the USB chassis, with one fresh connector list per slot
                // holding a single SlotNConnector entry under the CompactDAQDefinition name.
                var extConns = new List<SlotConnectorInfo>();
                extConns.Add(new SlotConnectorInfo("Slot1Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
                // The slot number matches the digit in both names, so Slot1 carries
                // Slot1Connector.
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
                // Slot8 completes the eight slots. A further slot would repeat the same pattern of
                // name, number and connector name.
                chassisHelper.AddSlot(chassis, "Slot8", 8, extConns);
            }
        }
    }
}
