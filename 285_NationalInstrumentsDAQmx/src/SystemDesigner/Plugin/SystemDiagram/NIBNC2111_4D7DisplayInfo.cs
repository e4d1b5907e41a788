/*
 * Describes NIBNC2111_4D7CatalogItem to the catalog through attributes on a class whose only role
 * is to implement ICatalogMetadataAddendum for that item; it keeps no state.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Context help uses the "Accessory" and "Model" pair, and the parts view and table view take
    /// separate 16x16 XML images. Weight 0.39300000000000002 is how the double 0.393 prints when
    /// written with full precision.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIBNC2111_4D7DisplayInfo))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithPaletteDisplayInfoMetadata(typeof(NIBNC2111_4D7DisplayInfo), "NIBNC2111_4D7",
        PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory=typeof(NotInPaletteCategory),
        SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        Weight=0.39300000000000002
     )]
    public class NIBNC2111_4D7DisplayInfo : ICatalogMetadataAddendum<NIBNC2111_4D7CatalogItem>
    {
        // Public, argument-free and empty, so the class can be instantiated with no setup.
        public NIBNC2111_4D7DisplayInfo()
        {
        }
    }
}
