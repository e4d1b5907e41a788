/*
 * Describes one multifunction PCI module for the system catalog. Build gets a module helper from
 * the builder and creates the root process with it. It then attaches the module's soft front
 * panels, channel and line names, discovery settings and one accessory connector to that same
 * root. Every later call targets that root, so it must be created before any SetValue or
 * AddAccessorySlot call.
 */
using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>Represents the NIPCI6120_2EF0 module catalog item which is used to initialize the NIPCI6120_2EF0 module in system.</summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6120_2EF0CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, (UInt16)12016)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class NIPCI6120_2EF0CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
    {
        /// <summary>Gets the name of the catalog item.</summary>
        public static readonly XName Name = XName.Get("NIPCI6120_2EF0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>Builds the catalog item.</summary>
        /// <param name="builder">An instance of <see cref="ICatalogItemBuilder"/>.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is fetched first because both the root creation and the accessory slot at
            // the end go through it rather than through the builder.
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument repeats the local part of Name, and the returned root receives
            // every value set below.
            IProcess root = highLevelHelper.CreateRoot(SSeriesPCIModuleKind.Name, Resources.LocalizedStrings.MultifunctionIODevice, "NIPCI6120_2EF0", null, 1);
            // Seven panel identifiers are listed, covering analog, counter and digital input and
            // output. The list is stored as a plain sequence, while the channel lists below are
            // typed as read-only lists.
            builder.SetValue<IEnumerable<string>>(root, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Four analog input names, ai0 to ai3, are stored here, followed by two analog outputs
            // on the next line.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, new[] {"ai0", "ai1", "ai2", "ai3"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AOChannels, new[] {"ao0", "ao1"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.CIChannels, new[] {"ctr0", "ctr1"});
            // Output counters add freqout to the two counters that are also offered as inputs.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.COChannels, new[] {"ctr0", "ctr1", "freqout"});
            // Input and output lines share the same eight names on port0, line0 to line7, and each
            // direction lists port0 as its only port.
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new[] {"port0"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new[] {"port0"});
            // The discovery settings are plain values: integer reset and self-test modes, then a
            // flag for self calibration, passed through as given.
            builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // One accessory slot, index 0 named Connector0, accepts any of five listed accessory
            // names, and the last argument supplies its localized label.
            highLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[] {"68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"}, Resources.LocalizedStrings.Connector0);
        }
    }
}
