/*
 * Describes one X Series PXIe multifunction I/O module to the system-model catalog. The class
 * attributes export it as an internal catalog item, tie it to a hardware identifier, and link it
 * to the PXIe peripheral connector item. When the catalog builds the item, Build runs in a fixed
 * order. It gets the module helper, creates the root process, writes channel, line, port, power-up
 * and discovery values onto that process, and finally attaches the chassis connector and one
 * accessory slot.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The attributes carry the catalog metadata: a license identifier, internal export under this
    /// type, a hardware identifier with immediate detection, and module metadata naming the PXIe
    /// peripheral connector item. The identifier numbers are used as given and are not computed
    /// anywhere in this class.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(JalmeTec6386_799EC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 2040448196)]
    [WithHardwareDetectionMetadata(HardwareDetection.Immediate)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec6386_799EC4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        // Qualified XML name of this item. Its local part is the same text that Build passes to
        // CreateRoot as the identifier, so a rename has to touch both places.
        public static readonly XName Name = XName.Get(@"JalmeTec6386_799EC4C4", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        #region ICatalogItemExport Members
        // Everything written here hangs off the single process returned by CreateRoot. That call
        // must therefore come before every SetValue and connector call below.
        public void Build(ICatalogItemBuilder builder)
        {
            // This one helper provides the root creation at the start and both connector methods
            // at the end of Build.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Creates the root under the X Series PXIe kind, labelled with the localized
            // multifunction I/O module string. The null and 1 arguments are passed through
            // unchanged.
            IProcess process = moduleHighLevelHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, @"JalmeTec6386_799EC4C4", null, 1);
            // Names, by type name, the soft front panels offered for this module: analog input and
            // output, counter input, counter output, and digital input and output.
            builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{@"NationalInstruments.InstrumentFramework.AnalogInput", @"NationalInstruments.InstrumentFramework.AnalogOutput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterOutput", @"NationalInstruments.InstrumentFramework.DigitalInput", @"NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Eight analog inputs, ai0 to ai7, stored as plain strings. The next line adds two
            // analog outputs.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"} );
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1"} );
			// Counter inputs are ctr0 to ctr3. Counter outputs reuse those four names and add
			// freqout, giving five entries.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3"} );
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout"} );
			// Digital line names follow port/line, with three ports of eight lines each, so 24
			// entries. The output line and port lists below repeat these exactly, and nothing ties
			// them together, so an edit to one side is not carried to the other.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DILines, new [] {
                                                                                        @"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7",
                                                                                        @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7",
                                                                                        @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"} );
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DIPorts, new [] {
                                                                                        @"port0", @"port1", @"port2"} );
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOLines, new [] {
                                                                                        @"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7",
                                                                                        @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7",
                                                                                        @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"} );
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DOPorts, new [] {
                                                                                        @"port0", @"port1", @"port2"} );
			// These 24 line names and the 24 states that follow are two lists of equal length in
			// the same order. For example, port1/line0 sits at index 8, and index 8 of the state
			// list is Tristate. Adding a line here without adding a state breaks that equal
			// length.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DigitalPowerUpStateLines, new [] {
                                                                                        @"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7",
                                                                                        @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7",
                                                                                        @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"} );
			// Every one of the 24 lines starts as Tristate.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(process, DAQmxSymbols.DigitalPowerUpStates, new [] {
                                                                                        DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                                                                                        DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                                                                                        DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate} );
			// Marks power-up states as supported, alongside the two lists just written.
			builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset modes and self-test modes are both set to the integer 1, and self-calibration
            // is flagged as supported.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

            // Adds the PXIe slot connector. Its kind is given as an XML name in {namespace}local
            // form.
            moduleHighLevelHelper.AddModuleConnector(process, new SlotConnectorInfo(@"PXIe", @"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));  
            // Adds one accessory slot named Connector0 at index 0, lists the accessory names
            // accepted there, and shows the localized Connector0 label.
            moduleHighLevelHelper.AddAccessorySlot(process, @"Connector0", 0, new []{ @"68-Pin TB", @"68-Pin SC", @"Base 68-Pin BNC", @"Extended 68-Pin BNC", @"68-Pin MIO16", @"TB Requires PXI VHDCI"}, LocalizedStrings.Connector0);
        }
        #endregion ICatalogItemExport Members
    }
}
