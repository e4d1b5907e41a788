/*
 * Describes one multifunction I/O card for the system model catalog. The class attributes register
 * it for export and for automatic hardware detection under a fixed pair of hardware identifiers.
 * When the catalog calls Build, it takes the module helper from the builder and creates the root
 * module. It then writes each capability list onto that module with builder.SetValue and finishes
 * by adding one accessory connector slot. The root must exist before any value or slot is
 * attached, because every later call takes the module it returns.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using System.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exports NI PCI-6250/70/B4 catalog item to the System Model catalog.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6250_70B4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(SystemIdentifierPart.Protocol, 0x1093, 0x70b4)]
    [WithHardwareDetectionMetadata(HardwareDetection.AutomaticForAllNonHotSwappable)]
    public class NIPCI6250_70B4CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        #region Protected Members

        /// <summary>
        /// Builds the catalog.
        /// </summary>
        /// <param name="builder">Catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper comes from the same builder that later receives the SetValue calls. It
            // creates the root and adds slots, while the builder stores the individual symbol
            // values on the module.
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later call in Build writes to the module object returned here, so this call
            // has to come first. The third argument is the same local name that the static Name
            // field uses.
            var module = moduleHighLevelHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6250_70B4", null, 1);
            // No analog output panel is listed here, and no AOChannels value is set further down.
            // The PXI-6289 item declares both.
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // The names are in string sort order, so "ai10" through "ai15" come before "ai2". The
            // list still covers all 16 channels, ai0 through ai15.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});
			// These 13 underscore-prefixed names are stored under their own symbol, apart from the
			// 16 user channels above. Each name has the form "X_vs_Y".
			builder.SetValue(module, DAQmxSymbols.AIInternalChannels, new string[]{"_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});
            // The counter input list uses the same two counter names that the output list repeats
            // on the next line.
            builder.SetValue(module, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1"});
            // Counter output adds "freqout" to the two counters, so it has three entries while
            // counter input has two.
            builder.SetValue(module, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "freqout" });
            // The names take the form "portN/lineM" and cover 3 ports of 8 lines each, 24 in all.
            // Because line numbers stop at 7, string order and numeric order are the same here.
            builder.SetValue(module, DAQmxSymbols.DILines, new string[] { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            // The port names match the "portN" prefixes of the line names above.
            builder.SetValue(module, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2" });
            // The output line list holds the same 24 names in the same order as the input line
            // list.
            builder.SetValue(module, DAQmxSymbols.DOLines, new string[] { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            builder.SetValue(module, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2" });
            // These are the same 24 line names as the DI and DO lists, again in numeric order.
            // They are the lines whose power-up state is described by the next value.
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // The states are matched to lines by position in the preceding list. Every entry is
            // Tristate, so order only starts to matter if an individual value is changed.
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // This flag is set together with the two power-up arrays above.
            builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The enum is stored as an int, and only the single SoftReset mode is given.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)DiscoveryResetModes.SoftReset);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)DiscoverySelfTestModes.Basic);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

            // Slot index 0 is named "Connector0" and offers five accessory kinds, listed as plain
            // strings, with a localized display label.
            moduleHighLevelHelper.AddAccessorySlot(module, "Connector0", 0,
                new string[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" },
                LocalizedStrings.Connector0);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Named Xml element for this catalogitem type
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6250_70B4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        #endregion
    }
}
