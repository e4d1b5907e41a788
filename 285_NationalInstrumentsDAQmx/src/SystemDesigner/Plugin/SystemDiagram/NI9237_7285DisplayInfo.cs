/*
 * Supplies attribute metadata for the NI9237_7285 catalog item, which shares the "9237" help model
 * with the DSUB entry but uses the "RJ50" variant string.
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
    /// Context help passes "9237", "Model", an empty string and "RJ50". The palette entry sits
    /// under CSeriesStrainPressureAndForcePaletteCategory with Weight=0.298, using StrainAndBridge
    /// icons by pack URI. Both typeof references point back at this class and must follow any
    /// rename.
    /// </summary>
    [WithContextHelpMetadata("9237", "Model", "", "RJ50"), WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_StrainAndBridge_24x24.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}"), WithPaletteDisplayInfoMetadata(typeof(NI9237_7285DisplayInfo), "NI9237_7285", ParentCategory=typeof(CSeriesStrainPressureAndForcePaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_StrainAndBridge_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml", Weight=0.298), AddMetadataToCatalog(typeof(NI9237_7285DisplayInfo)), PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9237_7285DisplayInfo : ICatalogMetadataAddendum<NI9237_7285CatalogItem>
    {
        // The public parameterless constructor is empty, since the class has no fields and only
        // needs to be constructible without arguments.
        public NI9237_7285DisplayInfo()
        {
        }
    }
}
