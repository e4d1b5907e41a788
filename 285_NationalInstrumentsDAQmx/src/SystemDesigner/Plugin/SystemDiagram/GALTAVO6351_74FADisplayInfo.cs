using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Like USB-6349, this entry gives context help only a model and "Model", because there is no
    /// BNC sibling to tell apart. Weight 0.042 keeps it after the USB-6349 entry and before
    /// USB-6353. The licence and example identifiers are the same family-wide values. The palette
    /// name "GALTAVO6351_74FA" must stay equal to the class name without the DisplayInfo suffix, as
    /// in every entry here.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6351_74FADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6351_74FADisplayInfo), "GALTAVO6351_74FA", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.042)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml")] 
    [WithContextHelpMetadata("USB-6351", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6351_74FADisplayInfo : ICatalogMetadataAddendum<GALTAVO6351_74FACatalogItem>
    {
        // DisplayInfo files are used to provide detailed information to plugins that add their devices to System Diagram.
    }
}
