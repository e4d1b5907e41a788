/*
 * Attaches accessory-style display metadata to NISCB68A_76B4CatalogItem through attributes on an
 * empty addendum class. It uses the Accessory icon set, NotInPaletteCategory and "Accessory"
 * context help, in place of the generic image set and hidden category that the device entries use.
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
   /// Weight 0.483 places this entry between 0.482 and 0.484. Its licence array holds three
   /// identifiers: the union of the pair used by the GALTAVO entries and the pair used by the other
   /// accessories and the USB device. The parts view icon here is the 16x16 accessory image, and
   /// the icon view reuses the 40x40 palette image rather than a 160x160 one.
   /// </summary>
   [AddMetadataToCatalog(typeof(NISCB68A_76B4DisplayInfo))]
   [WithDiagramIconsMetadata(
        SearchIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
        PartsViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
   [WithPaletteDisplayInfoMetadata(
            typeof(NISCB68A_76B4DisplayInfo),
            "NISCB68A_76B4", 
            SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
            PaletteIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
             ParentCategory  = typeof(NotInPaletteCategory),
            Weight = 0.483)]
   [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" } )]
   [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
   [WithContextHelpMetadata("Accessory","Model")]
public class NISCB68A_76B4DisplayInfo : ICatalogMetadataAddendum<NISCB68A_76B4CatalogItem>
{
}
}
