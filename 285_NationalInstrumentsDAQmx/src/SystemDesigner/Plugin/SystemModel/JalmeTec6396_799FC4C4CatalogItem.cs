/*
 * Registers a second X Series PXIe multifunction I/O module in the system-model catalog, differing
 * from the 6386 entry only in its name and hardware identifier. Attributes export the class
 * internally, bind it to a hardware identifier with immediate detection, and link it to the PXIe
 * peripheral connector item. Build creates a root process through the module helper and sets every
 * channel, line, port, power-up and discovery value on it. It then adds the PXIe connector and the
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
    /// Catalog metadata: one license identifier, internal export, a hardware identifier whose
    /// numbers are used as written, immediate detection, and a module link to the PXIe peripheral
    /// connector item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(JalmeTec6396_799FC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 2040513732)]
    [WithHardwareDetectionMetadata(HardwareDetection.Immediate)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec6396_799FC4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        // The local part of this XML name matches the identifier string given to CreateRoot inside
        // Build. Keep the two identical when renaming.
        public static readonly XName Name = XName.Get(@"JalmeTec6396_799FC4C4", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        #region ICatalogItemExport Members
        // Builds the item's content on one root process. Because every later call takes that
        // process, CreateRoot has to run first.
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper fetched here is used both to create the root and, at the end, to add the
            // module connector and accessory slot.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The root is created with the X Series PXIe kind name, the localized multifunction
            // I/O module label and this item's identifier. The null and 1 are handed on unchanged.
            IProcess process = moduleHighLevelHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, @"JalmeTec6396_799FC4C4", null, 1);
            // Soft front panels the module offers, given by type name: analog in and out, counter
            // in, counter out, and digital in and out.
            builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{@"NationalInstruments.InstrumentFramework.AnalogInput", @"NationalInstruments.InstrumentFramework.AnalogOutput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterOutput", @"NationalInstruments.InstrumentFramework.DigitalInput", @"NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Analog input channels ai0 through ai7. The next line stores the two analog outputs,
            // ao0 and ao1.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"} );
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1"} );
			// The four counter names serve as inputs, and also as outputs together with freqout,
			// making five output entries.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3"} );
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout"} );
			// Three ports of eight lines give 24 port/line names. The digital output lists below
			// hold the same lines and ports but are written out separately, so a change to one
			// list does not reach the other.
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
			// The 24 line names here line up by position with the 24 states set next. For example,
			// port2/line7 is the last entry, index 23, and the last state is Tristate. The two
			// lists must keep the same length.
			builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.DigitalPowerUpStateLines, new [] {
                                                                                        @"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7",
                                                                                        @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7",
                                                                                        @"port2/line0", @"port2/line1", @"port2/line2", @"port2/line3", @"port2/line4", @"port2/line5", @"port2/line6", @"port2/line7"} );
			// All 24 lines are given the Tristate state.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(process, DAQmxSymbols.DigitalPowerUpStates, new [] {
                                                                                        DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                                                                                        DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, 
                                                                                        DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate} );
			// Power-up states are flagged as supported, matching the line and state lists above.
			builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Sets reset modes and self-test modes each to 1 and declares self-calibration
            // support.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

            // Attaches the PXIe slot connector, whose kind is written as an XML name in
            // {namespace}local form.
            moduleHighLevelHelper.AddModuleConnector(process, new SlotConnectorInfo(@"PXIe", @"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));  
            // Creates the Connector0 accessory slot at index 0 with its accepted accessory names
            // and the localized Connector0 label.
            moduleHighLevelHelper.AddAccessorySlot(process, @"Connector0", 0, new []{ @"68-Pin TB", @"68-Pin SC", @"Base 68-Pin BNC", @"Extended 68-Pin BNC", @"68-Pin MIO16", @"TB Requires PXI VHDCI"}, LocalizedStrings.Connector0);
        }
        #endregion ICatalogItemExport Members
    }
}
