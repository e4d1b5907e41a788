/*
 * Attaches catalog, help, icon and palette metadata to NISC2061_46DCatalogItem; the class
 * implements ICatalogMetadataAddendum for that item and contains only a constructor.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Context help is the "OEM"/"Model" pair, and PartMetadata stores two license GUIDs under the
    /// "LicenseIdentifier" key. Weight 0.38900000000000001 is the full-precision print of the
    /// double 0.389.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISC2061_46DDisplayInfo))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithPaletteDisplayInfoMetadata(typeof(NISC2061_46DDisplayInfo), "NISC2061_46D",
        PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory=typeof(NotInPaletteCategory),
        SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        Weight=0.38900000000000001
     )]
    public class NISC2061_46DDisplayInfo : ICatalogMetadataAddendum<NISC2061_46DCatalogItem>
    {
        // An empty public parameterless constructor; all of the class's data comes from its
        // attributes.
        public NISC2061_46DDisplayInfo()
        {
        }
    }
}
