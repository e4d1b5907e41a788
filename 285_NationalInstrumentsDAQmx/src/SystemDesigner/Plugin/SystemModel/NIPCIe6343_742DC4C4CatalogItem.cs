/*
 * Registers a catalog entry for the NIPCIe6343_742DC4C4 device and fills in its capabilities in
 * the system model. The entry is exported with private catalog access and carries
 * hardware-identifier, detection and two license-identifier metadata values; the second identifier
 * is the same string the JalmeTec6343_742CC4C4 item uses. Build gets a module helper from the
 * builder and creates a root module of kind XSeriesPCIeModuleKind. It then sets channel, line,
 * port, power-up and discovery properties on that root with builder.SetValue. Finally, it adds two
 * accessory slots and registers no slot connector. Only the static Name persists between calls.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;



namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Multifunction I/O device
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCIe6343_742DC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x742dc4c4)]
    [WithHardwareDetectionMetadata(HardwareDetection.Normal)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIPCIe6343_742DC4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {
        /// <summary>
        /// Gets the SystemModel element name for the item.
        /// </summary>
        public static readonly XName Name = XName.Get(@"NIPCIe6343_742DC4C4", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Configures the builder with the properties from this catalog item.
        /// </summary>
        /// <param name="builder"> A catalog item builder used to configure properties</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Structure (root and slots) goes through this helper; properties go through the
            // builder.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The returned root is the target of every later call, so this must come first. The
            // third argument repeats the local part of Name, and the display name is the localized
            // multifunction I/O device string.
            var module = moduleHelper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, @"NIPCIe6343_742DC4C4", null, 1);

            // Soft front panel type-name strings covering analog, counter and digital input and
            // output.
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Thirty-two analog input channels ai0 to ai31, listed in string order, so ai10
            // through ai19 sit between ai1 and ai2.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new[] {"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai16","ai17","ai18","ai19","ai2","ai20","ai21","ai22","ai23","ai24","ai25","ai26","ai27","ai28","ai29","ai3","ai30","ai31","ai4","ai5","ai6","ai7","ai8","ai9"});
            // Sixteen underscore-prefixed internal channels of the form _first_vs_second, listed
            // apart from AIChannels.
            builder.SetValue(module, DAQmxSymbols.AIInternalChannels, new[] {"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_aisense2","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_ao2_vs_aognd","_ao3_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
            // Four analog outputs, ao0 to ao3.
            builder.SetValue(module, DAQmxSymbols.AOChannels, new[] {"ao0","ao1","ao2","ao3"});
            // Counters ctr0 to ctr3 for counter input.
            builder.SetValue(module, DAQmxSymbols.CIChannels, new[] {"ctr0","ctr1","ctr2","ctr3"});
            // The same four counters for counter output, with freqout added as a fifth output-only
            // name.
            builder.SetValue(module, DAQmxSymbols.COChannels, new[] {"ctr0","ctr1","ctr2","ctr3","freqout"});
            // Forty-eight input lines (32 on port0, 8 on port1, 8 on port2), with port0 in string
            // order, so line10 comes right after line1.
            builder.SetValue(module, DAQmxSymbols.DILines, new[] {"port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            // Three ports, matching the prefixes in DILines.
            builder.SetValue(module, DAQmxSymbols.DIPorts, new[] {"port0","port1","port2"});
            // Identical names and order to DILines, so each line is available in both directions.
            builder.SetValue(module, DAQmxSymbols.DOLines, new[] {"port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            // Identical to DIPorts.
            builder.SetValue(module, DAQmxSymbols.DOPorts, new[] {"port0","port1","port2"});
            // The same 48 lines as the DI and DO lists, but in numeric order. Positions in this
            // list do not match positions in DILines or DOLines.
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStateLines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line30","port0/line31","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            // Every value in this list is DigitalPowerUpStatesEnum.Tristate.
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStates, new[] {DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
            // Enables the power-up state feature configured by the two preceding lists.
            builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Reset and self-test modes are each the integer 1, and self-calibration is marked as
            // supported.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

            // Accessory slot Connector0 at index 0 accepts any of the five 68-pin accessory type
            // names and is labelled with a localized string.
            moduleHelper.AddAccessorySlot(module, @"Connector0", 0, new[] { @"68-Pin TB", @"68-Pin SC", @"Base 68-Pin BNC", @"Extended 68-Pin BNC", @"68-Pin MIO16" }, LocalizedStrings.Connector0);
            // Connector1 at index 1 takes the same five accessory names as Connector0.
            moduleHelper.AddAccessorySlot(module, @"Connector1", 1, new[] { @"68-Pin TB", @"68-Pin SC", @"Base 68-Pin BNC", @"Extended 68-Pin BNC", @"68-Pin MIO16" }, LocalizedStrings.Connector1);
        }
    }



}
