/*
 * Declares display metadata for NISCC68_71C8CatalogItem purely through attributes, using the
 * accessory image set, NotInPaletteCategory, the help key "Accessory" and the shared example
 * identifier. It attaches two license identifiers in a string array, beginning 9C23D3B6 and
 * CD798038, which is the same pair as NITB2706_7179. NIBNC2115_7178 and the NICB37F items add
 * D040593E as a third. Its weight of 0.406 is the highest of the accessory items and sits just
 * below GALTAVO6008OEM1_71D6 at 0.407.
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
    ///A class derived from <see cref="ICatalogMetadataAddendum{TCatalogItem}"/> to declare metadata for the NISCC68_71C8 item.
    ///</summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(NISCC68_71C8DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(NISCC68_71C8DisplayInfo), "NISCC68_71C8", Weight=0.406, ParentCategory=typeof(NotInPaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "TableView_Accessory_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_Accessory_40x40.xml")]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_Accessory_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("Accessory", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [PartMetadata(@"LicenseIdentifier", new string[] {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NISCC68_71C8DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NISCC68_71C8CatalogItem>
    {
        // Creates a stateless instance, and its link to a catalog item comes from the generic
        // argument NISCC68_71C8CatalogItem. The palette name "NISCC68_71C8" is a plain string that
        // is not tied to the type name, so it stays as it is if the class is renamed.
        public NISCC68_71C8DisplayInfo()
        {
        }
    }
}
