/*
 * Supplies the icons, palette key, category, weight, licence and example identifiers and help
 * setting for NITB4339_777BCatalogItem through attributes. The addendum class itself has no
 * members.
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
   /// Weight 0.487 places this entry after GALTAVO6003OEM_76C7 at 0.486 and directly before
   /// NITB4339B_777C at 0.488, so the plain and B variants sit side by side. Every accessory entry
   /// here uses NotInPaletteCategory as its parent, while the device entries use
   /// DAQmxHiddenPaletteCategory. Moving an item between the two means changing only this typeof
   /// argument.
   /// </summary>
   [AddMetadataToCatalog(typeof(NITB4339_777BDisplayInfo))]
   [WithDiagramIconsMetadata(
        SearchIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
        PartsViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
   [WithPaletteDisplayInfoMetadata(
            typeof(NITB4339_777BDisplayInfo),
            "NITB4339_777B", 
            SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
            PaletteIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
             ParentCategory  = typeof(NotInPaletteCategory),
            Weight = 0.487)]
   [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" } )]
   [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
   [WithContextHelpMetadata("Accessory","Model")]
public class NITB4339_777BDisplayInfo : ICatalogMetadataAddendum<NITB4339_777BCatalogItem>
{
}
}
