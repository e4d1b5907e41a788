/*
 * Describes one multifunction PCI device model as a catalog entry. Build gets a module helper from
 * the builder and uses it to create the root process for the device. It then attaches analog and
 * counter channel names, digital line and port names, discovery capabilities and one accessory
 * slot to that process. Every value is a fixed literal, so the entry comes out the same each time
 * it is built.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Description for Catalog Item NIPCI6111_14F0
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6111_14F0CatalogItem),AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1,0x1093, 0x14F0)]
    [WithHardwareDetectionMetadata(HardwareDetection.ConnectionDependent)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIPCI6111_14F0CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
    {
        /// <summary>
        /// The xml element name of the Catalog item
        /// </summary>
        public static readonly XName Name = XName.Get(SSeriesPCIModuleKind.NIPCI6111_14F0, "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the Catalog item
        /// </summary>
        /// <param name="builder">Catalog builder helper</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper comes from the same builder that later receives the SetValue calls, so
            // both act on one catalog item.
            var hardware = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later call in this method targets the returned process, so this root must be
            // created before any value is set. The module kind name and the model constant both
            // come from SSeriesPCIModuleKind.
            IProcess process = hardware.CreateRoot(SSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, SSeriesPCIModuleKind.NIPCI6111_14F0);
            // The front panels offered cover analog input and output, counter input and output,
            // and digital input and output, which matches the channel lists set below.
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{ "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            builder.SetValue(process, DAQmxSymbols.AIChannels, new[] {"ai0", "ai1"});
            builder.SetValue(process, DAQmxSymbols.AOChannels, new[] {"ao0", "ao1"});
            // Counter input and output share the names ctr0 and ctr1. The output list adds
            // freqout, so it has three entries against two for input.
            builder.SetValue(process, DAQmxSymbols.CIChannels, new[] {"ctr0", "ctr1"});
            builder.SetValue(process, DAQmxSymbols.COChannels, new[] {"ctr0", "ctr1", "freqout"});
            // Digital input and output each list the same eight lines of port0, and each port list
            // holds only port0.
            builder.SetValue(process, DAQmxSymbols.DILines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
            builder.SetValue(process, DAQmxSymbols.DIPorts, new[] {"port0"});
            builder.SetValue(process, DAQmxSymbols.DOLines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
            builder.SetValue(process, DAQmxSymbols.DOPorts, new[] {"port0"});
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            // This model declares self-calibration supported, while the digital entries in the
            // other files set it to false.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // Adds one accessory slot named Connector0 at index 0. The string array lists the five
            // accessory names that slot accepts, and LocalizedStrings.Connector0 supplies its
            // display text.
            hardware.AddAccessorySlot(process, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" },LocalizedStrings.Connector0);
        }
    }
}
