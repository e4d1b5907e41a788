/*
 * Registers display metadata for NIUSBDAQDevice_75F1CatalogItem through attributes on an empty
 * addendum class. It pairs the generic device icons, hidden palette category and suppressed help
 * of the GALTAVO entries with the licence pair used by the NITB accessory entries.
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
   /// Weight 0.480 sits between the GALTAVO636664MSRTSIMT_75E3 entry at 0.479 and the NITB4322_76AC
   /// entry at 0.481. The trailing zero in the literal has no effect on the double value 0.48. The
   /// example identifier is the same GUID on every entry in these files, so it does not distinguish
   /// one entry from another.
   /// </summary>
   [AddMetadataToCatalog(typeof(NIUSBDAQDevice_75F1DisplayInfo))]
   [WithDiagramIconsMetadata(
        SearchIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
   [WithPaletteDisplayInfoMetadata(
            typeof(NIUSBDAQDevice_75F1DisplayInfo),
            "NIUSBDAQDevice_75F1", 
            SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
            PaletteIconPath ="pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
             ParentCategory  = typeof(DAQmxHiddenPaletteCategory),
            Weight = 0.480)]
   [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" } )]
   [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
   [WithContextHelpMetadata("Suppressed","Model")]
public class NIUSBDAQDevice_75F1DisplayInfo : ICatalogMetadataAddendum<NIUSBDAQDevice_75F1CatalogItem>
{
}
}
