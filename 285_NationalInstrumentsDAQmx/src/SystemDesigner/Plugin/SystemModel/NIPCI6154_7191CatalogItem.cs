namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// Implements the ICatalogItem interface for a PCI S Series device named PCI-6154 (7191).
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPCI6154_7191CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 29073)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPCI6154_7191CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
    {
        /// <summary>
        /// Defines this catalog item's name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6154_7191", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Implements the Build method of ICatalogItem for the PCI device.
        /// </summary>
        /// <param name="builder">ICatalogItemBuilder used to construct the device system model representation.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The S Series board is also a PCI module, created with a count argument of 1 through
            // the module helper.
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Create the device and add it to the catalog
            IProcess deviceInfo = helper.CreateRoot(SSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6154_7191", null, 1);

            // Build the Soft Front Panel details
            builder.SetValue(deviceInfo, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput",
                                                                                                        "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput",
                                                                                                        "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});

            // Set up the PropertyInfo Details
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
            // Four analog outputs, matching the four analog inputs.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
            // Counters ctr0 and ctr1 serve as both input and output channels; the output list adds
            // "freqout", giving three output entries against two input entries.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
            // "freqout" exists only as an output channel, so it must not be added to the input
            // channel list.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
            // Digital input has six lines on port0, lines 0 through 5, not a full eight-line port.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5" });
            // Only "port0" is listed, without the "_8" form used on the 6521 boards.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DIPorts, new string[] { "port0" });
            // Digital output has four lines, 0 through 3, all on port1.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DOLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            // Only "port1" is listed for output, with no paired second name.
            builder.SetValue<IReadOnlyList<string>>(deviceInfo, DAQmxSymbols.DOPorts, new string[] { "port1" });

            // The properties are repeated here from the packaging.json file because the existing fields
            // link to the symbol objects that cannot be accessed from this plugin.
            builder.SetValue(deviceInfo, DiscoverySymbols.SupportedResetModes, 1);
            // One reset mode and one self-test mode, the same as the other boards here.
            builder.SetValue(deviceInfo, DiscoverySymbols.SupportedSelfTestModes, 1);
            // This is the only entry in this catalog that reports self-calibration support.
            builder.SetValue(deviceInfo, DiscoverySymbols.SupportsSelfCalibration, true);

            // Add the accessory connector to the Multifunction I/O PCI device building the Accessory Information
            helper.AddAccessorySlot(deviceInfo, "Connector0", 0, new string[] { "37-Pin TB" }, LocalizedStrings.Connector0);
        }
    }
}
