/*
 * Declares display metadata for NICB37FLP_7184CatalogItem through attributes only, using the
 * accessory image set. That set is a 16x16 image for the table and parts views, and one 40x40
 * image reused for the palette, the icon view and search. The parent category is
 * NotInPaletteCategory and the help key is "Accessory". Three LicenseIdentifier values are
 * attached as MEF part metadata in a string array, and they are the same three as those of
 * NIBNC2115_7178. The weight of 0.403 follows NITB2706_7179 at 0.402 and comes before
 * NICB37FH_7185 at 0.404.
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
    ///A class derived from <see cref="ICatalogMetadataAddendum{TCatalogItem}"/> to declare metadata for the NICB37FLP_7184 item.
    ///</summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(NICB37FLP_7184DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(NICB37FLP_7184DisplayInfo), "NICB37FLP_7184", Weight=0.403, ParentCategory=typeof(NotInPaletteCategory), SmallIconPath="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/" +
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
    public class NICB37FLP_7184DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NICB37FLP_7184CatalogItem>
    {
        // This empty public constructor is equivalent to the one C# would emit without it. The
        // pack URIs are compile-time constants even though each is split across two literals.
        // Renaming Palette_Accessory_40x40.xml would therefore take three edits here, one each for
        // the palette, icon-view and search paths.
        public NICB37FLP_7184DisplayInfo()
        {
        }
    }
}
