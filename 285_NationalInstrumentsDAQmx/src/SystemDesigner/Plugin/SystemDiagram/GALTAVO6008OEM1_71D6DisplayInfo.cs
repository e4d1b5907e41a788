/*
 * Supplies display metadata for GALTAVO6008OEM1_71D6CatalogItem entirely through attributes. These
 * set the palette name, a weight of 0.407 and DAQmxHiddenPaletteCategory as the parent category.
 * They also give generic image pack URIs for the table, palette, parts, icon and search views, the
 * help key "Suppressed", an example identifier, and two LicenseIdentifier values attached as MEF
 * part metadata. The class has no fields or logic, so its whole effect lies in these attribute
 * arguments as they are read by reflection. The weight of 0.407 places it between NISCC68_71C8 at
 * 0.406 and GALTAVO6009OEM1_71D7 at 0.408.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using System.ComponentModel.Composition;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.SystemDiagram.SourceModel;
    
    
    ///<summary>
    ///A class derived from <see cref="ICatalogMetadataAddendum{TCatalogItem}"/> to declare metadata for the GALTAVO6008OEM1_71D6 item.
    ///</summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(GALTAVO6008OEM1_71D6DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(GALTAVO6008OEM1_71D6DisplayInfo), "GALTAVO6008OEM1_71D6", Weight=0.407, ParentCategory=typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.DAQmxHiddenPaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "TableView_GenericImage_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_GenericImage_40x40.xml")]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "PartsView_GenericImage_40x40.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "IconView_GenericImage_160x160.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_GenericImage_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [PartMetadata(@"LicenseIdentifier", new object[] {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class GALTAVO6008OEM1_71D6DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<GALTAVO6008OEM1_71D6CatalogItem>
    {
        // The constructor is empty and takes no parameters, and removing it would change nothing,
        // because C# then emits the same public default constructor. Each pack URI is two literals
        // joined by +, which the compiler folds into one constant as attribute arguments require.
        // Only the joined text has to match a resource under NineGridImages in the plugin
        // assembly.
        public GALTAVO6008OEM1_71D6DisplayInfo()
        {
        }
    }
}
