/*
 * Registers a PXI express scope module under the 5110 kind, with reset-free diagnostics and the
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
    [ExportItemToCatalog(typeof(JalmeTec5113CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments",
    "TELRAVIK PXIe-5113", 1, 4243, 31181)]
    [WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem),1,0)]
    public class JalmeTec5113CatalogItem : ICatalogItemExport<ScopePxiModule5110Kind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5113",
                "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // This call goes through BuildPxieModule with the oscilloscope display string, and the
            // root it returns takes the next two settings.
            var root = builder.BuildScopePxieModule(ScopePxiModule5110Kind.Name, "JalmeTec5113");
            // With false, the reset modes become None, and basic self-test and self-calibration
            // remain set.
            builder.AddDiagnosticSupport(root, false);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
