/*
 * Builds a catalog entry for a low-cost USB device that has digital I/O only, when the catalog
 * calls Build. Unlike the multifunction items, it declares one license identifier, uses the
 * generic Device display string, and sets no analog or counter lists. Build creates the root
 * process and sets two digital soft front panels, twelve digital lines on two ports usable in both
 * directions, and the reset, self-test and calibration capabilities. It then attaches an upstream
 * USB connector and adds two accessory slots, Connector0 and Connector1.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;
using static NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIHarmonica_71DDCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata((ushort)2, (ushort)14627, (ushort)29149)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]    
    public class NIHarmonica_71DDCatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        // The local part must match the string passed to CreateRoot in Build.
        public static readonly XName Name = XName.Get("NIHarmonica_71DD",
            "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The display string is LocalizedStrings.Device rather than the multifunction string,
            // in line with only digital lists being set below.
            IProcess device = deviceHelper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.Device,
                "NIHarmonica_71DD");
            // Only the two digital panels are listed, because no analog or counter channels are
            // set on this device.
            builder.SetValue(device, SupportedSoftFrontPanels, new string[]
            {
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            // The twelve lines are eight on port0 and four on port1, and they are listed again for
            // output below.
            builder.SetValue(device, DAQmxSymbols.DILines,
                new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", });
            builder.SetValue(device, DAQmxSymbols.DIPorts,
                new string[] { "port0", "port1", });
            builder.SetValue(device, DAQmxSymbols.DOLines,
                new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", });
            builder.SetValue(device, DAQmxSymbols.DOPorts,
                new string[] { "port0", "port1", });
            // The reset capability is stored as an int cast of ReinitializeHardware.
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
            // Self-test is None and calibration is off, which leaves reset as the only declared
            // maintenance action.
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, false);
            IConnectorHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The kind is a {namespace}local qualified name, and "USB" names the instance.
            IProcess connector = highLevelHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
                UsbConnectorCatalogItem.DisplayName, "USB");
            highLevelHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            deviceHelper.AddConnector(device, connector);
            // The slot names and indices are paired, Connector0 with 0 and Connector1 with 1, and
            // each slot gets an empty sequence as its fourth argument. The slots are added after
            // the USB connector is attached.
            deviceHelper.AddAccessorySlot(device, "Connector0", 0, Enumerable.Empty<string>(), LocalizedStrings.Connector0);
            deviceHelper.AddAccessorySlot(device, "Connector1", 1, Enumerable.Empty<string>(), LocalizedStrings.Connector1);
        }
    }
}
