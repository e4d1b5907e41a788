/*
 * Declares catalog metadata for the NI9235_7381 item as attributes on an empty class tied to that
 * item by the generic addendum interface.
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
    /// The entry is placed in CSeriesStrainPressureAndForcePaletteCategory with Weight=0.296 and
    /// uses StrainAndBridge icons by pack URI. Context help passes "9235" and "Model" only.
    /// Renaming the class requires updating both typeof arguments that name it.
    /// </summary>
    [WithContextHelpMetadata("9235", "Model"), WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_StrainAndBridge_24x24.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}"), WithPaletteDisplayInfoMetadata(typeof(NI9235_7381DisplayInfo), "NI9235_7381", ParentCategory=typeof(CSeriesStrainPressureAndForcePaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_StrainAndBridge_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml", Weight=0.296), AddMetadataToCatalog(typeof(NI9235_7381DisplayInfo)), PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9235_7381DisplayInfo : ICatalogMetadataAddendum<NI9235_7381CatalogItem>
    {
        // The constructor is parameterless and empty; the class has no members to set up, so it
        // only allows argument-free creation.
        public NI9235_7381DisplayInfo()
        {
        }
    }
}
