/*
 * Gives the NI9212_77AB catalog item its palette and diagram presentation purely through
 * declaration attributes; the class defines no members that do work.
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
    /// The palette entry uses the temperature icon set and parent category with Weight=0.303.
    /// AddMetadataToCatalog and WithPaletteDisplayInfoMetadata both reference this class by typeof,
    /// so they break silently out of step if it is renamed without them. Icon paths are pack URIs
    /// resolved inside the plugin assembly.
    /// </summary>
    [WithContextHelpMetadata("9212", "Model"), WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Temperature_24x24.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}"), WithPaletteDisplayInfoMetadata(typeof(NI9212_77ABDisplayInfo), "NI9212_77AB", ParentCategory=typeof(CSeriesTemperaturePaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Temperature_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml", Weight=0.303), AddMetadataToCatalog(typeof(NI9212_77ABDisplayInfo)), PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9212_77ABDisplayInfo : ICatalogMetadataAddendum<NI9212_77ABCatalogItem>
    {
        // Parameterless and empty, the constructor only makes the type constructible; the class
        // has no state.
        public NI9212_77ABDisplayInfo()
        {
        }
    }
}
