/*
 * Supplies display metadata for NIBNC2115_7178CatalogItem through attributes alone. It uses the
 * accessory image set and NotInPaletteCategory as its parent, rather than the generic images and
 * DAQmxHiddenPaletteCategory used by the GALTAVO items. Its parts view uses the 16x16 accessory
 * file, while the icon view, palette and search all point at the same Palette_Accessory_40x40.xml.
 * The help key is "Accessory", and three LicenseIdentifier values are attached as MEF part
 * metadata. The weight of 0.401 falls between NITB2715_7140 at 0.4 and NITB2706_7179 at 0.402.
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
    ///A class derived from <see cref="ICatalogMetadataAddendum{TCatalogItem}"/> to declare metadata for the NIBNC2115_7178 item.
    ///</summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(NIBNC2115_7178DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(NIBNC2115_7178DisplayInfo), "NIBNC2115_7178", Weight=0.401, ParentCategory=typeof(NotInPaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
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
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIBNC2115_7178DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NIBNC2115_7178CatalogItem>
    {
        // Creates an instance with no state. The generic argument NIBNC2115_7178CatalogItem, not
        // anything in this body, ties these attributes to a catalog item. To reuse this class for
        // another item, change that argument, the name string and both
        // typeof(NIBNC2115_7178DisplayInfo) arguments together.
        public NIBNC2115_7178DisplayInfo()
        {
        }
    }
}
