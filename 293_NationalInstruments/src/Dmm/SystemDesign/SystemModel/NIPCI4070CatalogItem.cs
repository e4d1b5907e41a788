/*
 * Exports a desktop DMM module item with the same connector metadata and DAQmx desktop kind as the
 * other PCI items. Build creates the root with its slot connector, records diagnostics with
 * self-calibration turned on, and then sets the shared soft front panel list on that root.
 */
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Dmm.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCI4070CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCI-4070", 0x01, 0x1093, 0x2DC0)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(DesktopConnectorDefinitionCatalogItem))]
    public class NIPCI4070CatalogItem : ICatalogItemExport<DmmDesktopModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("NIPCI4070", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            var module = builder.BuildDmmDesktopModule(DmmDesktopModuleDAQmxKind.Name, Name.LocalName);
            // This is the only desktop item here that reports self-calibration support.
            builder.AddDiagnosticSupport(module, supportsSelfCalibration: true);
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
