/*
 * Exports a desktop DMM module item that has hardware detection turned off and is linked to the
 * desktop connector definition catalog item. Build uses the DAQmx desktop kind to create a root
 * that already carries a desktop slot connector. It then adds diagnostics without self-calibration
 * and the shared soft front panel list.
 */
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Dmm.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCIe4065CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-4065", 0x01, 0x1093, 0x72A4)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(DesktopConnectorDefinitionCatalogItem))]
    public class NIPCIe4065CatalogItem : ICatalogItemExport<DmmDesktopModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("NIPCIe4065", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            // The catalog item name is the XName's local part, so renaming Name changes the
            // catalog entry name too.
            var module = builder.BuildDmmDesktopModule(DmmDesktopModuleDAQmxKind.Name, Name.LocalName);
            builder.AddDiagnosticSupport(module, supportsSelfCalibration: false);
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
