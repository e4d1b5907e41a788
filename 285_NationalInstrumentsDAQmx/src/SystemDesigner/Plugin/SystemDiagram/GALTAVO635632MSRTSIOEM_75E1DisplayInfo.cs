/*
 * Declares display metadata for GALTAVO635632MSRTSIOEM_75E1CatalogItem. The attributes on the
 * empty class carry everything, from the generic icon paths to the hidden palette category, so
 * editing this entry means editing attribute arguments rather than code.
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
   /// Weight 0.477 is one step above the 0.476 entry and one below 0.478, keeping this run in
   /// ascending 0.001 increments. AddMetadataToCatalog and WithPaletteDisplayInfoMetadata both take
   /// typeof of this class. The generic argument of ICatalogMetadataAddendum is the only place here
   /// that names the catalog item being described.
   /// </summary>
   [AddMetadataToCatalog(typeof(GALTAVO635632MSRTSIOEM_75E1DisplayInfo))]
   [WithDiagramIconsMetadata(
        SearchIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
   [WithPaletteDisplayInfoMetadata(
            typeof(GALTAVO635632MSRTSIOEM_75E1DisplayInfo),
            "GALTAVO635632MSRTSIOEM_75E1", 
            SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
            PaletteIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
             ParentCategory  = typeof(DAQmxHiddenPaletteCategory),
            Weight = 0.477)]
   [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" } )]
   [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
   [WithContextHelpMetadata("Suppressed","Model")]
public class GALTAVO635632MSRTSIOEM_75E1DisplayInfo : ICatalogMetadataAddendum<GALTAVO635632MSRTSIOEM_75E1CatalogItem>
{
}
}
