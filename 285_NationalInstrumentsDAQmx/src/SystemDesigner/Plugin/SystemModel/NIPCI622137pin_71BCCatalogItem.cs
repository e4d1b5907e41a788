/*
 * Registers a multifunction PCI device in the catalog and fills its root process with analog input
 * and output, counter and digital capabilities. Build creates the process with CreateRoot, then
 * stores on it the front panel list, every channel, line and port list, the digital power-up
 * defaults and the discovery values. It finishes with one accessory slot. Unlike the C Series
 * items it adds no module connector, and its attributes carry no WithModuleMetadata.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;

    /// <summary>
    /// Two license identifiers here, against three on the C Series module items.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }), ExportItemToCatalog(typeof(NIPCI622137pin_71BCCatalogItem), AccessModifier=CatalogAccessModifier.Private), WithHardwareDetectionMetadata(HardwareDetection.ServiceRequestOnly), WithHardwareIdentifierMetadata(1, 0x1093, 0x71bc)]
    public class NIPCI622137pin_71BCCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>, ICatalogItemExport
    {
        public static readonly XName Name = XName.Get("NIPCI622137pin_71BC", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess process = highLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI622137pin_71BC", null, 1);
            builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Sixteen channels, ai0 to ai15, listed in string order rather than numeric order.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Fifteen internal paths. Besides the analog-input ones, this list has entries whose
            // names contain ao0 and ao1, the two output channels set on the next line.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
            // Counter input and counter output share ctr0 and ctr1; only the output list adds
            // freqout.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
            // Ten lines, two on port0 and eight on port1; the DO list below repeats the same ten
            // names, so every line appears on both the input and output side.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
            // The port names match the prefixes of the line paths above.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, new string[] { "port0", "port1" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, new string[] { "port0", "port1" });
            // The power-up line list repeats the same ten lines as DOLines, in the same order.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7" });
            // Ten Tristate values, the same count as the ten power-up lines set just above.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(process, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // Marks power-up states as supported, which goes with the two lists just set.
            builder.SetValue<bool>(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // The single accessory slot, Connector0 at index 0, is given the accessory type list
            // containing "37-Pin TB", the same as on the voltage input module.
            highLevelHelper.AddAccessorySlot(process, "Connector0", 0, new string[] { "37-Pin TB" }, LocalizedStrings.Connector0);
        }
    }
}
