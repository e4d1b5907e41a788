/*
 * Supplies catalog and palette metadata for NISC2060_46CCatalogItem through attributes on a class
 * that implements ICatalogMetadataAddendum for that item and has no fields.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Both AddMetadataToCatalog and WithPaletteDisplayInfoMetadata take this class's own type. The
    /// 40x40 palette XML image serves as the icon view, search and palette icon. Weight
    /// 0.38800000000000001 is the double 0.388.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISC2060_46CDisplayInfo))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithPaletteDisplayInfoMetadata(typeof(NISC2060_46CDisplayInfo), "NISC2060_46C",
        PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory=typeof(NotInPaletteCategory),
        SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        Weight=0.38800000000000001
     )]
    public class NISC2060_46CDisplayInfo : ICatalogMetadataAddendum<NISC2060_46CCatalogItem>
    {
        // Does nothing; it gives a no-argument public constructor for a type that has no state.
        public NISC2060_46CDisplayInfo()
        {
        }
    }
}
