/*
 * Declares, with attributes alone, how the screw-terminal USB-6341 catalog item appears in the
 * palette, search results, parts view, icon view and context help. The empty class implements
 * ICatalogMetadataAddendum for GALTAVO6341_74F8CatalogItem. Its stem is repeated in both typeof
 * arguments and in the palette key string, so all of them must be changed together.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Two license identifiers are given as an array. Weight 0.081 falls between the 6289 entry at
    /// 0.080 and the 6341 BNC entry at 0.082, which keeps the screw-terminal form of each model
    /// just ahead of its BNC form. The "ScrewTerm" help variant matches the screw-terminal
    /// icon-view image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6341_74F8DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6341_74F8DisplayInfo), "GALTAVO6341_74F8",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.081)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml"
        )]
    [WithContextHelpMetadata("USB-6341", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6341_74F8DisplayInfo : ICatalogMetadataAddendum<GALTAVO6341_74F8CatalogItem>
    {
    }
}
