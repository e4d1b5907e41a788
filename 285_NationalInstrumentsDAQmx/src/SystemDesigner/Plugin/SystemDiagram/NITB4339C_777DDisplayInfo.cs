/*
 * Attaches display metadata to NITB4339C_777DCatalogItem. An empty class implements
 * ICatalogMetadataAddendum for that item and carries all the data as attributes. The set follows
 * the same layout as the other accessory entries, but its license list is shorter.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Unlike the NI998x entries, this PartMetadata array holds two license GUIDs rather than
    /// three. Both of them also appear in those entries' lists. Weight 0.489 is one thousandth
    /// below NI9982L_7796's 0.49, the lowest value among these classes. The icons, the
    /// "Accessory"/"Model" help keys and the example identifier match the other accessory entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB4339C_777DDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4339C_777DDisplayInfo), "NITB4339C_777D",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.489)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4339C_777DDisplayInfo : ICatalogMetadataAddendum<NITB4339C_777DCatalogItem>
    {
    }
}
