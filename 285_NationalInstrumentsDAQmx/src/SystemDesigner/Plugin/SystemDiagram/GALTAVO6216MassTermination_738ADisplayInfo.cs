/*
 * Declares, purely through attributes on an empty class, how
 * GALTAVO6216MassTermination_738ACatalogItem appears in the palette and diagram and which license,
 * help and example identifiers go with it. The link to the item is the generic argument of
 * ICatalogMetadataAddendum, so changing that argument moves all of this metadata to another item
 * while leaving this class unchanged.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The PartMetadata LicenseIdentifier array holds the same two GUIDs in every one of these
    /// display-info classes, in the same order. Help keys end in "MassTerm", and the icon-view
    /// image is the MassTermWhite variant. The 6225 mass-termination entry uses the Legacy image
    /// instead, so the icon does not follow from the terminal type. Weight is 0.014.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6216MassTermination_738ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO6216MassTermination_738ADisplayInfo), "GALTAVO6216MassTermination_738A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.014)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesMassTermWhite_160x160.xml")]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithContextHelpMetadata(
        "USB-6216",
        "Model",
        "", "MassTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6216MassTermination_738ADisplayInfo : ICatalogMetadataAddendum<GALTAVO6216MassTermination_738ACatalogItem>
    {
    }
}
