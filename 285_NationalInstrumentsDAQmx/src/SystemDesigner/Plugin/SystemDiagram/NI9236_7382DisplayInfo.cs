/*
 * Gives the NI9236_7382 catalog item its palette placement, icons, help key and catalog
 * registration through attributes, with no behaviour in the class body.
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
    /// Weight=0.297 under CSeriesStrainPressureAndForcePaletteCategory positions this entry among
    /// the strain-and-bridge items. Context help uses "9236" and "Model". The typeof arguments name
    /// this class, and PartMetadata attaches three identifier strings under "LicenseIdentifier".
    /// </summary>
    [WithContextHelpMetadata("9236", "Model"), WithDiagramIconsMetadata(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_StrainAndBridge_24x24.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}"), WithPaletteDisplayInfoMetadata(typeof(NI9236_7382DisplayInfo), "NI9236_7382", ParentCategory=typeof(CSeriesStrainPressureAndForcePaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_StrainAndBridge_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml", Weight=0.297), AddMetadataToCatalog(typeof(NI9236_7382DisplayInfo)), PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9236_7382DisplayInfo : ICatalogMetadataAddendum<NI9236_7382CatalogItem>
    {
        // This is an empty public constructor with no parameters, present so the type can be
        // instantiated without arguments.
        public NI9236_7382DisplayInfo()
        {
        }
    }
}
