/*
 * Registers a screw-terminal entry with USB-6356 help in the system diagram catalog and palette,
 * using only attributes on an empty class.
 * ICatalogMetadataAddendum<GALTAVO635632MS_7561CatalogItem> binds the metadata to that catalog
 * item, and AddMetadataToCatalog names this class as its source.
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
    /// Weight 0.044 places the entry after USB-6353 (0.043) and just before its BNC sibling
    /// GALTAVO635632MSBNC_75DE (0.045). Its help arguments "USB-6356", "Model", "", "ScrewTerm" are
    /// identical to those passed by GALTAVO635664MS_7563, and so are its icon paths. The palette
    /// name must track the class name by hand.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO635632MS_7561DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO635632MS_7561DisplayInfo), "GALTAVO635632MS_7561", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.044)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml")] 
    [WithContextHelpMetadata("USB-6356", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO635632MS_7561DisplayInfo : ICatalogMetadataAddendum<GALTAVO635632MS_7561CatalogItem>
    {
        // DisplayInfo files are used to provide detailed information to plugins that add their devices to System Diagram.
    }
}
