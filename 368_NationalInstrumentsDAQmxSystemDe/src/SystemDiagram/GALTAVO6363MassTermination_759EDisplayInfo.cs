/*
 * Holds the mass-termination variant's palette, icon, help and example metadata as attributes,
 * with no members in the class. Because AddMetadataToCatalog names this type, the catalog collects
 * these attributes. The ICatalogMetadataAddendum argument
 * GALTAVO6363MassTermination_759ECatalogItem selects the catalog item they describe, so the two
 * names must be kept paired.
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
    /// Weight .098 follows the screw-terminal entry at 0.096 and the BNC entry at .097 for the same
    /// help key. The mass-termination icon and the "MassTerm" argument are chosen together, and the
    /// example identifier is the same one that every entry here passes.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6363MassTermination_759EDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6363MassTermination_759EDisplayInfo), "GALTAVO6363MassTermination_759E", SmallIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml"  , ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = .098)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesMassTermBlue_160x160.xml")]
    [WithContextHelpMetadata("USB-6363", "Model", "", "MassTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6363MassTermination_759EDisplayInfo : ICatalogMetadataAddendum<GALTAVO6363MassTermination_759ECatalogItem>
    {
    }
}
