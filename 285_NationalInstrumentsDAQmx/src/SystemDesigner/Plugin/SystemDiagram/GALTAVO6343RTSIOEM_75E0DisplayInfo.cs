using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.Controls;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
   /// <summary>
   /// Empty addendum class whose attributes alone carry the display metadata for
   /// GALTAVO6343RTSIOEM_75E0CatalogItem. Weight 0.476 sits in a run that climbs by 0.001 per file,
   /// from 0.476 here up to 0.488, so a new entry slotted into this run needs a weight that keeps
   /// that ordering. The parent category is DAQmxHiddenPaletteCategory, and the help metadata is
   /// "Suppressed".
   /// </summary>
   [AddMetadataToCatalog(typeof(GALTAVO6343RTSIOEM_75E0DisplayInfo))]
   [WithDiagramIconsMetadata(
        SearchIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
   [WithPaletteDisplayInfoMetadata(
            typeof(GALTAVO6343RTSIOEM_75E0DisplayInfo),
            "GALTAVO6343RTSIOEM_75E0", 
            SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
            PaletteIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
             ParentCategory  = typeof(DAQmxHiddenPaletteCategory),
            Weight = 0.476)]
   [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" } )]
   [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
   [WithContextHelpMetadata("Suppressed","Model")]
public class GALTAVO6343RTSIOEM_75E0DisplayInfo : ICatalogMetadataAddendum<GALTAVO6343RTSIOEM_75E0CatalogItem>
{
}
}
