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
    [ExportItemToCatalog(typeof(JalmeTec5114CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments",
    "TELRAVIK PXIe-5114", 1, 4243, 1996342468, new int[]{30461})]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem),1,0)]
    public class JalmeTec5114CatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5114",
                "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The root is created first so the following calls have a process to set values on,
            // and the string repeats the local name of Name.
            var root = builder.BuildScopePxieModule(ScopePxiModuleDAQmxKind.Name, "JalmeTec5114");
            // Because supportsReset defaults to true, the reset mode is ReinitializeHardware,
            // alongside basic self-test and self-calibration.
            builder.AddDiagnosticSupport(root);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
