/*
 * Attaches catalog, help, icon and palette metadata to NIBNC2090_45FCatalogItem through attributes
 * on an empty class that implements ICatalogMetadataAddendum for that item, so every effect comes
 * from the attribute values.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// The pack URIs load XML image resources from the plugin assembly; the 40x40 palette image
    /// serves as icon view, search and palette icon. PartMetadata lists two license GUIDs here, and
    /// Weight 0.385 is the lowest value among these display-info classes.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIBNC2090_45FDisplayInfo))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithPaletteDisplayInfoMetadata(typeof(NIBNC2090_45FDisplayInfo), "NIBNC2090_45F",
        PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory=typeof(NotInPaletteCategory),
        SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        Weight=0.385
     )]
    public class NIBNC2090_45FDisplayInfo : ICatalogMetadataAddendum<NIBNC2090_45FCatalogItem>
    {
        // Does no work; it only gives the type a public constructor that takes no arguments.
        public NIBNC2090_45FDisplayInfo()
        {
        }
    }
}
