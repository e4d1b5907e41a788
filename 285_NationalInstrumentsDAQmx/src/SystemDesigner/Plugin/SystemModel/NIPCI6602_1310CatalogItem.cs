/*
 * Registers a counter/timer PCI module in the system-model catalog as a privately exported item
 * that cannot be detected. Build creates the root module process through the high-level helper and
 * keeps the helper for the final connector step. On that process it sets the soft front panels,
 * eight counter channels for both input and output, 32 digital lines on a single port, and the
 * discovery capabilities. The accessory slot is added last, after all the values are set, using
 * the same process reference.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// This metadata holds the license identifiers, a private catalog export, a no-detection marker
    /// and three hardware identifier values. The first two identifier values match those of the
    /// other PCI items, and the last one belongs to this module.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }), ExportItemToCatalog(typeof(NIPCI6602_1310CatalogItem), AccessModifier=CatalogAccessModifier.Private), WithHardwareDetectionMetadata(HardwareDetection.NotDetectable), WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x1310)]
    public class NIPCI6602_1310CatalogItem : ICatalogItemExport<TIOSeriesPCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCI6602_1310", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is stored in a local because it is needed twice: for CreateRoot here and
            // for AddAccessorySlot at the end.
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess moduleProcess = highLevelHelper.CreateRoot(TIOSeriesPCIModuleKind.Name, LocalizedStrings.CounterTimerDevice, "NIPCI6602_1310");
            // These are the soft front panel names offered for this module, covering counter input
            // and output as well as digital input and output.
            builder.SetValue<IEnumerable<string>>(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // The same eight names, ctr0 to ctr7, serve as both the input and the output counter
            // channels.
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.CIChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7" });
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.COChannels, new string[] { "ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7" });
            // The 32 lines of port0 are listed in ordinal string order, not numeric order. So
            // line10 to line19 come right after line1, and line2 sits at index 12. The output list
            // below uses the identical order.
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DILines, new string[] { 
                "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", 
                "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9"
             });
            // There is a single port name, consistent with every line above belonging to port0.
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DIPorts, new string[] { "port0" });
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DOLines, new string[] { 
                "port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", 
                "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9"
             });
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DOPorts, new string[] { "port0" });
            builder.SetValue<int>(moduleProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(moduleProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(moduleProcess, DiscoverySymbols.SupportsSelfCalibration, false);
            // Adds one slot named Connector0, passing 0, the accepted accessory list "68-Pin TIO"
            // and a localized label. It needs the root process, so it must follow CreateRoot.
            highLevelHelper.AddAccessorySlot(moduleProcess, "Connector0", 0, new string[] { "68-Pin TIO" }, LocalizedStrings.Connector0);
        }
    }
}
