/*
 * Exports a PXI hybrid-slot item that is limited to desktop hosts and uses a DMM kind but shows an
 * amplifier display name. Build passes the localized amplifier name to override the multimeter
 * default and records diagnostics without self-calibration. Unlike the other items here, it sets
 * no soft front panel list.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;
using static NationalInstruments.Dmm.SystemDesign.Resources.LocalizedStrings;

namespace NationalInstruments.Dmm.SystemDesign.SystemModel
{
    [ExportItemToCatalog(typeof(NIPXI4022CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-4022", 0x01, 0x1093, 0x71FC)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiHybridConnectorCatalogItem))]
    [WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
    public class NIPXI4022CatalogItem : ICatalogItemExport<DmmPxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("NIPXI4022", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            // The third argument replaces the default multimeter name that BuildDmmPxiModule uses
            // when none is given.
            var module = builder.BuildDmmPxiModule(DmmPxiModuleDAQmxKind.Name, Name.LocalName, PXI_Amplifier_Module);
            builder.AddDiagnosticSupport(module, supportsSelfCalibration: false);
        }
    }
}
