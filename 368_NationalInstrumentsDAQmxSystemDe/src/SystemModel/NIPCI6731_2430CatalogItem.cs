/*
 * Describes a PCI analog output module that also has counters and one digital port. Build creates
 * the root process of the AO-series PCI module kind through the module helper. It records on that
 * root the soft front panel kinds, four analog output channels, the counter and digital channel
 * names, the discovery capabilities and one accessory slot. Every SetValue call targets that root,
 * so CreateRoot must run first, and the accessory step reuses the module helper through a cast.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Module catalog item for the NI-PCI 6731 2430.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6731_2430CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 9264)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class NIPCI6731_2430CatalogItem : ICatalogItemExport<AOSeriesPCIModuleKind>
    {
        /// <summary>
        /// The fully-qualified name of the <see cref="NIPCI6731_2430CatalogItem"/> element.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6731_2430", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Performs the model building for this catalog item.
        /// </summary>
        /// <param name="builder">The catalog item builder helper.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This helper is reused for the accessory slot below, and the explicit cast there
            // throws InvalidCastException if the object lacks that interface.
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument matches the local name in Name, and the display string is the
            // localized analog output device text.
            IProcess root = moduleHighLevelHelper.CreateRoot(AOSeriesPCIModuleKind.Name, LocalizedStrings.AnalogOutputDevice, "NIPCI6731_2430", null, 1);

            // Inform SoftFrontPanel model of supported modes.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Initialize DAQmx model.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1", "ao2", "ao3" });
            // Counter input is limited to ctr0 and ctr1, and the explicit IReadOnlyList<string>
            // type argument keeps T from being inferred as string[].
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // The output list has three entries, the two counters plus freqout, which has no
            // matching input channel.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // Digital lines are written as port/line, so all eight entries belong to the single
            // port that is listed next.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new[] { "port0" });
            // Output lines repeat the same eight port0 names, so every line appears for both
            // directions.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new[] { "port0" });

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // Add accessory connectors
            IAccessoryConnectorHighLevelHelper accessoryHelper = (IAccessoryConnectorHighLevelHelper)moduleHighLevelHelper;
            // Slot index 0 lists two accepted accessory connector types.
            accessoryHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "Base 68-Pin BNC" }, LocalizedStrings.Connector0);
        }
    }
}
