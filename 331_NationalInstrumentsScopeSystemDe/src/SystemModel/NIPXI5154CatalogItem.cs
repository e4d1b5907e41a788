/*
 * Registers a PXI scope module on the hybrid connector with the DAQmx kind, reset-capable
 * diagnostics and the shared soft front panel list.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(NIPXI5154CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments",
    "TELRAVIK PXI-5154", 1, 4243, 29513)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]
    public class NIPXI5154CatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("NIPXI5154",
                "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The kind matches the ICatalogItemExport type argument, and the root created here is
            // the target of the next two calls.
            var root = builder.BuildScopePxiModule(ScopePxiModuleDAQmxKind.Name, "NIPXI5154");
            // With the default supportsReset of true, the reset mode is ReinitializeHardware,
            // alongside basic self-test and self-calibration.
            builder.AddDiagnosticSupport(root);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
