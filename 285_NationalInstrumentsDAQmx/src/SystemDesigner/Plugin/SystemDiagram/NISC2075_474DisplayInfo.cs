/*
 * Describes NISC2075_474CatalogItem to the catalog through attributes on a class that implements
 * ICatalogMetadataAddendum for that item and keeps no state.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Context help uses "OEM" and "Model", and two license GUIDs are listed. The parts view and
    /// table view each get their own 16x16 XML image. Weight 0.39100000000000001 is the double
    /// 0.391 printed to full precision.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISC2075_474DisplayInfo))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithPaletteDisplayInfoMetadata(typeof(NISC2075_474DisplayInfo), "NISC2075_474",
        PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory=typeof(NotInPaletteCategory),
        SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        Weight=0.39100000000000001
     )]
    public class NISC2075_474DisplayInfo : ICatalogMetadataAddendum<NISC2075_474CatalogItem>
    {
        // Public, argument-free and empty; there is nothing to initialize.
        public NISC2075_474DisplayInfo()
        {
        }
    }
}
