/*
 * Describes a PCI analog output module that has eight output channels, two counters and one
 * digital port. Build asks the builder for the module helper and creates the root process of the
 * AO-series PCI module kind. It then stores on that root the soft front panel kinds, the channel
 * and line names, the reset, self-test and self-calibration capabilities, and one accessory slot.
 * All values hang off the one root returned by CreateRoot, so that call must come before the
 * others.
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
    /// Module catalog item for the NI-PCI 6733 2410.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6733_2410CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 9232)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class NIPCI6733_2410CatalogItem : ICatalogItemExport<AOSeriesPCIModuleKind>
    {
        /// <summary>
        /// The fully-qualified name of the <see cref="NIPCI6733_2410CatalogItem"/> element.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6733_2410", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Performs the model building for this catalog item.
        /// </summary>
        /// <param name="builder">The catalog item builder helper.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The accessory step below casts this same helper object, and that cast throws
            // InvalidCastException if the helper lacks the accessory interface.
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument is the same local name that Name uses.
            IProcess root = moduleHighLevelHelper.CreateRoot(AOSeriesPCIModuleKind.Name, LocalizedStrings.AnalogOutputDevice, "NIPCI6733_2410", null, 1);

            // Inform SoftFrontPanel model of supported modes.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Initialize DAQmx model.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1", "ao2", "ao3", "ao4", "ao5", "ao6", "ao7" });
            // Two counter inputs, ctr0 and ctr1, are declared. The explicit type argument passes
            // the array as IReadOnlyList<string>.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // freqout is an output-only entry, so this list has three names against two inputs.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // Each line name is prefixed with its port, and all eight use port0, the only port
            // that is declared.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new[] { "port0" });
            // The output lines use the same names as the input lines, so each line is available in
            // both directions.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new[] { "port0" });

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is reported as supported for this module.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // Add accessory connectors
            IAccessoryConnectorHighLevelHelper accessoryHelper = (IAccessoryConnectorHighLevelHelper)moduleHighLevelHelper;
            // Slot index 0 lists the same two accessory connector types as the other PCI analog
            // output module.
            accessoryHelper.AddAccessorySlot(root, "Connector0", 0, new[] { "68-Pin TB", "Base 68-Pin BNC" }, LocalizedStrings.Connector0);
        }
    }
}
