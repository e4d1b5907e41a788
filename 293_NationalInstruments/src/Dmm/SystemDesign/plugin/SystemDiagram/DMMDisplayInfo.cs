/*
 * Attaches display metadata to three desktop DMM catalog items, using one empty class for each.
 * All of the data lives in attributes, and each class is tied to its catalog item through the
 * generic argument of ICatalogMetadataAddendum. Every class registers itself with
 * AddMetadataToCatalog and places its entry under DesktopDigitalMultimetersPaletteCategory with
 * its own palette name and weight. It also gives search, parts-view and icon-view icons and a
 * context-help model string. All three share the same small, palette and parts-view icons and the
 * same example identifier string.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using Foundation;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.DMM.SystemDesign.plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DMM.SystemDesign.plugin.SystemDiagram
{
    /// <summary>
    /// Metadata for NIPCI4070CatalogItem. Its weight of 0.09 is the lowest in this file, and its
    /// icon-view icon is the same 40x40 module icon it uses for search.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI4070DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI4070DisplayInfo),"NI_PCI_4070",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
        ParentCategory = typeof(DesktopDigitalMultimetersPaletteCategory),
        Weight = 0.09)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PCI-4070", "Model")]
    [WithExampleIdentifierMetadata("{356BD523-DE74-4020-A733-1F6BAAB53A90}")]
    public class NIPCI4070DisplayInfo : ICatalogMetadataAddendum<NIPCI4070CatalogItem>
    {
    }

    /// <summary>
    /// Metadata for NIPCIe4065CatalogItem. It has the same layout and icons as the class above and
    /// differs only in palette name, help model string and a weight of 0.1.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCIe4065DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIe4065DisplayInfo), "NI_PCIe_4065",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
        ParentCategory = typeof(DesktopDigitalMultimetersPaletteCategory),
        Weight = .1)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PCIe-4065", "Model")]
    [WithExampleIdentifierMetadata("{356BD523-DE74-4020-A733-1F6BAAB53A90}")]
    public class NIPCIe4065DisplayInfo : ICatalogMetadataAddendum<NIPCIe4065CatalogItem>
    {
    }

    /// <summary>
    /// Metadata for GALTAVO4065CatalogItem. Unlike the other two classes, its icon-view icon points
    /// to a separate USB icon resource while search still uses the module icon. Its weight of 0.11
    /// is the highest here.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO4065DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO4065DisplayInfo), "NI_USB_4065",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
        ParentCategory = typeof(DesktopDigitalMultimetersPaletteCategory),
        Weight = .11)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMUSB_40x40.xml"
    )]
    [WithContextHelpMetadata("USB-4065", "Model")]
    [WithExampleIdentifierMetadata("{356BD523-DE74-4020-A733-1F6BAAB53A90}")]
    public class GALTAVO4065DisplayInfo : ICatalogMetadataAddendum<GALTAVO4065CatalogItem>
    {
    }
}
