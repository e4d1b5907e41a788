/*
 * Attaches palette, diagram-icon and context-help metadata to the two 657x catalog items through
 * empty marker classes whose attributes carry all of the data. Each class names its catalog item
 * through the ICatalogMetadataAddendum type argument and registers itself with
 * AddMetadataToCatalog, so it needs no members of its own. Both entries share the same icon
 * resources and parent palette category. They differ only in target type, palette identifier,
 * context-help key and Weight.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Digital.SystemDesign.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Digital.SystemDesign.SystemDiagram
{
#pragma warning disable 1591   // Disable XML Header warnings
    #region NI PXIe-6570
    /// <summary>
    /// Weight is 0.0 here and 0.1 on the 6571 entry below. The icon paths are identical to that
    /// entry's, with the 24x24 resource used only for the parts view.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec6570DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6570DisplayInfo), "NI_PXIe_6570",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Digital.SystemDesign.Plugin;component/Resources/NineGridImages/DigitalModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Digital.SystemDesign.Plugin;component/Resources/NineGridImages/DigitalModule_40x40.xml",
        ParentCategory = typeof(PxiDigitalInstrumentsPaletteCategory), Weight = 0.0)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Digital.SystemDesign.Plugin;component/Resources/NineGridImages/DigitalModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Digital.SystemDesign.Plugin;component/Resources/NineGridImages/DigitalModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Digital.SystemDesign.Plugin;component/Resources/NineGridImages/DigitalModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6570", "Model")]
    public class JalmeTec6570DisplayInfo : ICatalogMetadataAddendum<JalmeTec6570CatalogItem>
    {
    }
    #endregion NI PXIe-6570

    #region NI PXIe-6571
    /// <summary>
    /// Mirrors the 6570 block line for line except for the addendum target JalmeTec6571CatalogItem,
    /// the NI_PXIe_6571 palette id, the help key and Weight 0.1. An edit to an icon path has to be
    /// made in both blocks.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec6571DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6571DisplayInfo), "NI_PXIe_6571",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Digital.SystemDesign.Plugin;component/Resources/NineGridImages/DigitalModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Digital.SystemDesign.Plugin;component/Resources/NineGridImages/DigitalModule_40x40.xml",
        ParentCategory = typeof(PxiDigitalInstrumentsPaletteCategory), Weight = 0.1)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Digital.SystemDesign.Plugin;component/Resources/NineGridImages/DigitalModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Digital.SystemDesign.Plugin;component/Resources/NineGridImages/DigitalModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Digital.SystemDesign.Plugin;component/Resources/NineGridImages/DigitalModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6571", "Model")]
    public class JalmeTec6571DisplayInfo : ICatalogMetadataAddendum<JalmeTec6571CatalogItem>
    {
    }
    #endregion NI PXIe-6571
}
