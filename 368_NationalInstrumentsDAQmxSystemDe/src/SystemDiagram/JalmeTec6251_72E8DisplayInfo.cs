/*
 * Describes how JalmeTec6251_72E8CatalogItem appears in the palette, parts view, search and icon
 * view, with all of its data held in attributes and no members. The pack URIs point at resources
 * inside the plugin assembly. The search and icon-view images reuse the 40x40 palette image
 * instead of separate files.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The licence array has a single entry. Weight 0.185 falls between the 6124 entry at 0.184 and
    /// the 6259_72E9 entry at 0.186 in the same parent category. The context-help attribute
    /// receives a model string that differs from the palette name.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6251_72E8DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6251_72E8DisplayInfo), "JalmeTec6251_72E8",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.185)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6251", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6251_72E8DisplayInfo : ICatalogMetadataAddendum<JalmeTec6251_72E8CatalogItem>
    {
    }
}
