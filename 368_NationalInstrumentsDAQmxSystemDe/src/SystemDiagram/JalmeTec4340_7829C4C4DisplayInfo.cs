/*
 * Declares the catalog metadata for JalmeTec4340_7829C4C4CatalogItem entirely through attributes
 * on an empty class. Unlike the other items here, it uses the PositionDisplacement icon set and
 * the PxiPositionDisplacementPaletteCategory parent instead of the sound-and-vibration ones.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// One 40x40 image serves as the palette, search and icon-view icon. Separate images cover the
    /// 16x16 table view and the 24x24 parts view. The pack URIs are plain strings that the compiler
    /// does not verify, so a path change must match the resource name exactly. Its weight is 0.203.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(JalmeTec4340_7829C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4340_7829C4C4DisplayInfo), "JalmeTec4340_7829C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_PositionDisplacement_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_PositionDisplacement_40x40.xml",
        ParentCategory = typeof(PxiPositionDisplacementPaletteCategory),
        Weight = 0.203
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_PositionDisplacement_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_PositionDisplacement_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_PositionDisplacement_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-4340", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec4340_7829C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec4340_7829C4C4CatalogItem>
    {
    }
}
