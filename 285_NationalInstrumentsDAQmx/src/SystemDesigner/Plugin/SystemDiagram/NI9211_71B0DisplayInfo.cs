/*
 * Attaches palette, icon, context-help and catalog metadata to the NI9211_71B0 catalog item type;
 * all of it lives in attributes, and the class body is empty.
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
    /// WithContextHelpMetadata takes only two arguments here, unlike entries that add a variant
    /// string. The self-referencing typeof arguments must track the class name. Weight=0.302 and
    /// CSeriesTemperaturePaletteCategory place the entry in the palette. PartMetadata adds three
    /// identifiers under "LicenseIdentifier".
    /// </summary>
    [WithContextHelpMetadata("9211", "Model"), WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Temperature_24x24.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}"), WithPaletteDisplayInfoMetadata(typeof(NI9211_71B0DisplayInfo), "NI9211_71B0", ParentCategory=typeof(CSeriesTemperaturePaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Temperature_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml", Weight=0.302), AddMetadataToCatalog(typeof(NI9211_71B0DisplayInfo)), PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9211_71B0DisplayInfo : ICatalogMetadataAddendum<NI9211_71B0CatalogItem>
    {
        // This empty public constructor allows the type to be created with no arguments; no
        // members exist to initialise.
        public NI9211_71B0DisplayInfo()
        {
        }
    }
}
