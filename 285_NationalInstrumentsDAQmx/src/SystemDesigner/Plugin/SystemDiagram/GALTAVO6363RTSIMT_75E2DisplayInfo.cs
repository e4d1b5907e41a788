/*
 * Provides the catalog and palette metadata for GALTAVO6363RTSIMT_75E2CatalogItem as attributes on
 * an empty addendum class. It uses the same generic icon set, hidden category, licence pair,
 * example identifier and suppressed help as the other GALTAVO entries.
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
   /// Weight 0.478 sits between 0.477 and 0.479. WithContextHelpMetadata("Suppressed","Model")
   /// matches the other hidden-category entries, while the accessory entries pass "Accessory", so
   /// the first argument varies with the icon set and category rather than per model. The palette
   /// key repeats the class name minus its DisplayInfo suffix, the pattern every entry here
   /// follows.
   /// </summary>
   [AddMetadataToCatalog(typeof(GALTAVO6363RTSIMT_75E2DisplayInfo))]
   [WithDiagramIconsMetadata(
        SearchIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
   [WithPaletteDisplayInfoMetadata(
            typeof(GALTAVO6363RTSIMT_75E2DisplayInfo),
            "GALTAVO6363RTSIMT_75E2", 
            SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
            PaletteIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
             ParentCategory  = typeof(DAQmxHiddenPaletteCategory),
            Weight = 0.478)]
   [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" } )]
   [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
   [WithContextHelpMetadata("Suppressed","Model")]
public class GALTAVO6363RTSIMT_75E2DisplayInfo : ICatalogMetadataAddendum<GALTAVO6363RTSIMT_75E2CatalogItem>
{
}
}
