/*
 * Registers a PXI express scope module with the 5110 kind, diagnostics without reset, and the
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
    [ExportItemToCatalog(typeof(JalmeTec5110CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments",
    "TELRAVIK PXIe-5110", 1, 4243, 31030)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem),1,0)]
    public class JalmeTec5110CatalogItem : ICatalogItemExport<ScopePxiModule5110Kind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5110",
                "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The root comes first because the next two calls set values on it, and this kind
            // matches the type argument of ICatalogItemExport.
            var root = builder.BuildScopePxieModule(ScopePxiModule5110Kind.Name, "JalmeTec5110");
            // Passing false sets the reset modes to None, while basic self-test and
            // self-calibration are still set on the root.
            builder.AddDiagnosticSupport(root, false);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
