using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// ContextHelp display info for the UsbConnector demo design element
    /// </summary>
    [ExportDisplayInfo(typeof(UsbConnectorDisplayInfo),typeof(UsbConnectorCatalogItem),
        DisplayNameResourceKey = "HardwareConnectivitySystemModelConstants_USBDisplayName",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB16x16.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB16x16.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB40x40.xml",
        Weight = 0.2)]
    public class UsbConnectorDisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
    }

    /// <summary>
    /// ContextHelp display info for the EthernetConnector demo design element
    /// </summary>
    [ExportDisplayInfo(typeof(EthernetConnectorDisplayInfo), typeof(EthernetConnectorCatalogItem),
        DisplayNameResourceKey = "HardwareConnectivitySystemModelConstants_EthernetDisplayName",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet16x16.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet16x16.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet40x40.xml",
        Weight = 0.2)]
    public class EthernetConnectorDisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
    }

    /// <summary>
    /// ContextHelp display info for the SerialConnector demo design element
    /// </summary>
    [ExportDisplayInfo(typeof(SerialConnectorDisplayInfo), typeof(SerialConnectorCatalogItem),
        DisplayNameResourceKey = "HardwareConnectivitySystemModelConstants_SerialConnectorDisplayName",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector16x16.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector16x16.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector40x40.xml",
        Weight = 0.2)]
    public class SerialConnectorDisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
    }

    /// <summary>
    /// ContextHelp display info for the GpibConnector demo design element
    /// </summary>
    [ExportDisplayInfo(typeof(GpibConnectorDisplayInfo), typeof(GpibConnectorCatalogItem),
        DisplayNameResourceKey = "HardwareConnectivitySystemModelConstants_GpibConnectorDisplayName",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector16x16.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector16x16.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector40x40.xml",
        Weight = 0.2)]
    public class GpibConnectorDisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
    }

    /// <summary>
    /// ContextHelp display info for the ThunderboltConnector demo design element
    /// </summary>
    [ExportDisplayInfo(typeof(ThunderboltConnectorDisplayInfo), typeof(ThunderboltConnectorCatalogItem),
        DisplayNameResourceKey = "HardwareConnectivitySystemModelConstants_ThunderboltDisplayName",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt16x16.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt16x16.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt40x40.xml",
        Weight = 0.2)]
    public class ThunderboltConnectorDisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
    }
}
