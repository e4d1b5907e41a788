/*
 * Exports a catalog item for a USB DMM device that is limited to desktop hosts and has hardware
 * detection turned off. Build creates the USB root with the DAQmx USB kind, records diagnostics
 * without self-calibration, and then assigns the shared soft front panel list.
 */
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Dmm.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(GALTAVO4065CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI USB-4065", 0x02, 0x3923, 0x7334)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
    public class GALTAVO4065CatalogItem : ICatalogItemExport<DmmUsbDeviceDAQmxKind>
    {
        public static readonly XName Name = XName.Get("GALTAVO4065", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            // The kind passed here matches the ICatalogItemExport type argument, and the XName's
            // local part becomes the catalog item name.
            var module = builder.BuildDmmUsbDevice(DmmUsbDeviceDAQmxKind.Name, Name.LocalName);
            builder.AddDiagnosticSupport(module, supportsSelfCalibration: false);
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
    }
}
