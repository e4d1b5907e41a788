/*
 * Describes an M Series PCI multifunction device as a catalog item. Build creates a root under the
 * M Series PCI module kind. It then sets analog, counter and digital panels and channels, internal
 * analog input channels, digital power-up state data and discovery capabilities, then adds one
 * accessory slot. Unlike the C Series items, it adds no module connector, and the class has no
 * WithModuleMetadata attribute. The license attribute lists two identifiers rather than three. All
 * values attach to the root from CreateRoot, so that call comes first.
 */
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents a soft catalog item for a NI_PCI_6230_716B M Series PCI module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [ExportItemToCatalog(typeof(NIPCI6230_716BCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 29035)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    public class NIPCI6230_716BCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        /// <summary>
        /// The soft catalog item name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6230_716B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the catalog item.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The kind name passed here is MSeriesPCIModuleKind.Name, which matches the generic
            // argument of ICatalogItemExport. The description is the multifunction localized
            // string.
            IProcess root = helper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6230_716B", null, 1);
            // Analog input and output panels come first, then the counter and digital panels,
            // matching the channel groups set below.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Eight user-facing analog input channels, ai0 through ai7.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            // Internal analog input channels are kept in a separate symbol from the ai0 to ai7
            // list. These names are stored as literal strings.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3" });
            // Two counter inputs. Counter output below adds "freqout" to the same two counters,
            // giving three entries.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1" });
            builder.SetValue(root, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
            // Digital input uses six lines on port0, and digital output uses four lines on port1,
            // so the two directions use different ports.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[] { "port0" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[] { "port1" });
            // Power-up state lines repeat the four port1 output lines. The states array on the
            // next line has one entry per line in the same order, so add or remove entries in both
            // arrays together.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            // Every listed line is given Tristate as its power-up state.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // Power-up state support is set to true here. The C Series items in this file set no
            // power-up values.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is true for this device, unlike the C Series items, which set
            // false.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // The only connector-related call is one "Connector0" slot at index 0 that accepts
            // "37-Pin TB". No chassis connector is added.
            helper.AddAccessorySlot(root, "Connector0", 0, new string[] { "37-Pin TB" }, LocalizedStrings.Connector0);
        }
    }
}
