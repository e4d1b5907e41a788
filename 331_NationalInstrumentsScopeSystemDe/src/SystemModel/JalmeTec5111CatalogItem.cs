/*
 * Registers a PXI express scope module that shares the 5110 kind, with diagnostics but no reset,
 * and the shared soft front panel list.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(JalmeTec5111CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments",
    "TELRAVIK PXIe-5111", 1, 4243, 31029)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem),1,0)]
    public class JalmeTec5111CatalogItem : ICatalogItemExport<ScopePxiModule5110Kind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5111",
                "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The kind must agree with the ICatalogItemExport type argument, and the string with
            // the local name of Name.
            var root = builder.BuildScopePxieModule(ScopePxiModule5110Kind.Name, "JalmeTec5111");
            // Passing false gives reset modes None, but basic self-test and self-calibration are
            // still set.
            builder.AddDiagnosticSupport(root, false);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
