/*
 * Describes the NI9216_77D8 catalog item entirely in attributes, so changing how it appears means
 * editing the metadata, not code in the class body.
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
    /// Context help receives "9216", "Model", an empty string and "SpringTerm". The palette entry
    /// uses the temperature category with Weight=0.306. The typeof arguments refer to this class
    /// itself. PartMetadata adds three identifiers under "LicenseIdentifier".
    /// </summary>
    [WithContextHelpMetadata("9216", "Model", "", "SpringTerm"), WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Temperature_24x24.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}"), WithPaletteDisplayInfoMetadata(typeof(NI9216_77D8DisplayInfo), "NI9216_77D8", ParentCategory=typeof(CSeriesTemperaturePaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Temperature_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml", Weight=0.306), AddMetadataToCatalog(typeof(NI9216_77D8DisplayInfo)), PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9216_77D8DisplayInfo : ICatalogMetadataAddendum<NI9216_77D8CatalogItem>
    {
        // This is an empty public parameterless constructor; the class holds no state for it to
        // set.
        public NI9216_77D8DisplayInfo()
        {
        }
    }
}
