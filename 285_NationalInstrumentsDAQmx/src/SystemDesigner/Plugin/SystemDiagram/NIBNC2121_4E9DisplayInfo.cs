/*
 * Registers metadata for NIBNC2121_4E9CatalogItem purely through attributes on an otherwise empty
 * ICatalogMetadataAddendum implementation.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// The palette name "NIBNC2121_4E9" matches the class name without DisplayInfo, and both
    /// metadata attributes pass this class's own type. Two license GUIDs are listed. Weight
    /// 0.39600000000000002 is the full-precision form of the double 0.396.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIBNC2121_4E9DisplayInfo))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithPaletteDisplayInfoMetadata(typeof(NIBNC2121_4E9DisplayInfo), "NIBNC2121_4E9",
        PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory=typeof(NotInPaletteCategory),
        SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        Weight=0.39600000000000002
     )]
    public class NIBNC2121_4E9DisplayInfo : ICatalogMetadataAddendum<NIBNC2121_4E9CatalogItem>
    {
        // An empty constructor; all data sits in the class attributes, so there is nothing to
        // initialize.
        public NIBNC2121_4E9DisplayInfo()
        {
        }
    }
}
