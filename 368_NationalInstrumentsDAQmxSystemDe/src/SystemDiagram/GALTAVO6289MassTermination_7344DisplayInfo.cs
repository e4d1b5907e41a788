/*
 * Registers one device catalog entry for the palette, search, parts view, icon view, context help
 * and examples, and has no executable code: every value is set through attributes on an empty
 * class. The class implements ICatalogMetadataAddendum closed over
 * GALTAVO6289MassTermination_7344CatalogItem. The generic argument, both typeof arguments and the
 * palette key string "GALTAVO6289MassTermination_7344" all share one stem, so a rename must update
 * all four together.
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
    /// PartMetadata from System.ComponentModel.Composition attaches a LicenseIdentifier entry to
    /// the part, and here it is a single string, whereas the other entries pass a two-element
    /// array. Weight 0.080 is the smallest weight among these entries. The help variant is
    /// "MassTerm", and the icon view uses the legacy image instead of a BNC or screw-terminal one.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6289MassTermination_7344DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6289MassTermination_7344DisplayInfo), "GALTAVO6289MassTermination_7344",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.080)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml"
        )]
    [WithContextHelpMetadata("USB-6289", "Model", "", "MassTerm")]
    [WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6289MassTermination_7344DisplayInfo : ICatalogMetadataAddendum<GALTAVO6289MassTermination_7344CatalogItem>
    {
    }
}
