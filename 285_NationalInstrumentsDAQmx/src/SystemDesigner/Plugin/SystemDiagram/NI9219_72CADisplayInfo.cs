/*
 * Attaches strain-and-bridge palette and icon metadata to the NI9219_72CA catalog item; the class
 * contains no logic, only its declaration attributes.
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
    /// WithContextHelpMetadata gets just "9219" and "Model". The palette entry lives under
    /// CSeriesStrainPressureAndForcePaletteCategory at Weight=0.295. The typeof references are to
    /// this class, and the icon paths are pack URIs into the plugin assembly's StrainAndBridge
    /// images.
    /// </summary>
    [WithContextHelpMetadata("9219", "Model"), WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_StrainAndBridge_24x24.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}"), WithPaletteDisplayInfoMetadata(typeof(NI9219_72CADisplayInfo), "NI9219_72CA", ParentCategory=typeof(CSeriesStrainPressureAndForcePaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_StrainAndBridge_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml", Weight=0.295), AddMetadataToCatalog(typeof(NI9219_72CADisplayInfo)), PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9219_72CADisplayInfo : ICatalogMetadataAddendum<NI9219_72CACatalogItem>
    {
        // An empty public parameterless constructor makes the type constructible; nothing needs
        // initialising.
        public NI9219_72CADisplayInfo()
        {
        }
    }
}
