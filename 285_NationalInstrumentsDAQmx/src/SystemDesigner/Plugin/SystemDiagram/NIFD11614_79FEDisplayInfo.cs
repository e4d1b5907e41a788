/*
 * Provides attribute-only display metadata for NIFD11614_79FECatalogItem, with no members in the
 * class. This is one of two entries with the NIFD11614 prefix, and the type argument of
 * ICatalogMetadataAddendum tells them apart.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // The help topic "FD-11614" is the same one used by NIFD11614_7A09DisplayInfo, so both items
    // open the same topic. They differ in their suffix, their catalog item and their weight. Here
    // the weight is 0.532, one step below NIFD11601_7A06 at 0.533. The licence pair,
    // DAQmxHiddenPaletteCategory and the generic pack-URI icons match the other FD entries. The
    // palette key repeats the class name without DisplayInfo.
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", 
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11614_79FEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11614_79FEDisplayInfo), "NIFD11614_79FE",
                                    ParentCategory = typeof(DAQmxHiddenPaletteCategory),
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
                                    Weight = 0.532
                                     )]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml",
                      PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml",
                      SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml")]
    [WithContextHelpMetadata("FD-11614", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11614_79FEDisplayInfo : ICatalogMetadataAddendum<NIFD11614_79FECatalogItem>
    {
    }
}
