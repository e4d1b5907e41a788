/*
 * Provides the mass-termination variant's display metadata as attributes on an empty class. The
 * catalog picks them up through AddMetadataToCatalog, which names this type. The generic argument
 * GALTAVO636664MSMassTermination_75A1CatalogItem decides which catalog item they describe, so both
 * names have to change together.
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
    /// Weight 0.102 is the highest among the USB entries in the desktop multifunction I/O category.
    /// The next weight, 0.103, belongs to an entry in the sound and vibration category. The blue
    /// mass-termination icon matches the "MassTerm" help argument.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO636664MSMassTermination_75A1DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO636664MSMassTermination_75A1DisplayInfo), "GALTAVO636664MSMassTermination_75A1", SmallIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml"  , ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.102)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesMassTermBlue_160x160.xml")]
    [WithContextHelpMetadata("USB-6366", "Model", "", "MassTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO636664MSMassTermination_75A1DisplayInfo : ICatalogMetadataAddendum<GALTAVO636664MSMassTermination_75A1CatalogItem>
    {
    }
}
