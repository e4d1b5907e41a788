/*
 * Exports a second PXIe DMM module item that differs from its sibling 408x items only in its
 * hardware identifier metadata and XName. Build uses the PXIe builder with the 408x kind, turns
 * self-calibration on, and then sets the shared soft front panel list on the returned root.
 */
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Dmm.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(JalmeTec4081CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-4081", 0x01, 0x1093, 0x76D8)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiePeripheralConnectorCatalogItem))]
    public class JalmeTec4081CatalogItem : ICatalogItemExport<DmmPxiModule408xKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec4081", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            // The root must be built before AddDiagnosticSupport and SetValue, because both write
            // onto the module returned here.
            var module = builder.BuildDmmPxieModule(DmmPxiModule408xKind.Name, Name.LocalName);
            builder.AddDiagnosticSupport(module, supportsSelfCalibration: true);
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
