/*
 * Gives GALTAVO6003OEM_76C7CatalogItem its icons, palette entry and help setting through
 * attributes only. No members are needed, because the interface's generic argument is what names
 * the catalog item this addendum describes.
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
   /// Weight 0.486 comes just after 0.485 and before the NITB4339_777B entry at 0.487. Icons come
   /// from the generic image set: the 40x40 palette image serves both the search and palette views,
   /// the parts view has its own 40x40 image, and the icon view uses the 160x160 one.
   /// ParentCategory is DAQmxHiddenPaletteCategory, unlike the accessory entries, which use
   /// NotInPaletteCategory.
   /// </summary>
   [AddMetadataToCatalog(typeof(GALTAVO6003OEM_76C7DisplayInfo))]
   [WithDiagramIconsMetadata(
        SearchIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
   [WithPaletteDisplayInfoMetadata(
            typeof(GALTAVO6003OEM_76C7DisplayInfo),
            "GALTAVO6003OEM_76C7", 
            SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
            PaletteIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
             ParentCategory  = typeof(DAQmxHiddenPaletteCategory),
            Weight = 0.486)]
   [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" } )]
   [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
   [WithContextHelpMetadata("Suppressed","Model")]
public class GALTAVO6003OEM_76C7DisplayInfo : ICatalogMetadataAddendum<GALTAVO6003OEM_76C7CatalogItem>
{
}
}
