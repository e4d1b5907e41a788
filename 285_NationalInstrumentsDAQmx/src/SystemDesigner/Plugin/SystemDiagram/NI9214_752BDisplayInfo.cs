/*
 * Binds attribute metadata for palette display, icons, help and catalog registration to the
 * NI9214_752B catalog item; the class has no fields or methods with logic.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Temperature icons are referenced by pack URIs into the plugin assembly's NineGridImages
    /// folder, and the entry is listed under CSeriesTemperaturePaletteCategory with Weight=0.305.
    /// Both typeof arguments are this class, so a rename has to carry through to them.
    /// </summary>
    [WithContextHelpMetadata("9214", "Model"), WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Temperature_24x24.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}"), WithPaletteDisplayInfoMetadata(typeof(NI9214_752BDisplayInfo), "NI9214_752B", ParentCategory=typeof(CSeriesTemperaturePaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Temperature_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml", Weight=0.305), AddMetadataToCatalog(typeof(NI9214_752BDisplayInfo)), PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9214_752BDisplayInfo : ICatalogMetadataAddendum<NI9214_752BCatalogItem>
    {
        // The body is empty because there is nothing to initialise; the constructor just makes the
        // type creatable without arguments.
        public NI9214_752BDisplayInfo()
        {
        }
    }
}
