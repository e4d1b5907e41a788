/*
 * Describes a USB chassis-kind device with one module slot to the catalog. Build creates the root
 * through the chassis helper and stores reset, self-test and self-calibration capabilities on it.
 * It then attaches an inbound USB connector made by the connector helper and finally adds a slot
 * whose connector list links it to module connectors. The class differs from
 * NIcDAQ9171_75F0CatalogItem only in display name, access modifier and the last hardware
 * identifier number.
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
    /// <remarks>
    /// HardwareIdentifierMetadata is a way to match a discovered device from
    /// the driver hardware detection mechanism to a catalog item.
    /// 
    /// HardwareDetection specifies how this item should be matched with
    /// incoming discovered device information.
    /// </remarks>
    [ExportItemToCatalog(typeof(NIUSBDAQDevice_75F1CatalogItem), AccessModifier = CatalogAccessModifier.Instance)]
    [WithHardwareIdentifierMetadata(2, 14627, 30193), WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIUSBDAQDevice_75F1CatalogItem : ICatalogItemExport<CompactDAQUSBChassisKind>
    {
        // The local part matches the last argument given to CreateRoot in Build.
        public static readonly XName Name = XName.Get("NIUSBDAQDevice_75F1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Build Catalog Item.
        /// </summary>
        /// <param name="builder">Catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            // The root uses CompactDAQUSBChassisKind with the generic LocalizedStrings.Device
            // display name.
            IProcess model = highLevelHelper.CreateRoot(CompactDAQUSBChassisKind.Name, LocalizedStrings.Device, "NIUSBDAQDevice_75F1");
            builder.SetValue(model, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(model, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(model, DiscoverySymbols.SupportsSelfCalibration, false);
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The USB connector is made by the connector helper, not the chassis helper, and its
            // direction is set to Inbound before AddConnector attaches it to the root.
            IProcess usbConnector = connectorHighLevelHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHighLevelHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Inbound);
            highLevelHelper.AddConnector(model, usbConnector);
            // AddSlot takes a list even though this slot holds a single connector. Its
            // CompactDAQDefinition XName is the one the module items here use for their cSeries
            // connector, and the slot is named Slot1 with index 1 rather than 0.
            List<SlotConnectorInfo> connectors = new List<SlotConnectorInfo>();
            connectors.Add(new SlotConnectorInfo("Slot1Connector", (XName)"{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
            highLevelHelper.AddSlot(model, "Slot1", 1, connectors);
        }
    }
}
