namespace NationalInstruments.Fgen.SystemDesign.SystemModel
{

[global::NationalInstruments.SourceModel.ExportItemToCatalog(typeof(JalmeTec5451CatalogItem))]
[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5451", 0x0001, 0x10A3, 0x728DC4C4, 0x728D)]
[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(global::NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
[global::NationalInstruments.SystemModel.WithModuleMetadata(typeof(global::NationalInstruments.Pxi.SystemModel.PxiePeripheralConnectorCatalogItem), 2, 0)]

public class JalmeTec5451CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.Fgen.SystemDesign.SystemModel.FgenPxiModuleOnboardSignalProcessingKind>
{
    /// <summary>
    /// The monikor for this catalog item
    /// </summary>
    public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("JalmeTec5451", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");


    /// <inheritdoc />
    public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
    {
        var module = builder.BuildFgenPxieModule(FgenPxiModuleOnboardSignalProcessingKind.Name, "JalmeTec5451");

        builder.AddDiagnosticSupport(module, enableSelfTest: true, enableVerify: true);
        builder.SetValue(module, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
    }

}


[global::NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPCI5402CatalogItem))]
[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5402", 0x0001, 0x10A3, 0x7198)]
[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(global::NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
[global::NationalInstruments.SystemModel.WithModuleMetadata(typeof(global::NationalInstruments.Desktop.SystemModel.DesktopConnectorDefinitionCatalogItem), 1, 0)]

public class NIPCI5402CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.Fgen.SystemDesign.SystemModel.FgenDesktopModuleDAQmxKind>
{
    /// <summary>
    /// The monikor for this catalog item
    /// </summary>
    public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NIPCI5402", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");


    /// <inheritdoc />
    public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
    {
        var module = builder.BuildFgenDesktopModule(FgenDesktopModuleDAQmxKind.Name, "NIPCI5402");

        builder.AddDiagnosticSupport(module, enableSelfTest: true, enableVerify: true);
        builder.SetValue(module, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
    }

}


[global::NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPCI5406CatalogItem))]
[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5406", 0x0001, 0x10A3, 0x71E3)]
[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(global::NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
[global::NationalInstruments.SystemModel.WithModuleMetadata(typeof(global::NationalInstruments.Desktop.SystemModel.DesktopConnectorDefinitionCatalogItem), 1, 0)]

public class NIPCI5406CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.Fgen.SystemDesign.SystemModel.FgenDesktopModuleDAQmxKind>
{
    /// <summary>
    /// The monikor for this catalog item
    /// </summary>
    public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NIPCI5406", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");


    /// <inheritdoc />
    public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
    {
        var module = builder.BuildFgenDesktopModule(FgenDesktopModuleDAQmxKind.Name, "NIPCI5406");

        builder.AddDiagnosticSupport(module, enableSelfTest: true, enableVerify: true);
        builder.SetValue(module, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
    }

}


[global::NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPCI5412CatalogItem))]
[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5412", 0x0001, 0x10A3, 0x7168)]
[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(global::NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
[global::NationalInstruments.SystemModel.WithModuleMetadata(typeof(global::NationalInstruments.Desktop.SystemModel.DesktopConnectorDefinitionCatalogItem), 1, 0)]

public class NIPCI5412CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.Fgen.SystemDesign.SystemModel.FgenDesktopModuleDAQmxKind>
{
    /// <summary>
    /// The monikor for this catalog item
    /// </summary>
    public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NIPCI5412", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");


    /// <inheritdoc />
    public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
    {
        var module = builder.BuildFgenDesktopModule(FgenDesktopModuleDAQmxKind.Name, "NIPCI5412");

        builder.AddDiagnosticSupport(module, enableSelfTest: true, enableVerify: true);
        builder.SetValue(module, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
    }

}


[global::NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIPCI5421CatalogItem))]
[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5421", 0x0001, 0x10A3, 0x700C)]
[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(global::NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
[global::NationalInstruments.SystemModel.WithModuleMetadata(typeof(global::NationalInstruments.Desktop.SystemModel.DesktopConnectorDefinitionCatalogItem), 1, 0)]

public class NIPCI5421CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.Fgen.SystemDesign.SystemModel.FgenDesktopModuleDAQmxKind>
{
    /// <summary>
    /// The monikor for this catalog item
    /// </summary>
    public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NIPCI5421", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");


    /// <inheritdoc />
    public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
    {
        var module = builder.BuildFgenDesktopModule(FgenDesktopModuleDAQmxKind.Name, "NIPCI5421");

        builder.AddDiagnosticSupport(module, enableSelfTest: true, enableVerify: true);
        builder.SetValue(module, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
    }

}

}
