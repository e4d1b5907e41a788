/*
 * Holds the display metadata for GALTAVO636664MSRTSIMT_75E3CatalogItem as attributes only. This
 * covers the icon resource paths, a palette entry keyed "GALTAVO636664MSRTSIMT_75E3", the hidden
 * palette category, a weight, licence and example identifiers, and suppressed context help.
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
   /// Weight 0.479 is followed by the NIUSBDAQDevice_75F1 entry at 0.480, so the GALTAVO RTSI run
   /// ends here before the USB device and accessory entries continue upward. Every icon path is a
   /// pack URI into the plugin assembly's NineGridImages folder. A resource renamed in that folder
   /// would therefore no longer match these strings.
   /// </summary>
   [AddMetadataToCatalog(typeof(GALTAVO636664MSRTSIMT_75E3DisplayInfo))]
   [WithDiagramIconsMetadata(
        SearchIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
   [WithPaletteDisplayInfoMetadata(
            typeof(GALTAVO636664MSRTSIMT_75E3DisplayInfo),
            "GALTAVO636664MSRTSIMT_75E3", 
            SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
            PaletteIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
             ParentCategory  = typeof(DAQmxHiddenPaletteCategory),
            Weight = 0.479)]
   [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" } )]
   [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
   [WithContextHelpMetadata("Suppressed","Model")]
public class GALTAVO636664MSRTSIMT_75E3DisplayInfo : ICatalogMetadataAddendum<GALTAVO636664MSRTSIMT_75E3CatalogItem>
{
}
}
