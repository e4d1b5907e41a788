/*
 * Carries the designer metadata for NITB4339B_777CCatalogItem as attributes on an empty addendum
 * class. It matches the NITB4339_777B entry in every argument except the type names, key and
 * weight.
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
   /// Weight 0.488 is the highest across these files, one step above the NITB4339_777B entry at
   /// 0.487, so a new entry meant to follow this run would take a weight above 0.488. Because the
   /// palette key is a plain string, it has to be kept in step with the class name by hand.
   /// </summary>
   [AddMetadataToCatalog(typeof(NITB4339B_777CDisplayInfo))]
   [WithDiagramIconsMetadata(
        SearchIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
        PartsViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
   [WithPaletteDisplayInfoMetadata(
            typeof(NITB4339B_777CDisplayInfo),
            "NITB4339B_777C", 
            SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
            PaletteIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
             ParentCategory  = typeof(NotInPaletteCategory),
            Weight = 0.488)]
   [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" } )]
   [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
   [WithContextHelpMetadata("Accessory","Model")]
public class NITB4339B_777CDisplayInfo : ICatalogMetadataAddendum<NITB4339B_777CCatalogItem>
{
}
}
