/*
 * Declares display metadata for NITB2715_7140CatalogItem through attributes alone, using the
 * accessory images, NotInPaletteCategory, the help key "Accessory" and the shared example
 * identifier. Its single LicenseIdentifier value is CD798038, the one identifier present in every
 * license list among these classes, and only NIHarmonica_71DD shares this trait. Its weight is
 * written as 0.4, equal to 0.400, which places it after NIPXI4461_28A0 at 0.399 and before
 * NIBNC2115_7178 at 0.401.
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
    ///A class derived from <see cref="ICatalogMetadataAddendum{TCatalogItem}"/> to declare metadata for the NITB2715_7140 item.
    ///</summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(NITB2715_7140DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(NITB2715_7140DisplayInfo), "NITB2715_7140", Weight=0.4, ParentCategory=typeof(NotInPaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "TableView_Accessory_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_Accessory_40x40.xml")]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_Accessory_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("Accessory", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [PartMetadata(@"LicenseIdentifier", new object[] {
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NITB2715_7140DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NITB2715_7140CatalogItem>
    {
        // The constructor is empty and stores nothing. The MEF PartMetadata attribute passes the
        // license list as a single value under the name LicenseIdentifier, so even this
        // one-element list arrives as an object array, not as a bare string.
        public NITB2715_7140DisplayInfo()
        {
        }
    }
}
