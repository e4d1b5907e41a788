/*
 * Two catalog entries for a multifunction I/O device are defined here: a PCI board and a PXI
 * module. Each is an exported catalog item whose Build method fills a new module model through the
 * builder it receives. Build first gets the module helper and creates the root module, and every
 * later value and slot is attached to that returned module, so CreateRoot has to come first. The
 * two classes set the same channel, digital line, power-up, reset and self-test values, with one
 * exception: the PXI entry adds one internal analog input channel. The PXI entry also registers a
 * backplane connector and accepts one more accessory on its first connector.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item class for National Instruments 6225-716C device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(NIPCI6225_716CCatalogItem))]
    [WithHardwareIdentifierMetadata(NIVendor.NIVendorId, NIDevicesDeviceIds.NIPCI6225_716C)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPCI6225_716CCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        /// <summary>
        /// Gets the name of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6225_716C", Xmlns.DaqmxXmlns);

        /// <inheritdoc cref="ICatalogItemExport.Build(ICatalogItemBuilder)"/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper comes from this builder and does the structural steps, such as the root
            // and the accessory slots; property values go through builder.SetValue on the module
            // the helper returns.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the M Series PCI module kind and a localized display label. The
            // identifier string equals the local name of Name above, so renaming the entry means
            // changing both strings.
            var module = helper.CreateRoot(MSeriesPCIModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.MultifunctionIODevice, "NIPCI6225_716C");

            // These are the soft front panel groups the module offers: analog input and output,
            // counter input and output, and digital input and output.
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.AnalogInput,
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.AnalogOutput,
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.CounterInput,
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.CounterInput,
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.CounterOutput,
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.DigitalInput,
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.DigitalOutput
            });

            // There are 80 physical channels, ai0 through ai79, listed in string order (ai0, ai1,
            // ai10 … ai19, ai2, ai20 …) rather than numeric order. To keep that pattern, insert a
            // new name where an ordinal sort would place it.
            builder.SetValue(module, DAQmxSymbols.AIChannels,new[] {
                "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai32", "ai33", "ai34", "ai35", "ai36", "ai37", "ai38", "ai39", "ai4", "ai40", "ai41", "ai42", "ai43", "ai44", "ai45", "ai46", "ai47", "ai48", "ai49", "ai5", "ai50", "ai51", "ai52", "ai53", "ai54", "ai55", "ai56", "ai57", "ai58", "ai59", "ai6", "ai60", "ai61", "ai62", "ai63", "ai64", "ai65", "ai66", "ai67", "ai68", "ai69", "ai7", "ai70", "ai71", "ai72", "ai73", "ai74", "ai75", "ai76", "ai77", "ai78", "ai79", "ai8", "ai9"});

        // Each internal name joins two signals with _vs_; for example, _ao0_vs_aognd pairs ao0
        // with aognd. The list is also sorted ordinally, which is why the _calSrc entries come
        // before the _calref ones.
        builder.SetValue(module, DAQmxSymbols.AIInternalChannels,new[] {
            "_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_aisense2","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
            // The two analog outputs match the _ao0_vs_aognd and _ao1_vs_aognd internal channels
            // above.
            builder.SetValue(module, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            // Counter input lists only the two counters.
            builder.SetValue(module, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // Counter output adds freqout to the same two counters, so this list has three entries
            // against two for input.
            builder.SetValue(module, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // There are 24 digital input lines, 8 per port on port0 to port2, each named
            // port/line. Every port prefix used here appears in DIPorts on the next line.
            builder.SetValue(module, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(module, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            // The output lines and ports repeat the input lists exactly, so every line appears for
            // both input and output.
            builder.SetValue(module, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(module, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            //Default digital power state
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // These are 24 Tristate values, the same count as the 24 entries in
            // DigitalPowerUpStateLines above. Adding or removing a line means changing both arrays
            // together to keep their lengths equal.
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // This flag is set together with the two power-up arrays above, on the same module.
            builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // The reset and self-test modes are each stored as an int cast of a single enum
            // member, not as the enum type.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)ResetModesMask.RunSelfCalibration);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModesMask.RunCalibrationSelfTest);
            // Self-calibration support is set alongside the RunSelfCalibration reset mode above.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

            //Create accesories
            helper.AddAccessorySlot(module, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" },
                NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
            // The connector slots are indexed 0 and 1. Each gets the accessory names it accepts
            // and a localized label; Connector0 above accepts five accessories and this second
            // connector accepts two.
            helper.AddAccessorySlot(module, "Connector1", 1, new[] { "68-Pin TB", "68-Pin Extended AI" },
                NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector1);
        }
    }

    
    /// <summary>
    /// Catalog item class for National Instruments 6225-716D device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPXI6225_716DCatalogItem))]
    [WithHardwareIdentifierMetadata(NIVendor.NIVendorId, NIDevicesDeviceIds.NIPXI6225_716D)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6225_716DCatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        /// <summary>
        /// Gets the name of the catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6225_716D", Xmlns.DaqmxXmlns);

        /// <inheritdoc cref="ICatalogItemExport.Build(ICatalogItemBuilder)"/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The sequence matches the PCI entry, with two differences: it adds a backplane
            // connector, and the lists differ in the places noted below.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses the M Series PXI module kind and the PXI module label, and the
            // identifier string equals the local name of Name.
            var modelModule  = helper.CreateRoot(MSeriesPXIModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6225_716D");

            builder.SetValue(modelModule, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.AnalogInput,
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.AnalogOutput,
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.CounterInput,
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.CounterInput,
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.CounterOutput,
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.DigitalInput,
                NationalInstruments.InstrumentFramework.SoftFrontPanelGroupNames.DigitalOutput
            });

            // These are the same 80 channels, in the same string order, as the PCI entry.
            builder.SetValue(modelModule, DAQmxSymbols.AIChannels, new[] {
                "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai32", "ai33", "ai34", "ai35", "ai36", "ai37", "ai38", "ai39", "ai4", "ai40", "ai41", "ai42", "ai43", "ai44", "ai45", "ai46", "ai47", "ai48", "ai49", "ai5", "ai50", "ai51", "ai52", "ai53", "ai54", "ai55", "ai56", "ai57", "ai58", "ai59", "ai6", "ai60", "ai61", "ai62", "ai63", "ai64", "ai65", "ai66", "ai67", "ai68", "ai69", "ai7", "ai70", "ai71", "ai72", "ai73", "ai74", "ai75", "ai76", "ai77", "ai78", "ai79", "ai8", "ai9"});

            // This list matches the PCI internal list except for the leading
            // _PXI_SCXIbackplane_vs_aignd entry. That entry sorts first because uppercase P
            // precedes lowercase a in ordinal order.
            builder.SetValue(modelModule, DAQmxSymbols.AIInternalChannels, new[] {
                "_PXI_SCXIbackplane_vs_aignd","_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_aisense2","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi" });
            builder.SetValue(modelModule, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(modelModule, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            builder.SetValue(modelModule, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // The digital lines and ports below repeat the PCI entry: 24 lines across three ports,
            // listed for both input and output.
            builder.SetValue(modelModule, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(modelModule, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(modelModule, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(modelModule, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            //Default digital power state
            builder.SetValue(modelModule, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // As in the PCI entry, these 24 Tristate values match the 24 entries of
            // DigitalPowerUpStateLines and must change together with that list.
            builder.SetValue(modelModule, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(modelModule, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            builder.SetValue(modelModule, DiscoverySymbols.SupportedResetModes, (int)ResetModesMask.RunSelfCalibration);
            builder.SetValue(modelModule, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModesMask.RunCalibrationSelfTest);
            builder.SetValue(modelModule, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector's local name, PxiHybridConnector, matches the
            // PxiHybridConnectorCatalogItem type named in the class's WithModuleMetadata
            // attribute. The connector is added before the accessory slots.
            helper.AddModuleConnector(modelModule, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // Connector0 on the PXI module accepts a sixth accessory beyond the five in the PCI
            // list; Connector1 is unchanged.
            helper.AddAccessorySlot(modelModule, "Connector0", 0, new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" },
                NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
            helper.AddAccessorySlot(modelModule, "Connector1", 1, new[] { "68-Pin TB", "68-Pin Extended AI" },
                NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector1);
        }
    }
}
