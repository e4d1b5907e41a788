using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Display information about
    /// the NIPCI6534_12B0CatalogItem catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCI6534_12B0DisplayInfo))]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithContextHelpMetadata("OEM","Model")]
    [WithDiagramIconsMetadata(SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml", IconViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6534_12B0DisplayInfo), "NIPCI6534_12B0", ParentCategory = typeof(DesktopDigitalIOPaletteCategory), Weight = 0.1420, PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml")]
    public class NIPCI6534_12B0DisplayInfo : ICatalogMetadataAddendum<NIPCI6534_12B0CatalogItem>
    {
    }
    
    /// <summary>
    /// Display information about
    /// the NIPCIe6509_7326C4C4CatalogItem catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCIe6509_7326C4C4DisplayInfo))]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithContextHelpMetadata("PCIe-6509","Model")]
    [WithDiagramIconsMetadata(SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml", IconViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIe6509_7326C4C4DisplayInfo), "NIPCIe6509_7326C4C4", ParentCategory = typeof(DesktopDigitalIOPaletteCategory), Weight = 0.1430, PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml")]
    public class NIPCIe6509_7326C4C4DisplayInfo : ICatalogMetadataAddendum<NIPCIe6509_7326C4C4CatalogItem>
    {
    }
    
    /// <summary>
    /// Display information about
    /// the NIPCIe6535_719FCatalogItem catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCIe6535_719FDisplayInfo))]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithContextHelpMetadata("OEM","Model")]
    [WithDiagramIconsMetadata(SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml", IconViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIe6535_719FDisplayInfo), "NIPCIe6535_719F", ParentCategory = typeof(DesktopDigitalIOPaletteCategory), Weight = 0.1440, PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml")]
    public class NIPCIe6535_719FDisplayInfo : ICatalogMetadataAddendum<NIPCIe6535_719FCatalogItem>
    {
    }
    
    /// <summary>
    /// Display information about
    /// the NIPCIe6535B_766DCatalogItem catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCIe6535B_766DDisplayInfo))]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithContextHelpMetadata("OEM","Model")]
    [WithDiagramIconsMetadata(SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml", IconViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIe6535B_766DDisplayInfo), "NIPCIe6535B_766D", ParentCategory = typeof(DesktopDigitalIOPaletteCategory), Weight = 0.1450, PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml")]
    public class NIPCIe6535B_766DDisplayInfo : ICatalogMetadataAddendum<NIPCIe6535B_766DCatalogItem>
    {
    }
    
    /// <summary>
    /// Display information about
    /// the NIPCIe6536_71A0CatalogItem catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCIe6536_71A0DisplayInfo))]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithContextHelpMetadata("OEM","Model")]
    [WithDiagramIconsMetadata(SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml", IconViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIe6536_71A0DisplayInfo), "NIPCIe6536_71A0", ParentCategory = typeof(DesktopDigitalIOPaletteCategory), Weight = 0.1460, PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml")]
    public class NIPCIe6536_71A0DisplayInfo : ICatalogMetadataAddendum<NIPCIe6536_71A0CatalogItem>
    {
    }
    
    /// <summary>
    /// Display information about
    /// the NIPCIe6536B_766ECatalogItem catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCIe6536B_766EDisplayInfo))]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithContextHelpMetadata("OEM","Model")]
    [WithDiagramIconsMetadata(SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml", IconViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIe6536B_766EDisplayInfo), "NIPCIe6536B_766E", ParentCategory = typeof(DesktopDigitalIOPaletteCategory), Weight = 0.1470, PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml")]
    public class NIPCIe6536B_766EDisplayInfo : ICatalogMetadataAddendum<NIPCIe6536B_766ECatalogItem>
    {
    }
    
    /// <summary>
    /// Display information about
    /// the NIPCIe6537_72A7CatalogItem catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCIe6537_72A7DisplayInfo))]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithContextHelpMetadata("OEM","Model")]
    [WithDiagramIconsMetadata(SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml", IconViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIe6537_72A7DisplayInfo), "NIPCIe6537_72A7", ParentCategory = typeof(DesktopDigitalIOPaletteCategory), Weight = 0.1480, PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml")]
    public class NIPCIe6537_72A7DisplayInfo : ICatalogMetadataAddendum<NIPCIe6537_72A7CatalogItem>
    {
    }
    
    /// <summary>
    /// Display information about
    /// the NIPCIe6537B_766FCatalogItem catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCIe6537B_766FDisplayInfo))]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithContextHelpMetadata("OEM","Model")]
    [WithDiagramIconsMetadata(SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml", IconViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIe6537B_766FDisplayInfo), "NIPCIe6537B_766F", ParentCategory = typeof(DesktopDigitalIOPaletteCategory), Weight = 0.1490, PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml")]
    public class NIPCIe6537B_766FDisplayInfo : ICatalogMetadataAddendum<NIPCIe6537B_766FCatalogItem>
    {
    }
    
    /// <summary>
    /// Display information about
    /// the GALTAVO6501_718ACatalogItem catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6501_718ADisplayInfo))]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithContextHelpMetadata("USB-6501","Model")]
    [WithDiagramIconsMetadata(SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevices2SidedWhite_160x160.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6501_718ADisplayInfo), "GALTAVO6501_718A", ParentCategory = typeof(DesktopDigitalIOPaletteCategory), Weight = 0.1500, PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml")]
    public class GALTAVO6501_718ADisplayInfo : ICatalogMetadataAddendum<GALTAVO6501_718ACatalogItem>
    {
    }
    
    /// <summary>
    /// Display information about
    /// the GALTAVO6509_72FFCatalogItem catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6509_72FFDisplayInfo))]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithContextHelpMetadata("USB-6509","Model")]
    [WithDiagramIconsMetadata(SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesMassTermWhite_160x160.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6509_72FFDisplayInfo), "GALTAVO6509_72FF", ParentCategory = typeof(DesktopDigitalIOPaletteCategory), Weight = 0.1510, PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml")]
    public class GALTAVO6509_72FFDisplayInfo : ICatalogMetadataAddendum<GALTAVO6509_72FFCatalogItem>
    {
    }
    
    /// <summary>
    /// Display information about
    /// the GALTAVO6525_71DFCatalogItem catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6525_71DFDisplayInfo))]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithContextHelpMetadata("USB-6525","Model")]
    [WithDiagramIconsMetadata(SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevices2SidedWhite_160x160.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6525_71DFDisplayInfo), "GALTAVO6525_71DF", ParentCategory = typeof(DesktopDigitalIOPaletteCategory), Weight = 0.1520, PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml")]
    public class GALTAVO6525_71DFDisplayInfo : ICatalogMetadataAddendum<GALTAVO6525_71DFCatalogItem>
    {
    }
    
    /// <summary>
    /// Display information about
    /// the NIPCI6601_2C60CatalogItem catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCI6601_2C60DisplayInfo))]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithContextHelpMetadata("PCI-6601","Model")]
    [WithDiagramIconsMetadata(SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml", PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_CounterAndTimer_24x24.xml", IconViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6601_2C60DisplayInfo), "NIPCI6601_2C60", ParentCategory = typeof(DesktopCounterIOPaletteCategory), Weight = 0.1530, PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_CounterAndTimer_16x16.xml")]
    public class NIPCI6601_2C60DisplayInfo : ICatalogMetadataAddendum<NIPCI6601_2C60CatalogItem>
    {
    }
    
    /// <summary>
    /// Display information about
    /// the NIPCI6602_1310CatalogItem catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCI6602_1310DisplayInfo))]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithContextHelpMetadata("PCI-6602","Model")]
    [WithDiagramIconsMetadata(SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml", PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_CounterAndTimer_24x24.xml", IconViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6602_1310DisplayInfo), "NIPCI6602_1310", ParentCategory = typeof(DesktopCounterIOPaletteCategory), Weight = 0.1540, PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_CounterAndTimer_16x16.xml")]
    public class NIPCI6602_1310DisplayInfo : ICatalogMetadataAddendum<NIPCI6602_1310CatalogItem>
    {
    }
}
