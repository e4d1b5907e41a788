/*
 * Declares display metadata for NITB2706_7179CatalogItem through attributes only, using the
 * accessory images, NotInPaletteCategory, the help key "Accessory" and the shared example
 * identifier. Two LicenseIdentifier values, beginning 9C23D3B6 and CD798038, are attached as MEF
 * part metadata in an object array. Its weight of 0.402 puts it between NIBNC2115_7178 at 0.401
 * and NICB37FLP_7184 at 0.403.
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
    ///A class derived from <see cref="ICatalogMetadataAddendum{TCatalogItem}"/> to declare metadata for the NITB2706_7179 item.
    ///</summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(NITB2706_7179DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(NITB2706_7179DisplayInfo), "NITB2706_7179", Weight=0.402, ParentCategory=typeof(NotInPaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "TableView_Accessory_16x16.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_Accessory_40x40.xml")]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "PartsView_Accessory_16x16.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_Accessory_40x40.xml", SearchIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
        "Palette_Accessory_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("Accessory", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [PartMetadata(@"LicenseIdentifier", new object[] {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NITB2706_7179DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NITB2706_7179CatalogItem>
    {
        // An empty public constructor on a class with no fields, so the class serves only to carry
        // its attributes. The accessory URIs reuse Palette_Accessory_40x40.xml for the palette,
        // icon view and search, while the table and parts views each take a 16x16 file. Changing
        // one view's image therefore means editing only the property that names it.
        public NITB2706_7179DisplayInfo()
        {
        }
    }
}
