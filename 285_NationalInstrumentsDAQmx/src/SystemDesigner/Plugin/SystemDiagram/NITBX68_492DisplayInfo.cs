/*
 * Supplies catalog and palette metadata for NITBX68_492CatalogItem by decorating an empty class
 * that implements ICatalogMetadataAddendum for that item.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Both metadata attributes pass this class's own type, and the palette name "NITBX68_492"
    /// matches the class name without DisplayInfo. The license list holds three GUIDs. Weight
    /// 0.39200000000000002 is the full-precision form of the double 0.392.
    /// </summary>
    [AddMetadataToCatalog(typeof(NITBX68_492DisplayInfo))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithPaletteDisplayInfoMetadata(typeof(NITBX68_492DisplayInfo), "NITBX68_492",
        PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory=typeof(NotInPaletteCategory),
        SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        Weight=0.39200000000000002
     )]
    public class NITBX68_492DisplayInfo : ICatalogMetadataAddendum<NITBX68_492CatalogItem>
    {
        // An empty public parameterless constructor; all behaviour is declared in the attributes
        // above.
        public NITBX68_492DisplayInfo()
        {
        }
    }
}
