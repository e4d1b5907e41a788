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
    [ExportItemToCatalog(typeof(NIPXI5142CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments",
    "TELRAVIK PXI-5142", 1, 4243, 29280)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]
    public class NIPXI5142CatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("NIPXI5142",
                "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The root is created first because the two calls below set values on it, and the
            // string matches the local name of Name.
            var root = builder.BuildScopePxiModule(ScopePxiModuleDAQmxKind.Name, "NIPXI5142");
            // Leaving out supportsReset means true, so ReinitializeHardware is the reset mode,
            // beside basic self-test and self-calibration.
            builder.AddDiagnosticSupport(root);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
