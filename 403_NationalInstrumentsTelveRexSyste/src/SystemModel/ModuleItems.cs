/*
 * Registers ten oscilloscope module types with the system-model catalog, one class per module, all
 * built the same way. Attributes export each class, tie it to a connector catalog item and give it
 * a hardware identifier triple. Each class also exposes a qualified XName whose local part equals
 * the identifier string it passes while building. When the catalog calls Build, the class gets a
 * module helper from the builder, creates the root process, sets four discovery and front-panel
 * values on that root, and then attaches one slot connector. The first eight classes attach the
 * "PXI" hybrid connector and the last two attach the "PXIe" peripheral connector.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;


namespace NationalInstruments.TelveRex.SystemDesigner.SystemModel
{


#region NI-PXI-5114 Catalog Item

/// <summary>
/// The exported type is the class itself. The connector type given in WithModuleMetadata agrees
/// with the SlotConnectorInfo added in Build, here the hybrid connector. Across all ten classes the
/// hardware identifier triple differs only in its third value, and that value is distinct for each
/// class.
/// </summary>
[ExportItemToCatalog(typeof(NIPXI5114CatalogItem), AccessModifier = CatalogAccessModifier.VersionedDto)]
[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
[WithHardwareIdentifierMetadata(1, 4243, 29004)]
public class NIPXI5114CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
{
    /// <summary>
    /// The local part of this name matches the identifier string passed to CreateRoot below, so
    /// renaming one without the other leaves the two out of step.
    /// </summary>
    public static readonly XName Name = XName.Get("NIPXI5114", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

    #region ICatalogItemExport Members

    /// <summary>
    /// The order of steps matters: the root must exist before any value or connector can be
    /// attached, because every later call takes it as an argument.
    /// </summary>
    public void Build(ICatalogItemBuilder builder)
    {
        // This one helper is used twice, first to create the root and then to add the connector at
        // the end of the method.
        IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

        // The kind name and the localized display string are shared by all ten classes. The null
        // and 1 arguments are also the same in every class, so only the identifier string varies
        // here.
        IProcess root = moduleHighLevelHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "NIPXI5114", null, 1);

        // This is a one-element array, so the scope front panel is the only one listed for this
        // module.
        builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Scope" });
        // Reset modes and self-test modes both get the value 1, and self-calibration is turned on.
        // Every class in this file uses these same three values.
        builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

        // The connector is attached last, after all values are set. Its type string names the same
        // hybrid connector that the class attribute declares through
        // PxiHybridConnectorCatalogItem.
        moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
    }

    #endregion
}

#endregion
#region NI-PXI-5122 Catalog Item

/// <summary>
/// This class follows the pattern of the class above; only the name, the identifier string and the
/// third hardware identifier value change.
/// </summary>
[ExportItemToCatalog(typeof(NIPXI5122CatalogItem), AccessModifier = CatalogAccessModifier.VersionedDto)]
[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
[WithHardwareIdentifierMetadata(1, 4243, 10464)]
public class NIPXI5122CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
{
    public static readonly XName Name = XName.Get("NIPXI5122", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

    #region ICatalogItemExport Members

    public void Build(ICatalogItemBuilder builder)
    {
        IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

        // The identifier "NIPXI5122" matches the local part of Name, as the pattern requires.
        IProcess root = moduleHighLevelHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "NIPXI5122", null, 1);

        builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Scope" });
        builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

        // This is the same "PXI" hybrid connector as the class attribute declares.
        moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
    }

    #endregion
}
#endregion

#region NI-PXI-5124 Catalog Item

/// <summary>
/// Same shape as the classes above, with its own third hardware identifier value.
/// </summary>
[ExportItemToCatalog(typeof(NIPXI5124CatalogItem), AccessModifier = CatalogAccessModifier.VersionedDto)]
[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
[WithHardwareIdentifierMetadata(1, 4243, 28996)]
public class NIPXI5124CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
{
    public static readonly XName Name = XName.Get("NIPXI5124", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

    #region ICatalogItemExport Members

    public void Build(ICatalogItemBuilder builder)
    {
        IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

        // Only the identifier string "NIPXI5124" sets this root apart from the others built in
        // this file.
        IProcess root = moduleHighLevelHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "NIPXI5124", null, 1);

        builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Scope" });
        builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

        moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
    }

    #endregion
}
#endregion

#region NI-PXI-5142 Catalog Item

/// <summary>
/// Hybrid-connector module again; the metadata attribute and the connector in Build both name the
/// hybrid connector.
/// </summary>
[ExportItemToCatalog(typeof(NIPXI5142CatalogItem), AccessModifier = CatalogAccessModifier.VersionedDto)]
[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
[WithHardwareIdentifierMetadata(1, 4243, 29280)]
public class NIPXI5142CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
{
    public static readonly XName Name = XName.Get("NIPXI5142", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

    #region ICatalogItemExport Members

    public void Build(ICatalogItemBuilder builder)
    {
        IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

        // The identifier "NIPXI5142" mirrors the local part of Name.
        IProcess root = moduleHighLevelHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "NIPXI5142", null, 1);

        builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Scope" });
        builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

        // The connector family string "PXI" goes with the hybrid connector type, as in the other
        // hybrid-connector classes.
        moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
    }

    #endregion
}
#endregion

#region NI-PXI-5152 Catalog Item

/// <summary>
/// Hybrid-connector module with its own third hardware identifier value.
/// </summary>
[ExportItemToCatalog(typeof(NIPXI5152CatalogItem), AccessModifier = CatalogAccessModifier.VersionedDto)]
[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
[WithHardwareIdentifierMetadata(1, 4243, 29352)]
public class NIPXI5152CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
{
    public static readonly XName Name = XName.Get("NIPXI5152", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

    #region ICatalogItemExport Members

    public void Build(ICatalogItemBuilder builder)
    {
        IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

        // The identifier "NIPXI5152" mirrors the local part of Name.
        IProcess root = moduleHighLevelHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "NIPXI5152", null, 1);

        builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Scope" });
        builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

        moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
    }

    #endregion
}
#endregion

#region NI-PXI-5153 Catalog Item

/// <summary>
/// Same pattern as above. Its third identifier value differs from that of the neighbouring classes.
/// </summary>
[ExportItemToCatalog(typeof(NIPXI5153CatalogItem), AccessModifier = CatalogAccessModifier.VersionedDto)]
[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
[WithHardwareIdentifierMetadata(1, 4243, 29680)]
public class NIPXI5153CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
{
    public static readonly XName Name = XName.Get("NIPXI5153", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

    #region ICatalogItemExport Members

    public void Build(ICatalogItemBuilder builder)
    {
        IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

        // The identifier "NIPXI5153" mirrors the local part of Name.
        IProcess root = moduleHighLevelHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "NIPXI5153", null, 1);

        builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Scope" });
        builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

        moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
    }

    #endregion
}

#endregion
#region NI-PXI-5154 Catalog Item

/// <summary>
/// Hybrid-connector module; only the name, the identifier string and the hardware identifier differ
/// from its neighbours.
/// </summary>
[ExportItemToCatalog(typeof(NIPXI5154CatalogItem), AccessModifier = CatalogAccessModifier.VersionedDto)]
[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
[WithHardwareIdentifierMetadata(1, 4243, 29513)]
public class NIPXI5154CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
{
    public static readonly XName Name = XName.Get("NIPXI5154", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

    #region ICatalogItemExport Members

    public void Build(ICatalogItemBuilder builder)
    {
        IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

        // The identifier "NIPXI5154" mirrors the local part of Name.
        IProcess root = moduleHighLevelHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "NIPXI5154", null, 1);

        builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Scope" });
        builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

        moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
    }

    #endregion
}
#endregion

#region NI-PXI-5922 Catalog Item

/// <summary>
/// This is the last of the eight classes that declare the hybrid connector in their metadata.
/// </summary>
[ExportItemToCatalog(typeof(NIPXI5922CatalogItem), AccessModifier = CatalogAccessModifier.VersionedDto)]
[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
[WithHardwareIdentifierMetadata(1, 4243, 28912)]
public class NIPXI5922CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
{
    public static readonly XName Name = XName.Get("NIPXI5922", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

    #region ICatalogItemExport Members

    public void Build(ICatalogItemBuilder builder)
    {
        IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

        // The identifier "NIPXI5922" mirrors the local part of Name.
        IProcess root = moduleHighLevelHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "NIPXI5922", null, 1);

        builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Scope" });
        builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

        // The hybrid connector is attached here for the last time in this file; the two classes
        // below switch to the peripheral connector.
        moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
    }

    #endregion
}
#endregion

#region JalmeTec-5105 Catalog Item

/// <summary>
/// Unlike the eight classes above, this class declares PxiePeripheralConnectorCatalogItem as its
/// module metadata, matching the "PXIe" connector added in Build. Its third hardware identifier
/// value is far larger than the others, but it is used as it stands.
/// </summary>
[ExportItemToCatalog(typeof(JalmeTec5105CatalogItem), AccessModifier = CatalogAccessModifier.VersionedDto)]
[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
[WithHardwareIdentifierMetadata(1, 4243, 1996276932)]
public class JalmeTec5105CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
{
    /// <summary>
    /// The local part of this name matches the identifier string passed to CreateRoot below.
    /// </summary>
    public static readonly XName Name = XName.Get("JalmeTec5105", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

    #region ICatalogItemExport Members

    public void Build(ICatalogItemBuilder builder)
    {
        IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

        // The root is created with the same oscilloscope kind, the same display string and the
        // same trailing arguments as the hybrid-connector classes.
        IProcess root = moduleHighLevelHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5105", null, 1);

        // The front panel and the discovery values match the eight classes above exactly; only the
        // connector differs.
        builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Scope" });
        builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

        // This connector uses the "PXIe" family with the peripheral connector type. Changing it
        // without also changing the attribute would leave the declared metadata and the built
        // connector disagreeing.
        moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
    }

    #endregion
}
#endregion

#region JalmeTec-5110 Catalog Item

/// <summary>
/// Second peripheral-connector module. Its shape is the same as the class above, with its own third
/// hardware identifier value.
/// </summary>
[ExportItemToCatalog(typeof(JalmeTec5110CatalogItem), AccessModifier = CatalogAccessModifier.VersionedDto)]
[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
[WithHardwareIdentifierMetadata(1, 4243, 31030)]
public class JalmeTec5110CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
{
    public static readonly XName Name = XName.Get("JalmeTec5110", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");

    #region ICatalogItemExport Members

    public void Build(ICatalogItemBuilder builder)
    {
        IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

        // The identifier "JalmeTec5110" mirrors the local part of Name.
        IProcess root = moduleHighLevelHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5110", null, 1);

        builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Scope" });
        builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
        builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

        // The same "PXIe" peripheral connector is attached as in the class above, consistent with
        // this class's PxiePeripheralConnectorCatalogItem metadata.
        moduleHighLevelHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
    }

    #endregion
}
#endregion

}
