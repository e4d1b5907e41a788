/*
 * Describes the NI9237DSUB_73E6 catalog item through attributes alone; it shares the "9237" help
 * model with the NI9237_7285 entry and is told apart by its "DSUB" variant.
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
    /// Context help takes "9237", "Model", an empty string and "DSUB", so editing the variant
    /// string changes which 9237 entry the help resolves to. The palette entry uses the strain
    /// category with Weight=0.299. The typeof arguments must keep naming this class.
    /// </summary>
    [WithContextHelpMetadata("9237", "Model", "", "DSUB"), WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_StrainAndBridge_24x24.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}"), WithPaletteDisplayInfoMetadata(typeof(NI9237DSUB_73E6DisplayInfo), "NI9237DSUB_73E6", ParentCategory=typeof(CSeriesStrainPressureAndForcePaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_StrainAndBridge_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml", Weight=0.299), AddMetadataToCatalog(typeof(NI9237DSUB_73E6DisplayInfo)), PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9237DSUB_73E6DisplayInfo : ICatalogMetadataAddendum<NI9237DSUB_73E6CatalogItem>
    {
        // The empty parameterless constructor only makes the type creatable; the class has no
        // state.
        public NI9237DSUB_73E6DisplayInfo()
        {
        }
    }
}
