/*
 * Supplies metadata for the NI9218DSUB_7779 catalog item through attributes only, using the
 * strain-and-bridge icon set instead of the temperature one.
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
    /// Context help is keyed "9218", "Model", an empty string and "DSUB". The entry is placed under
    /// CSeriesStrainPressureAndForcePaletteCategory with Weight=0.294. All five icon paths point at
    /// StrainAndBridge resources through pack URIs. Both typeof arguments must keep naming this
    /// class.
    /// </summary>
    [WithContextHelpMetadata("9218", "Model", "", "DSUB"), WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_StrainAndBridge_24x24.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}"), WithPaletteDisplayInfoMetadata(typeof(NI9218DSUB_7779DisplayInfo), "NI9218DSUB_7779", ParentCategory=typeof(CSeriesStrainPressureAndForcePaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_StrainAndBridge_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml", Weight=0.294), AddMetadataToCatalog(typeof(NI9218DSUB_7779DisplayInfo)), PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9218DSUB_7779DisplayInfo : ICatalogMetadataAddendum<NI9218DSUB_7779CatalogItem>
    {
        // The empty parameterless constructor exists so the type can be created without arguments;
        // there are no fields.
        public NI9218DSUB_7779DisplayInfo()
        {
        }
    }
}
