/*
 * Adds catalog, help, icon and palette metadata for NIBNC2120_4E7CatalogItem; the class implements
 * ICatalogMetadataAddendum for that item and declares nothing besides a constructor.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// PartMetadata from System.ComponentModel.Composition attaches the "LicenseIdentifier" key
    /// with a three-GUID string array as its value. The palette entry is named "NIBNC2120_4E7" and
    /// uses NotInPaletteCategory as its parent category. Weight 0.39500000000000002 is the double
    /// 0.395.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIBNC2120_4E7DisplayInfo))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithPaletteDisplayInfoMetadata(typeof(NIBNC2120_4E7DisplayInfo), "NIBNC2120_4E7",
        PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory=typeof(NotInPaletteCategory),
        SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        Weight=0.39500000000000002
     )]
    public class NIBNC2120_4E7DisplayInfo : ICatalogMetadataAddendum<NIBNC2120_4E7CatalogItem>
    {
        // Does nothing; it only exposes a public constructor that takes no arguments.
        public NIBNC2120_4E7DisplayInfo()
        {
        }
    }
}
