/*
 * Declares display metadata for NICB37FV_7186CatalogItem only through attributes on an otherwise
 * empty class. It carries the accessory images, NotInPaletteCategory and the help key "Accessory".
 * It also carries the example identifier shared by all of these display info classes, plus three
 * LicenseIdentifier values as MEF part metadata. Its weight of 0.405 is the highest of the three
 * NICB37F items and one step below NISCC68_71C8 at 0.406.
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
    ///A class derived from <see cref="ICatalogMetadataAddendum{TCatalogItem}"/> to declare metadata for the NICB37FV_7186 item.
    ///</summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(NICB37FV_7186DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(NICB37FV_7186DisplayInfo), "NICB37FV_7186", Weight=0.405, ParentCategory=typeof(NotInPaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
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
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NICB37FV_7186DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NICB37FV_7186CatalogItem>
    {
        // The body is empty and the class has no fields, so its behavior depends only on the
        // attribute arguments above. The license array lists the identifiers beginning 9C23D3B6,
        // D040593E and CD798038, in that order. Any edit there changes the MEF metadata value
        // without touching this constructor.
        public NICB37FV_7186DisplayInfo()
        {
        }
    }
}
