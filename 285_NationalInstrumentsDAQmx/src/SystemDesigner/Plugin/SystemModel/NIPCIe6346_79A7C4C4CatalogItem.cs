/*
 * Registers an X Series PCIe multifunction I/O device in the system-model catalog. Attributes
 * export it internally under two license identifiers and bind it to a hardware identifier with
 * immediate detection. Unlike the PXIe items, it has no module metadata and no module connector.
 * Build creates the root process through the module helper, writes the channel, line, port,
 * power-up and discovery values, and ends by adding one accessory slot.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Two license identifiers are listed here, and no module metadata is given, so the item is not
    /// linked to a chassis connector item. The hardware identifier numbers are used as written.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIPCIe6346_79A7C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 2041038020)]
    [WithHardwareDetectionMetadata(HardwareDetection.Immediate)]
    public class NIPCIe6346_79A7C4C4CatalogItem : ICatalogItemExport<XSeriesPCIeModuleKind>
    {
        // The local part of this XML name is the same string that Build passes to CreateRoot. Keep
        // the two in step.
        public static readonly XName Name = XName.Get(@"NIPCIe6346_79A7C4C4", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        #region ICatalogItemExport Members
        // All values are stored on the process returned by CreateRoot, so that call must come
        // first. Unlike the PXIe items, Build ends with the accessory slot and adds no module
        // connector.
        public void Build(ICatalogItemBuilder builder)
        {
            // Here the module helper is used for root creation and for the single accessory slot.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The root uses the X Series PCIe kind name and the localized multifunction I/O device
            // label, not the PXI module label. The null and 1 arguments pass through unchanged.
            IProcess process = moduleHighLevelHelper.CreateRoot(XSeriesPCIeModuleKind.Name, LocalizedStrings.MultifunctionIODevice, @"NIPCIe6346_79A7C4C4", null, 1);
            // Soft front panels offered for this device, by type name: analog input and output,
            // counter input, counter output, and digital input and output.
            builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{@"NationalInstruments.InstrumentFramework.AnalogInput", @"NationalInstruments.InstrumentFramework.AnalogOutput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterOutput", @"NationalInstruments.InstrumentFramework.DigitalInput", @"NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Eight analog inputs, ai0 to ai7, followed by the two analog outputs ao0 and ao1.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"} );
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1"} );
			// Counter inputs ctr0 to ctr3. The counter outputs repeat those names and add freqout,
			// for five entries.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3"} );
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout"} );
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
			// Power-up line names paired by position with the states that follow. Both lists hold
			// 24 entries, so, for example, port0/line3 at index 3 gets the fourth state, Tristate.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DigitalPowerUpStateLines, new [] {
                                                                                        @"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7",
                                                                                        @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7",
                                                                                        @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"} );
			// All 24 lines start in Tristate. The length must stay equal to the line list above.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(process, DAQmxSymbols.DigitalPowerUpStates, new [] {
                                                                                        DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                                                                                        DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                                                                                        DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate} );
			// Declares power-up state support, which the two lists above describe.
			builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset modes and self-test modes are each stored as 1, and self-calibration is marked
            // supported.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

            // The only connector added is the Connector0 accessory slot at index 0. Its accessory
            // list omits the PXI VHDCI terminal block entry that the PXIe items include.
            moduleHighLevelHelper.AddAccessorySlot(process, @"Connector0", 0, new []{ @"68-Pin TB", @"68-Pin SC", @"Base 68-Pin BNC", @"Extended 68-Pin BNC", @"68-Pin MIO16"}, LocalizedStrings.Connector0);
        }
        #endregion ICatalogItemExport Members
    }
}
