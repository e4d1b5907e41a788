/*
 * Defines, through attributes alone, how NITB4322_76ACCatalogItem appears in the designer. It
 * supplies accessory icons, a palette entry placed in NotInPaletteCategory, a weight, licence and
 * example identifiers, and "Accessory" context help.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.Controls;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
   /// <summary>
   /// Weight 0.481 is the lowest among the accessory entries, which otherwise sit at 0.483, 0.487
   /// and 0.488. The licence array lists the same two identifiers as the other NITB entries and the
   /// USB device entry. It lacks the first identifier that the GALTAVO entries and the SCB68A entry
   /// share.
   /// </summary>
   [AddMetadataToCatalog(typeof(NITB4322_76ACDisplayInfo))]
   [WithDiagramIconsMetadata(
        SearchIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
        PartsViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
   [WithPaletteDisplayInfoMetadata(
            typeof(NITB4322_76ACDisplayInfo),
            "NITB4322_76AC", 
            SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
            PaletteIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
             ParentCategory  = typeof(NotInPaletteCategory),
            Weight = 0.481)]
   [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" } )]
   [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
   [WithContextHelpMetadata("Accessory","Model")]
public class NITB4322_76ACDisplayInfo : ICatalogMetadataAddendum<NITB4322_76ACCatalogItem>
{
}
}
