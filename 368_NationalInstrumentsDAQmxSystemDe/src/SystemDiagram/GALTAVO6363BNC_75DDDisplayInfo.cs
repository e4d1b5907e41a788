using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// This is the USB-6363 BNC variant at weight .097, between the screw-terminal entry at 0.096
    /// and the mass-termination entry at .098. The BNC icon-view image and the "BNC" help argument
    /// go together. The generic type argument ties these attributes to
    /// GALTAVO6363BNC_75DDCatalogItem, so a mismatch would attach this display info to another
    /// device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6363BNC_75DDDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6363BNC_75DDDisplayInfo), "GALTAVO6363BNC_75DD", SmallIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml"  , ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = .097)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]
    [WithContextHelpMetadata("USB-6363", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6363BNC_75DDDisplayInfo : ICatalogMetadataAddendum<GALTAVO6363BNC_75DDCatalogItem>
    {
    }
}
