/*
 * Attaches catalog, help, icon and palette metadata to NITB2705_4ECCatalogItem using attributes on
 * a memberless ICatalogMetadataAddendum implementation for that item.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// The license array here holds two GUIDs, and its first GUID differs from the first one in
    /// most of the neighbouring classes. Context help is "Accessory"/"Model". Weight
    /// 0.39700000000000002 is the double 0.397, the highest value among these classes.
    /// </summary>
    [AddMetadataToCatalog(typeof(NITB2705_4ECDisplayInfo))]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithPaletteDisplayInfoMetadata(typeof(NITB2705_4ECDisplayInfo), "NITB2705_4EC",
        PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory=typeof(NotInPaletteCategory),
        SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        Weight=0.39700000000000002
     )]
    public class NITB2705_4ECDisplayInfo : ICatalogMetadataAddendum<NITB2705_4ECCatalogItem>
    {
        // Does nothing; it only provides a public constructor that takes no arguments.
        public NITB2705_4ECDisplayInfo()
        {
        }
    }
}
