/*
 * Describes one digital I/O PCI module to the system-model catalog, so the designer can offer the
 * module without detecting the hardware. The class attributes register it as a private catalog
 * export with license and hardware identifier metadata. Build fills a root module process with its
 * soft front panels, its digital line and port names, and its discovery capabilities. CreateRoot
 * must run first, because every later SetValue call targets the process it returns.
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
    /// The catalog reads this metadata: two license identifiers, a private export of this type, a
    /// marker that the module cannot be detected, and three hardware identifier values.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }), ExportItemToCatalog(typeof(NIPCI6534_12B0CatalogItem), AccessModifier=CatalogAccessModifier.Private), WithHardwareDetectionMetadata(HardwareDetection.NotDetectable), WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x12B0)]
    public class NIPCI6534_12B0CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        // The local part of this qualified XML name repeats the identifier string passed as the
        // last argument to CreateRoot in Build.
        public static readonly XName Name = XName.Get("NIPCI6534_12B0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is fetched and used only once here. CreateRoot makes a root process of
            // kind DigitalIOPCIModuleKind with a localized display name and the identifier string,
            // and every value below is attached to that process.
            IProcess moduleProcess = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCI6534_12B0");
            builder.SetValue<IEnumerable<string>>(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // This sets 36 input lines: eight per port for port0 through port3, plus line0 to
            // line3 of port4. The output line list below ends with port5 instead, so the two lists
            // are not interchangeable.
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DILines, new string[] { 
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", 
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", 
                "port4/line0", "port4/line1", "port4/line2", "port4/line3"
             });
            // The nine port names include grouped entries such as port0_16, port0_32 and port2_16
            // alongside the single ports. The identical nine names are set again for output.
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DIPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4", "port5" });
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DOLines, new string[] { 
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", 
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", 
                "port5/line0", "port5/line1", "port5/line2", "port5/line3"
             });
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DOPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4", "port5" });
            // The discovery capabilities are integer values for the reset and self-test modes, and
            // self-calibration is marked as not supported.
            builder.SetValue<int>(moduleProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(moduleProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(moduleProcess, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
