/*
 * Registers five hardware catalog items, three CompactDAQ C Series modules and two PCI boards,
 * each exported as a class whose Build method describes one device. Each Build first gets the
 * module high-level helper and creates a root node of the item's kind, then attaches every later
 * value to that root through builder.SetValue, so the root must exist before anything else. The C
 * Series items also declare a cSeries slot connector aimed at the CompactDAQDefinition item named
 * in their module metadata, and they end with FPGA content. The PCI items have neither and instead
 * describe digital lines, ports and power-up states.
 */
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exports the item to the public catalog. The metadata attributes tie it to the
    /// CompactDAQDefinition item as a module, give three hardware identifier numbers, mark it as
    /// not identifiable by detection, and attach two license identifier strings.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9215BNC_71B2CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 4243, 29106)]
    [WithHardwareDetectionMetadata(HardwareDetection.UnIdentifiable)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9215BNC_71B2CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // Qualified name of this item. Its local part equals the string passed to CreateRoot
        // below, so renaming one without the other leaves the two out of step.
        public static readonly XName Name = XName.Get("NI9215BNC_71B2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        // Describes the module: four analog input channels, one analog input soft front panel, no
        // self-calibration and a C Series connector.
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Created first because every following SetValue and helper call takes this root. The
            // same localized description is passed again to the FPGA helper at the end.
            var root = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9215BNC_71B2");
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string>(){ "NationalInstruments.InstrumentFramework.AnalogInput"});
            // Physical input channel names only. This module sets no AIInternalChannels, unlike
            // the 9205 item.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new List<string>(){ "ai0", "ai1", "ai2", "ai3"});
            // The reset and self-test values are plain integers passed through unchanged, and
            // every item here uses 1.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // Connector typed cSeries whose target name uses the same namespace string as Name. It
            // matches the CompactDAQDefinitionCatalogItem given in the module metadata attribute.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            // The helper wraps the same builder, so what it adds lands in this item under the same
            // root. Its device identifier NI_9215 is written differently from the catalog name.
            var fpgaHelper = new CSeriesFpgaSdHelper(builder);
            fpgaHelper.ConditionalAddFpgaContent(root, "NI_9215", LocalizedStrings.CSeriesVoltageInputModule);
        }
    }
    /// <summary>
    /// Same attribute set as the 9215 item, with only the last hardware identifier number changed.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9205DSUB_71B3CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 4243, 29107)]
    [WithHardwareDetectionMetadata(HardwareDetection.UnIdentifiable)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9205DSUB_71B3CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly XName Name = XName.Get("NI9205DSUB_71B3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var root = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9205DSUB_71B3");
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string>(){ "NationalInstruments.InstrumentFramework.AnalogInput"});
            // The 32 names are in string order, not numeric order: ai1 is followed by ai10 through
            // ai19, then ai2 and ai20. Code reading this list should not assume that index n holds
            // channel ai n.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new List<string>(){ "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});
            // Internal channel names start with an underscore and are kept apart from AIChannels.
            // This module lists eleven of them.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new List<string>(){ "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // True for this module, while the 9215 and 9263 items set false.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            // Adds one accessory slot named Connector0 at index 0 that accepts the single type
            // 37-Pin TB. The 9215 and 9263 items declare no accessory slot.
            moduleHelper.AddAccessorySlot(root, "Connector0", 0, new[] {"37-Pin TB"}, LocalizedStrings.Connector0);
            var fpgaHelper = new CSeriesFpgaSdHelper(builder);
            fpgaHelper.ConditionalAddFpgaContent(root, "NI_9205", LocalizedStrings.CSeriesVoltageInputModule);
        }
    }
    [ExportItemToCatalog(typeof(NI9263_71B4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 4243, 29108)]
    [WithHardwareDetectionMetadata(HardwareDetection.UnIdentifiable)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9263_71B4CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // Local part matches the string given to CreateRoot in Build.
        public static readonly XName Name = XName.Get("NI9263_71B4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Uses the voltage output description, which is passed again to the FPGA helper on the
            // last line.
            var root = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageOutputModule, "NI9263_71B4");
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string>(){ "NationalInstruments.InstrumentFramework.AnalogOutput"});
            // Output channels go under AOChannels and the panel is AnalogOutput. No input channels
            // are set for this module.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new List<string>(){ "ao0", "ao1", "ao2", "ao3"});
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            var fpgaHelper = new CSeriesFpgaSdHelper(builder);
            fpgaHelper.ConditionalAddFpgaContent(root, "NI_9263", LocalizedStrings.CSeriesVoltageOutputModule);
        }
    }
    /// <summary>
    /// Unlike the C Series items, this one has no module metadata attribute and only one license
    /// identifier, and Build adds no module connector or FPGA content. Its first hardware
    /// identifier number is 1, where the C Series items use 9.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI622137pin_71BCCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 29116)]
    [WithHardwareDetectionMetadata(HardwareDetection.UnIdentifiable)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class NIPCI622137pin_71BCCatalogItem : ICatalogItemExport<MSeriesPCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCI622137pin_71BC", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root kind is MSeriesPCIModuleKind rather than CompactDAQModuleKind, so the kind
            // passed here must match the generic argument of the interface.
            var root = moduleHelper.CreateRoot(MSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI622137pin_71BC");
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string>(){ "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Sixteen names in string order: ai0, ai1, ai10 to ai15, then ai2 to ai9.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new List<string>(){ "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});
            // Fifteen internal channels, including the two output channels measured against aognd
            // and a second aisense pairing that the 9205 list lacks.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new List<string>(){ "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi"});
            builder.SetValue(root, DAQmxSymbols.AOChannels, new List<string>(){ "ao0", "ao1"});
            // Counter input lists ctr0 and ctr1, while the counter output list below adds freqout
            // as a third name.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new List<string>(){ "ctr0", "ctr1"});
            builder.SetValue(root, DAQmxSymbols.COChannels, new List<string>(){ "ctr0", "ctr1", "freqout"});
            // Ten lines, two on port0 and eight on port1. The same ten names appear again for DO
            // lines and for power-up state lines.
            builder.SetValue(root, DAQmxSymbols.DILines, new List<string>(){ "port0/line0", "port0/line1", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7"});
            builder.SetValue(root, DAQmxSymbols.DIPorts, new List<string>(){ "port0", "port1"});
            builder.SetValue(root, DAQmxSymbols.DOLines, new List<string>(){ "port0/line0", "port0/line1", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7"});
            builder.SetValue(root, DAQmxSymbols.DOPorts, new List<string>(){ "port0", "port1"});
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new List<string>(){ "port0/line0", "port0/line1", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7"});
            // Ten Tristate values, one for each of the ten names in DigitalPowerUpStateLines.
            // Editing one list without the other leaves their counts unequal.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new List<DigitalPowerUpStatesEnum>(){DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});
            // Set true on both PCI items, the only items here that give power-up states.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            // Same Connector0 slot at index 0 for 37-Pin TB as the 9205 item. It is the only
            // connector call this board makes, since it declares no module connector.
            moduleHelper.AddAccessorySlot(root, "Connector0", 0, new[] {"37-Pin TB"}, LocalizedStrings.Connector0);
        }
    }
    /// <summary>
    /// Digital-only PCI board: Build sets no analog or counter channels, only digital lines, ports
    /// and power-up states.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6520_71C5CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 29125)]
    [WithHardwareDetectionMetadata(HardwareDetection.UnIdentifiable)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class NIPCI6520_71C5CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCI6520_71C5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Root kind DigitalIOPCIModuleKind matches the generic argument of the interface, as
            // the other items do with their own kinds.
            var root = moduleHelper.CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCI6520_71C5");
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string>(){ "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Inputs are all on port0 and outputs all on port1, so the DI and DO line lists share
            // no names.
            builder.SetValue(root, DAQmxSymbols.DILines, new List<string>(){ "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});
            // Each port list names the plain port plus a second entry with an _8 suffix, used as
            // it stands.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new List<string>(){ "port0", "port0_8"});
            builder.SetValue(root, DAQmxSymbols.DOLines, new List<string>(){ "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7"});
            builder.SetValue(root, DAQmxSymbols.DOPorts, new List<string>(){ "port1", "port1_8"});
            // Power-up states cover only the eight port1 output lines, not the port0 input lines.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new List<string>(){ "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7"});
            // Eight Low values, one for each name in the list above, where the 6221 item uses
            // Tristate.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new List<DigitalPowerUpStatesEnum>(){DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low});
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is off here, while the 6221 board sets it true.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
