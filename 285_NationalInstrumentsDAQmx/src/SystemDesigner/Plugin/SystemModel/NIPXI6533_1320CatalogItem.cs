/*
 * Registers a PXI digital I/O module in the system-model catalog as a privately exported item that
 * cannot be detected, with extra module metadata that refers to PxiHybridConnectorCatalogItem.
 * Build creates the root module process and sets the same line lists, port lists and discovery
 * capabilities as the PCI digital I/O item. It then attaches a PXI slot connector rather than an
 * accessory slot. Every value targets the process CreateRoot returns, so that call comes first.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.Pxi.SystemModel;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// Unlike on the PCI items, the first license identifier differs here, and WithModuleMetadata
    /// links this module to PxiHybridConnectorCatalogItem with the values 1 and 0.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }), ExportItemToCatalog(typeof(NIPXI6533_1320CatalogItem), AccessModifier=CatalogAccessModifier.Private), WithHardwareDetectionMetadata(HardwareDetection.NotDetectable), WithHardwareIdentifierMetadata(0x0001, 0x1093, 0x1320), WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6533_1320CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPXI6533_1320", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept for CreateRoot here and for AddModuleConnector at the end.
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Creates a root of kind DigitalIOPXIModuleKind with the PXI digital module display
            // name and the identifier string that Name also uses.
            IProcess moduleProcess = highLevelHelper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "NIPXI6533_1320");
            builder.SetValue<IEnumerable<string>>(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // This sets 36 input lines: eight each for port0 to port3, plus line0 to line3 of
            // port4. The output list differs only in using port5 for its last four lines.
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DILines, new string[] { 
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", 
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", 
                "port4/line0", "port4/line1", "port4/line2", "port4/line3"
             });
            // The nine port names include the grouped entries port0_16, port0_32 and port2_16, and
            // the output port list is identical.
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DIPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4", "port5" });
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DOLines, new string[] { 
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", 
                "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", 
                "port5/line0", "port5/line1", "port5/line2", "port5/line3"
             });
            builder.SetValue<IReadOnlyList<string>>(moduleProcess, DAQmxSymbols.DOPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4", "port5" });
            // Reset and self-test modes are given as integer values, and self-calibration is
            // marked as not supported.
            builder.SetValue<int>(moduleProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(moduleProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(moduleProcess, DiscoverySymbols.SupportsSelfCalibration, false);
            // The string cast to XName is parsed as "{namespace}local", which yields a connector
            // type whose local name is PxiHybridConnector. That name is shared with the catalog
            // item type in the class metadata.
            highLevelHelper.AddModuleConnector(moduleProcess, new SlotConnectorInfo("PXI", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }
    }
}
