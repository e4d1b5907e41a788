/*
 * Each of the three exported catalog items describes one PXIe module to the system model by
 * filling in a catalog entry through a builder. Each Build method asks the builder for a module
 * helper and creates a root item of the module kind named in the class's generic interface. It
 * then attaches every property to that root with builder.SetValue: channel names, digital ports
 * and lines, power-up defaults, soft front panel types and discovery capabilities. It ends by
 * adding one PXIe slot connector and one or more accessory slots. The classes share no state, and
 * each holds only a static XName whose local name repeats the identifier string passed to
 * CreateRoot.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel 
{
    /// <summary>
    /// Catalog entry for the JalmeTec6366_7438C4C4 multifunction module: 8 AI, 2 AO, 4 counters and
    /// 24 digital lines on three 8-line ports, fitted through one PXIe peripheral connector.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec6366_7438C4C4CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 1949877444)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1)] 
    [PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    public class JalmeTec6366_7438C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        // Build writes the whole entry in one pass. The root returned by CreateRoot is the target
        // of every later SetValue and Add call, so it has to be created first, before any property
        // or connector is attached.
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper supplies the module-specific steps (root creation, slot connector,
            // accessory slots), while plain property values go through builder itself.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The kind name passed here matches the XSeriesPXIeModuleKind type argument on the
            // class, and the identifier string is the same text as the local name of the Name
            // field below.
            var rootProcess = moduleHighLevelHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6366_7438C4C4", null, 1);

            // The panel type names cover analog, counter and digital input and output; the
            // analog-only module further down lists just the analog input entry.
            builder.SetValue(rootProcess, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Eight analog input channels, ai0 through ai7, listed in numeric order; with
            // single-digit indices, string order and numeric order agree.
            builder.SetValue(rootProcess, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"});
            // Two analog output channels, ao0 and ao1.
            builder.SetValue(rootProcess, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1"});
            // Counter input uses the four general counters ctr0 to ctr3.
            builder.SetValue(rootProcess, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3"});
            // Counter output reuses the same four counters as counter input and adds freqout, so
            // this list has five names against four for input.
            builder.SetValue(rootProcess, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout"});
            // Three ports times eight lines gives 24 names of the form portN/lineM. DOLines and
            // DigitalPowerUpStateLines below repeat exactly this set in exactly this order.
            builder.SetValue(rootProcess, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // Each port name here is the prefix used in the line lists above; DOPorts repeats the
            // same three.
            builder.SetValue(rootProcess, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2"});
            builder.SetValue(rootProcess, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue(rootProcess, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2"});
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // 24 entries, one for each name in the line list above, and every entry is Tristate.
            // The two arrays have equal length, so a state lines up with a line by position, and
            // adding or removing a line means changing both arrays.
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});
            // Set alongside the two power-up arrays; the analog-only module at the end of the file
            // sets none of these three properties.
            builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // These three discovery values (1, 1 and true) are identical in all three modules in
            // this file.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);   
            // XName.Get parses the "{namespace}local" form into an expanded name, so the braces
            // are syntax rather than part of the namespace. This PXIe connector corresponds to the
            // WithModuleMetadata attribute on the class, which names
            // PxiePeripheralConnectorCatalogItem.
            moduleHighLevelHelper.AddModuleConnector(rootProcess, new SlotConnectorInfo("PXIe", XName.Get("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector")));

			// One accessory slot at index 0 accepts six accessory type names. The last one, the
			// VHDCI terminal block, does not appear in either slot list of the 16-channel module
			// below.
			moduleHighLevelHelper.AddAccessorySlot(rootProcess, "Connector0", 0, new [] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI VHDCI" }, LocalizedStrings.Connector0);
        }
    
	    // Static and read-only, so it can be read without building an instance. Its local name is
	    // the identifier passed to CreateRoot above, placed in the plugin's system model
	    // namespace.
	    public static readonly XName Name =     XName.Get("JalmeTec6366_7438C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}   
}

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel 
{
    /// <summary>
    /// Catalog entry for the JalmeTec6368_7439C4C4 multifunction module: 16 AI, 4 AO, 4 counters and
    /// 48 digital lines (32 on port0, 8 each on port1 and port2), with two accessory connectors.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec6368_7439C4C4CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 1949942980)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1)] 
    [PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    public class JalmeTec6368_7439C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        // Build follows the same sequence as the 8-channel module above. It differs only in the
        // channel counts, the line lists and a second accessory slot.
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            var rootProcess = moduleHighLevelHelper.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "JalmeTec6368_7439C4C4", null, 1);

            builder.SetValue(rootProcess, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Sixteen analog input names in string sort order rather than numeric order: ai0, ai1,
            // then ai10 to ai15, then ai2 to ai9. Each name from ai0 to ai15 still appears exactly
            // once.
            builder.SetValue(rootProcess, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});
            // Four analog output channels, twice as many as the 8-channel module.
            builder.SetValue(rootProcess, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3"});
            builder.SetValue(rootProcess, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3"});
            // As above, counter output lists the four counters plus freqout, five names against
            // four for input.
            builder.SetValue(rootProcess, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout"});
            // 48 line names: port0 has 32 (line0 to line31), and port1 and port2 have 8 each. The
            // port0 lines are in string order, so for example line1 is followed by line10, and
            // DOLines below repeats the same order.
            builder.SetValue(rootProcess, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // The ports are the same three as in the smaller module, but port0 is four times wider
            // here.
            builder.SetValue(rootProcess, DAQmxSymbols.DIPorts, new string[] { "port0", "port1", "port2"});
            builder.SetValue(rootProcess, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue(rootProcess, DAQmxSymbols.DOPorts, new string[] { "port0", "port1", "port2"});
            // Unlike DILines and DOLines, the port0 lines here run in numeric order (line0, line1,
            // line2 and so on to line31). An index into this array therefore does not reach the
            // same line as the same index into DILines; this list pairs only with
            // DigitalPowerUpStates below.
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line30", "port0/line31", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // 48 Tristate entries, matching the 48 names above one for one by position.
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});
            // Power-up support is declared the same way as in the 8-channel module.
            builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);   
            // The same PXIe peripheral slot connector as in the other two modules, given by the
            // same expanded name.
            moduleHighLevelHelper.AddModuleConnector(rootProcess, new SlotConnectorInfo("PXIe", XName.Get("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector")));

			// Two accessory slots at indices 0 and 1 accept the same five type names, and each is
			// registered with its own name and localized label.
			moduleHighLevelHelper.AddAccessorySlot(rootProcess, "Connector0", 0, new [] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector0);
			// The second slot pairs the index 1 with the name Connector1 and the Connector1 label,
			// mirroring the first slot.
			moduleHighLevelHelper.AddAccessorySlot(rootProcess, "Connector1", 1, new [] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, LocalizedStrings.Connector1);
        }
    
	    public static readonly XName Name =     XName.Get("JalmeTec6368_7439C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}   
}

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel 
{
    /// <summary>
    /// Catalog entry for the JalmeTec4300_7492C4C4 analog input module. It declares only AI channels
    /// and sets no digital power-up values, so nothing here depends on port or line lists.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4300_7492C4C4CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 1955775684)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1)] 
    [PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class JalmeTec4300_7492C4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        // Build keeps the same order as the two builds above with the output, counter and digital
        // steps left out. The remaining calls are unchanged, so the discovery values and the PXIe
        // connector here match the other modules.
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Uses the SCExpressPXIeModuleKind name, matching the class's type argument, with the
            // analog input label in place of the multifunction one.
            var rootProcess = moduleHighLevelHelper.CreateRoot(SCExpressPXIeModuleKind.Name, LocalizedStrings.PXIAnalogInputModule, "JalmeTec4300_7492C4C4", null, 1);

            // A single panel type, since the only channel list set below is analog input.
            builder.SetValue(rootProcess, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput"});
            // Eight analog input channels, ai0 through ai7, named exactly as in the 8-channel
            // multifunction module.
            builder.SetValue(rootProcess, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"});
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);   
            // The same PXIe slot connector, again matching the WithModuleMetadata attribute on the
            // class.
            moduleHighLevelHelper.AddModuleConnector(rootProcess, new SlotConnectorInfo("PXIe", XName.Get("{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector")));

			// One slot at index 0 accepts four accessory names, including separate entries for
			// unknown and unsupported SC Express accessories.
			moduleHighLevelHelper.AddAccessorySlot(rootProcess, "Connector0", 0, new [] { "PXIe SC 8-chan chan-to-chan isolation", "PXIe SC 8-chan isolated current", "Unknown SC Express", "Unsupported SC Express" }, LocalizedStrings.Connector0);
        }
    
	    // The local name repeats the identifier given to CreateRoot above, in the same namespace
	    // used by the other two modules.
	    public static readonly XName Name =     XName.Get("JalmeTec4300_7492C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}   
}
