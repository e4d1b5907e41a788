/*
 * Attaches display metadata to the NISimulatedDAQDevice_7870 catalog item, using attributes on an
 * empty class only. Its attribute values differ from those of its neighbours in category, icons,
 * help key and license list.
 */
using System.ComponentModel.Composition;

using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Unlike the accessory classes shown, this class lists a single LicenseIdentifier string, the
    /// second of the usual pair, and sets ParentCategory to DAQmxHiddenPaletteCategory. It also
    /// uses generic-image icons, with separate 40x40 parts-view and 160x160 icon-view resources.
    /// The help attribute passes "Suppressed" rather than "Accessory". Weight 0.521 is unique among
    /// the shown classes, and both typeof arguments refer back to this class.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NISimulatedDAQDevice_7870DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISimulatedDAQDevice_7870DisplayInfo),
        "NISimulatedDAQDevice_7870",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.521)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class NISimulatedDAQDevice_7870DisplayInfo : ICatalogMetadataAddendum<NISimulatedDAQDevice_7870CatalogItem>
    {
    }
}
