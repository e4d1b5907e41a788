/*
 * Two catalog entries, each describing one multifunction I/O module kind to the system-model
 * catalog, are exported through MEF attributes and built on demand. Each class's Build method asks
 * the builder for a module helper, creates a root process, then attaches its channel names,
 * digital lines, power-up states and discovery capabilities as symbol values on that root. The two
 * entries share most data, but the second has no analog output channels, fewer internal channels,
 * no module connector and a shorter accessory list. No state is shared between the classes; each
 * Build call works only on the builder it receives.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog entry for the NIPXI6221_70B5 module; its attributes export it to the catalog with
    /// friend access, tie it to the PXI hybrid connector module kind and mark it as detectable from
    /// the given hardware identifier.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6221_70B5CatalogItem), AccessModifier = CatalogAccessModifier.Friend)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithHardwareIdentifierMetadata(1, 4243, 28853)]
    public class NIPXI6221_70B5CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        // Qualified name of this catalog item; its local part is the same string passed to
        // CreateRoot below, so a rename must change both.
        public static readonly XName Name = XName.Get("NIPXI6221_70B5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Fills the builder with this module's description; every SetValue call targets the root
        // created first, so CreateRoot has to run before any of them.
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper supplies both root creation and the slot methods used later, so
            // one helper serves the whole method.
            IModuleHighLevelHelper highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Creates the root process under the MSeriesPXIModuleKind kind with a localized
            // display label; the returned process is the owner of every value set after it.
            IProcess parent = highLevel.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6221_70B5", null, 1);

            // Soft front panel identifiers offered for this module; it includes AnalogOutput,
            // which matches the AO channels set further down.
            builder.SetValue<IEnumerable<string>>(parent, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Channel names are in ordinal string order, not numeric order, so "ai10" through
            // "ai15" sit between "ai1" and "ai2"; sixteen names in all.
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Sixteen internal channels; this list carries three entries that the other entry
            // lacks: the backplane channel and the two AO-versus-ground channels.
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.AIInternalChannels, new[] { "_PXI_SCXIbackplane_vs_aignd", "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            // Only this entry sets AO channels; the PCI entry below sets none.
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // Counter output adds "freqout" on top of the two counters used for input.
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // Three ports of eight lines each give 24 line names, ordered by port then line; the
            // DO and power-up lists below repeat the same 24 names.
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            // Lines whose power-up state can be set; this list and the states on the next line
            // both hold 24 entries, one state for each line in the same order, so a line added
            // here needs a state added at the same position.
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Every one of the 24 lines starts in Tristate.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(parent, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // Turns on the power-up state feature that the two lists above describe.
            builder.SetValue<bool>(parent, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as int values rather than flags of type bool.
            builder.SetValue<int>(parent, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(parent, DiscoverySymbols.SupportedSelfTestModes, 1);
            // The type argument is left out here; C# infers bool from the literal true.
            builder.SetValue(parent, DiscoverySymbols.SupportsSelfCalibration, true);

            // Attaches the module to a "PXI" slot of the PxiHybridConnector kind, the same
            // connector kind named in the module metadata attribute on the class.
            highLevel.AddModuleConnector(parent, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // This assignment compiles without a cast, which means IModuleHighLevelHelper derives
            // from IAccessoryConnectorHighLevelHelper; the same helper object is used through the
            // narrower interface.
            IAccessoryConnectorHighLevelHelper acHighLevel = highLevel;
            // Adds one accessory slot named "Connector0" at index 0 that accepts the six listed
            // accessory names, labelled with a localized string.
            acHighLevel.AddAccessorySlot(parent, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
        }
    }

    /// <summary>
    /// Catalog entry for the NIPCI6280_70B6 module; unlike the entry above it has no module
    /// metadata attribute and passes the license identifier as a single string.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6280_70B6CatalogItem), AccessModifier = CatalogAccessModifier.Friend)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithHardwareIdentifierMetadata(1, 4243, 28854)]
    public class NIPCI6280_70B6CatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        /// <summary>
        /// Item name; its local part matches the string given to CreateRoot in Build.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6280_70B6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the same kind of description as the entry above, in the same order, with the
        /// differences noted on the lines below.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // One helper serves root creation and the accessory slot at the end.
            IModuleHighLevelHelper highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Root is created under MSeriesPCIModuleKind with a different localized label; all
            // later values attach to it.
            IProcess parent = highLevel.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6280_70B6", null, 1);

            // No AnalogOutput panel is listed, in line with the missing AO channel list.
            builder.SetValue<IEnumerable<string>>(parent, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // Same sixteen AI names in ordinal string order as the entry above.
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Thirteen internal channels: the above list without the backplane and
            // AO-versus-ground entries.
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // Counter output again includes "freqout" besides the two counters.
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // Same 24 port/line names as the DI list of the entry above.
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            // Power-up lines and the states on the next line are both 24 long and match by
            // position.
            builder.SetValue<IReadOnlyList<string>>(parent, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // All 24 lines power up in Tristate.
            builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(parent, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue<bool>(parent, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are set as int values, as in the entry above.
            builder.SetValue<int>(parent, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(parent, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Bool type argument inferred from the literal.
            builder.SetValue(parent, DiscoverySymbols.SupportsSelfCalibration, true);

            // No module connector is added before this slot, unlike the PXI entry; the helper is
            // used through the accessory interface it derives from.
            IAccessoryConnectorHighLevelHelper acHighLevel = highLevel;
            // One slot "Connector0" at index 0; its list has five accessory names, leaving out "TB
            // Requires PXI VHDCI".
            acHighLevel.AddAccessorySlot(parent, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
        }
    }
}
