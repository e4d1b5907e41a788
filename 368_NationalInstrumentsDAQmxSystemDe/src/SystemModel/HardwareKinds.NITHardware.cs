/*
 * Describes one PXI multifunction I/O module for the hardware catalog. Attributes export the class
 * with its license, hardware identifier, detection and module metadata. Build then fills a root
 * node of kind SSeriesPXIModuleKind with soft front panel identifiers, channel, line and port
 * names and discovery capabilities, and ends by adding a slot connector and an accessory slot.
 * Every value is attached to the root returned by CreateRoot, so that call must stay first.
 */
using System.Xml.Linq;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Build never reads the license GUID, the hardware identifier triple or the module metadata,
    /// so changing them affects how the item is exported, licensed and matched but not the node
    /// Build produces.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6143_710DCatalogItem), AccessModifier = CatalogAccessModifier.CatalogOnly)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x710D)]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6143_710DCatalogItem : ICatalogItemExport<SSeriesPXIModuleKind>
    {
        /// <summary>
        /// Gets the name of the system model root node.
        /// </summary>
        public static readonly XName Name = XName.Get(@"NIPXI6143_710D", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper instance creates the root here and adds the connector and accessory
            // slot at the end of Build.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root kind is SSeriesPXIModuleKind.Name, not this class's Name field; the third
            // argument repeats the local name of Name, so the two should change together.
            var root = helper.CreateRoot(SSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6143_710D");
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Eight analog input channels, ai0 through ai7.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] {"ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7"});
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] {"ctr0", "ctr1"});
            // Counter output lists the two counters plus freqout, one entry more than the counter
            // input list.
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] {"ctr0", "ctr1", "freqout"});
            // Digital input and output name the same eight lines of port0, and port0 is the only
            // port listed for either direction.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] {"port0"});
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] {"port0"});
            // The enum members are stored as their int values, so these symbols hold numbers
            // rather than enum instances.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // Unlike the PCI digital I/O items, this item declares self-calibration support.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector kind is an XName with local name PxiHybridConnector in a namespace
            // other than the one used for Name.
            helper.AddModuleConnector(root, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // Accessory slot index 0, named Connector0, accepts the six listed accessory names;
            // the final argument is its localized display label.
            helper.AddAccessorySlot(root, "Connector0", 0, new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
        }
    }
}
