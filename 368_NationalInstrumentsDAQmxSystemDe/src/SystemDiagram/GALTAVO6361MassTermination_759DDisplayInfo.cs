/*
 * Supplies display metadata for the mass-termination variant of a USB device as attributes on an
 * empty class. The catalog gathers the attributes because AddMetadataToCatalog names this type.
 * ICatalogMetadataAddendum<GALTAVO6361MassTermination_759DCatalogItem> ties them to that catalog
 * item, so renaming or swapping the item type means changing this argument together with it.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight .095 places this entry after the BNC variant at .094 and before the next help key's
    /// screw-terminal entry at .096. The icon-view image is the blue mass-termination one, which
    /// matches the "MassTerm" help argument, and the empty third help argument follows the other
    /// USB entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6361MassTermination_759DDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6361MassTermination_759DDisplayInfo), "GALTAVO6361MassTermination_759D", SmallIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml"  , ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = .095)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesMassTermBlue_160x160.xml")]
    [WithContextHelpMetadata("USB-6361", "Model", "", "MassTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6361MassTermination_759DDisplayInfo : ICatalogMetadataAddendum<GALTAVO6361MassTermination_759DCatalogItem>
    {
    }
}
