/*
 * Describes a USB CompactDAQ chassis with a single module slot to the catalog. Build makes the
 * root through the chassis helper, records that self-calibration is unsupported and that reset and
 * self-test modes are both 1, and attaches an inbound USB connector. It ends by adding Slot1 with
 * one CompactDAQDefinition connector. The code matches NIUSBDAQDevice_75F1CatalogItem except for
 * the display name, the Private access modifier and the last hardware identifier number.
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
    [ExportItemToCatalog(typeof(NIcDAQ9171_75F0CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(2, 14627, 30192), WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIcDAQ9171_75F0CatalogItem : ICatalogItemExport<CompactDAQUSBChassisKind>
    {
        // Keep this local name equal to the catalog name string passed to CreateRoot in Build.
        public static readonly XName Name = XName.Get("NIcDAQ9171_75F0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Build Catalog Item.
        /// </summary>
        /// <param name="builder">Catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            // The root uses the same chassis kind as the USB device item but the
            // LocalizedStrings.CompactDAQChassis display name.
            IProcess model = highLevelHelper.CreateRoot(CompactDAQUSBChassisKind.Name, LocalizedStrings.CompactDAQChassis, "NIcDAQ9171_75F0");
            builder.SetValue(model, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(model, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(model, DiscoverySymbols.SupportsSelfCalibration, false);
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector is built and given its Inbound direction before AddConnector puts it
            // on the chassis root.
            IProcess usbConnector = connectorHighLevelHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHighLevelHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Inbound);
            highLevelHelper.AddConnector(model, usbConnector);
            // The slot's one connector names the CompactDAQDefinition type that module items such
            // as the 9220 variants use for their cSeries connector, and the slot index passed is
            // 1.
            List<SlotConnectorInfo> connectors = new List<SlotConnectorInfo>();
            connectors.Add(new SlotConnectorInfo("Slot1Connector", (XName)"{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
            highLevelHelper.AddSlot(model, "Slot1", 1, connectors);
        }
    }
}
