/*
 * Registers a catalog entry for the JalmeTec6343_742CC4C4 module and describes its capabilities to
 * the system model. The entry is exported with public catalog access and carries
 * hardware-identifier, detection, module and license metadata. Build first asks the builder for a
 * module helper and creates the root module element of kind XSeriesPXIeModuleKind. It then writes
 * channel, line, port, power-up and discovery properties onto that root through builder.SetValue.
 * Last, it adds a PXIe slot connector and two accessory slots through the helper. The only state
 * kept between calls is the static Name, so Build can run again and starts from a new root each
 * time.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;




namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// PXI multifunction I/O module
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec6343_742CC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x742cc4c4)]
    [WithHardwareDetectionMetadata(HardwareDetection.Normal)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class JalmeTec6343_742CC4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        /// <summary>
        /// Gets the SystemModel element name for the item.
        /// </summary>
        public static readonly XName Name = XName.Get(@"JalmeTec6343_742CC4C4", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Configures the builder with the properties from this catalog item.
        /// </summary>
        /// <param name="builder"> A catalog item builder used to configure properties</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper builds the module's structure (root, connector, slots), while the builder
            // itself sets properties on elements the helper returns.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // CreateRoot must run before any SetValue or Add call, because every later call
            // targets the element it returns. The third argument is the same string as the local
            // part of Name.
            var module = moduleHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, @"JalmeTec6343_742CC4C4", null, 1);

            // Soft front panel identifiers, given as type-name strings for analog input and
            // output, counter input and output, and digital input and output.
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});

            // Thirty-two analog input channels, ai0 through ai31, in string sort order rather than
            // numeric order, so ai10 to ai19 come before ai2.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new[] {"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai16","ai17","ai18","ai19","ai2","ai20","ai21","ai22","ai23","ai24","ai25","ai26","ai27","ai28","ai29","ai3","ai30","ai31","ai4","ai5","ai6","ai7","ai8","ai9"});
            // Sixteen internal analog input channels, each named with a leading underscore in the
            // form _first_vs_second, kept apart from the user-facing AIChannels list.
            builder.SetValue(module, DAQmxSymbols.AIInternalChannels, new[] {"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_aisense2","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_ao2_vs_aognd","_ao3_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
            // Four analog output channels, ao0 to ao3.
            builder.SetValue(module, DAQmxSymbols.AOChannels, new[] {"ao0","ao1","ao2","ao3"});
            // Counter input uses the four counters ctr0 to ctr3.
            builder.SetValue(module, DAQmxSymbols.CIChannels, new[] {"ctr0","ctr1","ctr2","ctr3"});
            // Counter output uses the same four counter names plus freqout, so ctr0 to ctr3 appear
            // in both the input and output lists.
            builder.SetValue(module, DAQmxSymbols.COChannels, new[] {"ctr0","ctr1","ctr2","ctr3","freqout"});
            // Forty-eight digital input lines: 32 on port0 and 8 each on port1 and port2, in
            // string sort order within port0, so line10 precedes line2.
            builder.SetValue(module, DAQmxSymbols.DILines, new[] {"port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            // The three port names match the prefixes used in DILines.
            builder.SetValue(module, DAQmxSymbols.DIPorts, new[] {"port0","port1","port2"});
            // The same 48 line names and order as DILines, so every line is listed for both input
            // and output.
            builder.SetValue(module, DAQmxSymbols.DOLines, new[] {"port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line2","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line3","port0/line30","port0/line31","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            // The same three ports as DIPorts.
            builder.SetValue(module, DAQmxSymbols.DOPorts, new[] {"port0","port1","port2"});
            // The same 48 lines as DILines, but in numeric order (line0, line1, line2 and so on).
            // A line's position here therefore differs from its position in DILines and DOLines.
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStateLines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line16","port0/line17","port0/line18","port0/line19","port0/line20","port0/line21","port0/line22","port0/line23","port0/line24","port0/line25","port0/line26","port0/line27","port0/line28","port0/line29","port0/line30","port0/line31","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7"});
            // Every entry is DigitalPowerUpStatesEnum.Tristate; no other state appears in the
            // list.
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStates, new[] {DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate});
            // Turns on power-up state support, which the two lists above configure.
            builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Reset and self-test modes are both set to the integer 1, and self-calibration is
            // flagged as supported.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);

            // Attaches the module to a PXIe slot through the PxiePeripheralConnector element name.
            // That element name is in a different XML namespace from Name, and it lines up with
            // the PxiePeripheralConnectorCatalogItem type named in the module metadata attribute.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo(@"PXIe", XName.Get(@"PxiePeripheralConnector", @"http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // The first accessory slot, named Connector0 at index 0, accepts any of the five
            // listed 68-pin accessory type names and is labelled with a localized string.
            moduleHelper.AddAccessorySlot(module, @"Connector0", 0, new[] { @"68-Pin TB", @"68-Pin SC", @"Base 68-Pin BNC", @"Extended 68-Pin BNC", @"68-Pin MIO16" }, LocalizedStrings.Connector0);
            // The second slot, Connector1 at index 1, accepts the same five accessory names as
            // Connector0.
            moduleHelper.AddAccessorySlot(module, @"Connector1", 1, new[] { @"68-Pin TB", @"68-Pin SC", @"Base 68-Pin BNC", @"Extended 68-Pin BNC", @"68-Pin MIO16" }, LocalizedStrings.Connector1);
        }
    }



}
