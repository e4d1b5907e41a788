/*
 * Registers a PXI scope module with the DAQmx kind, reset-capable diagnostics and the shared soft
 * front panel list.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(NIPXI5105CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments",
    "TELRAVIK PXI-5105", 1, 4243, 29354)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]
    public class NIPXI5105CatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("NIPXI5105",
                "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // BuildScopePxiModule forwards to BuildPxi1Module with the oscilloscope display
            // string, and the root it returns receives the next two settings.
            var root = builder.BuildScopePxiModule(ScopePxiModuleDAQmxKind.Name, "NIPXI5105");
            // With supportsReset left at true, the reset mode is ReinitializeHardware, plus basic
            // self-test and self-calibration.
            builder.AddDiagnosticSupport(root);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
