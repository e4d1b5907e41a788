/*
 * Exports a catalog item for a PXI DMM module tied to the PXI hybrid connector catalog item, with
 * hardware detection turned off. Build creates the root with the DAQmx PXI kind and the default
 * multimeter name, adds diagnostics without self-calibration, and then assigns the shared soft
 * front panel list.
 */
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Dmm.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(NIPXI4065CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-4065", 0x01, 0x1093, 0x7357)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiHybridConnectorCatalogItem))]
    public class NIPXI4065CatalogItem : ICatalogItemExport<DmmPxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("NIPXI4065", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            // No display name is passed, so the localized multimeter name is used.
            var module = builder.BuildDmmPxiModule(DmmPxiModuleDAQmxKind.Name, Name.LocalName);
            builder.AddDiagnosticSupport(module, supportsSelfCalibration: false);
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
