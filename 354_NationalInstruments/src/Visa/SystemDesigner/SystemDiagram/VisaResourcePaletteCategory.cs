using System.Xml.Linq;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Visa.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// The System Diagram palette categroy for all Visa resources
    /// </summary>
    [ExportPaletteCategory(typeof(VisaResourcePaletteCategory))]
    [WithPaletteDisplayInfoMetadata(
        typeof(VisaResourcePaletteCategory),
        "VisaResourcePaletteLabel",
        ParentCategory = typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstruments.xml",
        Weight = 0.265)]
    public class VisaResourcePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The XML Namespace name
        /// </summary>
        public static readonly XName Name = XName.Get("VisaResource", "http://www.vendor.example/Visa.SystemDesigner/SystemModel");
    }

    /// <summary>
    /// The GpibInstrument palette display info
    /// </summary>
    [ExportDisplayInfo(
        typeof(GpibInstrumentDisplayInfo),
        typeof(SystemModel.VisaGpibInstrumentCatalogItem),
        DisplayNameResourceKey = "GpibInstrumentPaletteLabel",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrumentIconView_160x160.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_40x40.xml",
        ExampleIdentifier = "{A9F16FD6-A392-4231-A865-3A9B40C32D53}",
        Weight = 0.0)]
    public class GpibInstrumentDisplayInfo : DisplayInfoExport<VisaResourcePaletteCategory>
    {
    }

    /// <summary>
    /// The PcieInstrument palette display info
    /// </summary>
    [ExportDisplayInfo(
        typeof(PcieInstrumentDisplayInfo),
        typeof(SystemModel.VisaPcieInstrumentCatalogItem),
        DisplayNameResourceKey = "PcieInstrumentPaletteLabel",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrumentIconView_160x160.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_40x40.xml",
        ExampleIdentifier = "{48D1B111-5A19-4a5b-89E2-C25393D68E9A}",
        Weight = 0.1)]
    public class PcieInstrumentDisplayInfo : DisplayInfoExport<VisaResourcePaletteCategory>
    {
    }

    /// <summary>
    /// The SerialInstrument palette display info
    /// </summary>
    [ExportDisplayInfo(
        typeof(SerialInstrumentDisplayInfo),
        typeof(SystemModel.VisaSerialInstrumentCatalogItem),
        DisplayNameResourceKey = "SerialInstrumentPaletteLabel",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrumentIconView_160x160.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_40x40.xml",
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        Weight = 0.3)]
    public class SerialInstrumentDisplayInfo : DisplayInfoExport<VisaResourcePaletteCategory>
    {
    }

    /// <summary>
    /// The TcpIpInstrument palette display info
    /// </summary>
    [ExportDisplayInfo(
        typeof(TcpipInstrumentDisplayInfo),
        typeof(SystemModel.VisaTcpipInstrumentCatalogItem),
        DisplayNameResourceKey = "TcpipInstrumentPaletteLabel",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrumentIconView_160x160.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_40x40.xml",
        ExampleIdentifier = "{48D1B111-5A19-4a5b-89E2-C25393D68E9A}",
        Weight = 0.4)]
    public class TcpipInstrumentDisplayInfo : DisplayInfoExport<VisaResourcePaletteCategory>
    {
    }

    /// <summary>
    /// The TcpIpSocket palette display info
    /// </summary>
    [ExportDisplayInfo(
        typeof(TcpipSocketDisplayInfo),
        typeof(SystemModel.VisaTcpipSocketCatalogItem),
        DisplayNameResourceKey = "TcpipSocketPaletteLabel",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrumentIconView_160x160.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_40x40.xml",
        ExampleIdentifier = "{48D1B111-5A19-4a5b-89E2-C25393D68E9A}",
        Weight = 0.5)]
    public class TcpipSocketDisplayInfo : DisplayInfoExport<VisaResourcePaletteCategory>
    {
    }

    /// <summary>
    /// The UsbInstrument palette display info
    /// </summary>
    [ExportDisplayInfo(
        typeof(UsbInstrumentDisplayInfo),
        typeof(SystemModel.VisaUsbInstrumentCatalogItem),
        DisplayNameResourceKey = "UsbInstrumentPaletteLabel",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrumentIconView_160x160.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Icons.Plugin;component/Resources/VISAInstrument_40x40.xml",
        ExampleIdentifier = "{7FF2D06A-71B1-4459-803B-4A3188E6020D}",
        Weight = 0.6)]
    public class UsbInstrumentDisplayInfo : DisplayInfoExport<VisaResourcePaletteCategory>
    {
    }
}
