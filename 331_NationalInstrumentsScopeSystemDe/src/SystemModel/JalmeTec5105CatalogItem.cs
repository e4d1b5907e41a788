/*
 * Registers a PXI express scope module with the DAQmx kind, reset-capable diagnostics and the
 * shared soft front panel list.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(JalmeTec5105CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments",
    "TELRAVIK PXIe-5105", 1, 4243, 1996276932, new int[]{30460})]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem),1,0)]
    public class JalmeTec5105CatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5105",
                "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The root is created first because the next two calls set values on it, and the
            // string matches the local name of Name.
            var root = builder.BuildScopePxieModule(ScopePxiModuleDAQmxKind.Name, "JalmeTec5105");
            // Leaving out supportsReset means true, so the reset mode is ReinitializeHardware,
            // with basic self-test and self-calibration also set.
            builder.AddDiagnosticSupport(root);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
