/*
 * Attaches catalog, help, icon and palette metadata to NISC2042RTD_461CatalogItem through
 * attributes on a class that implements ICatalogMetadataAddendum for that item and holds no state.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Context help here uses "OEM" rather than "Accessory", while the icon paths stay the shared
    /// accessory XML images. Weight 0.38600000000000001 is the double 0.386, printed to full
    /// precision.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISC2042RTD_461DisplayInfo))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithPaletteDisplayInfoMetadata(typeof(NISC2042RTD_461DisplayInfo), "NISC2042RTD_461",
        PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory=typeof(NotInPaletteCategory),
        SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        Weight=0.38600000000000001
     )]
    public class NISC2042RTD_461DisplayInfo : ICatalogMetadataAddendum<NISC2042RTD_461CatalogItem>
    {
        // Does no work; it only gives the type a public constructor with no arguments.
        public NISC2042RTD_461DisplayInfo()
        {
        }
    }
}
