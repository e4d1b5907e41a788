/*
 * Attaches designer display metadata to GALTAVO6000OEM_76B0CatalogItem purely through attributes.
 * The empty addendum class exists only to carry the icon paths, palette key, hidden category,
 * weight, licence identifiers, example identifier and suppressed help setting.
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
   /// Weight 0.482 sits between the 0.481 and 0.483 entries, and across these files the weights run
   /// from 0.476 to 0.488 with none repeated. The compiler does not tie the palette key string to
   /// the class name, so a rename updates the typeof arguments but leaves "GALTAVO6000OEM_76B0"
   /// unchanged.
   /// </summary>
   [AddMetadataToCatalog(typeof(GALTAVO6000OEM_76B0DisplayInfo))]
   [WithDiagramIconsMetadata(
        SearchIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
   [WithPaletteDisplayInfoMetadata(
            typeof(GALTAVO6000OEM_76B0DisplayInfo),
            "GALTAVO6000OEM_76B0", 
            SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
            PaletteIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
             ParentCategory  = typeof(DAQmxHiddenPaletteCategory),
            Weight = 0.482)]
   [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" } )]
   [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
   [WithContextHelpMetadata("Suppressed","Model")]
public class GALTAVO6000OEM_76B0DisplayInfo : ICatalogMetadataAddendum<GALTAVO6000OEM_76B0CatalogItem>
{
}
}
