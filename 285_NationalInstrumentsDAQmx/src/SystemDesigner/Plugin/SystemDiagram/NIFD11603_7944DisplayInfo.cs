/*
 * Attaches palette, icon, help and licence metadata to NIFD11603_7944CatalogItem through
 * attributes alone, because the class body is empty. Implementing ICatalogMetadataAddendum with
 * that item type connects the two classes.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // The licence pair and the generic icon set match the other FD entries. The icon paths are WPF
    // pack URIs into the plugin assembly's NineGridImages resources. The parent category is
    // DAQmxHiddenPaletteCategory. Weight 0.528 is the lowest value among the display-info entries
    // here, and the next value up is 0.529 on NIRM24999A_7992. The help topic is "FD-11603", and
    // the palette key is the class name without the DisplayInfo suffix.
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", 
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11603_7944DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11603_7944DisplayInfo), "NIFD11603_7944",
                                    ParentCategory = typeof(DAQmxHiddenPaletteCategory),
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
                                    Weight = 0.528
                                     )]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml",
                      PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml",
                      SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml")]
    [WithContextHelpMetadata("FD-11603", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11603_7944DisplayInfo : ICatalogMetadataAddendum<NIFD11603_7944CatalogItem>
    {
    }
}
