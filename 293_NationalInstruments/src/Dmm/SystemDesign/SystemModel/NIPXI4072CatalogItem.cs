/*
 * Exports a PXI hybrid-slot DMM item for the DAQmx PXI kind, with hardware detection turned off.
 * Build creates the module root under the default multimeter name, records the diagnostic modes
 * with self-calibration supported, and then assigns the shared soft front panel list to the
 * module.
 */
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Dmm.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(NIPXI4072CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-4072", 0x01, 0x1093, 0x70D6)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiHybridConnectorCatalogItem))]
    public class NIPXI4072CatalogItem : ICatalogItemExport<DmmPxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("NIPXI4072", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            // Name.LocalName gives the catalog item name, while the display name falls back to the
            // localized multimeter string.
            var module = builder.BuildDmmPxiModule(DmmPxiModuleDAQmxKind.Name, Name.LocalName);
            builder.AddDiagnosticSupport(module, supportsSelfCalibration: true);
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
