using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    #region NI 9983D-779
       /// <summary>
    /// Represents an NI 9983D-779 accessory catalog item to add to the Measurement & Automation Explorer catalog.
    /// </summary>
    [WithHardwareIdentifierMetadata(0x1093, 13, 0x7799)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata("9-Pin Dsub 20mA Current")]
    [ExportItemToCatalog(typeof(NI9983D_7799CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                                      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                                      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9983D_7799CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Known name for an instance of this catalog accessory root item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9983D_7799", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root's local name "NI9983D_7799" matches the local name of the Name field. Keep
            // them the same if either changes.
            var ni9983D = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>()
               .CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9983D_7799", null);

            // Set by NI-DAQmx in DAQmxGetDevProductCategory.
            builder.SetValue(ni9983D, DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            // Mode values are stored as int casts of the enums, so reordering or renumbering
            // ResetMode or SelfTestMode changes what is recorded.
            builder.SetValue(ni9983D, DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            // This accessory reports no self-calibration support.
            builder.SetValue(ni9983D, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
    #endregion
    #region NI 9984L-779A
  /// <summary>
    /// Represents an NI 9984L-779A accessory catalog item to add to the Measurement & Automation Explorer catalog.
    /// </summary>
    [WithHardwareIdentifierMetadata(0x1093, 13, 0x779A)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata("10-Pin 120 Ohm Quarter Bridge Completion")]
    [ExportItemToCatalog(typeof(NI9984L_779ACatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                                      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                                      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9984L_779ACatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Known name for an instance of this catalog accessory root item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9984L_779A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root's local name "NI9984L_779A" matches the local name of the Name field. Keep
            // them the same if either changes.
            var ni9984L = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>()
               .CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9984L_779A", null);

            // Set by NI-DAQmx in DAQmxGetDevProductCategory.
            builder.SetValue(ni9984L, DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            // Mode values are stored as int casts of the enums, matching the other accessories in
            // this file.
            builder.SetValue(ni9984L, DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            // This accessory reports no self-calibration support.
            builder.SetValue(ni9984L, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
    #endregion
    #region NI 9984D-779B
    /// <summary>
    /// Represents an NI 9984D-779B accessory catalog item to add to the Measurement & Automation Explorer catalog.
    /// </summary>
    [WithHardwareIdentifierMetadata(0x1093, 13, 0x779B)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata("9-Pin Dsub 120 Ohm Quarter Bridge Completion")]
    [ExportItemToCatalog(typeof(NI9984D_779BCatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                                      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                                      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9984D_779BCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Known name for an instance of this catalog accessory root item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9984D_779B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root's local name "NI9984D_779B" matches the local name of the Name field. Keep
            // them the same if either changes.
            var ni9984D = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>()
               .CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9984D_779B", null);

            // Set by NI-DAQmx in DAQmxGetDevProductCategory.
            builder.SetValue(ni9984D, DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            // Mode values are stored as int casts of the enums, matching the other accessories in
            // this file.
            builder.SetValue(ni9984D, DiscoverySymbols.SupportedSelfTestModes,
               (int)SupportedDeviceSelfTestModes.Basic);
            // This accessory reports no self-calibration support.
            builder.SetValue(ni9984D, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
    #endregion
    #region NI 9985L-779C
    /// <summary>
    /// Represents an NI 9985L-779C accessory catalog item to add to the Measurement & Automation Explorer catalog.
    /// </summary>
    [WithHardwareIdentifierMetadata(0x1093, 13, 0x779C)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata("10-Pin 350 Ohm Quarter Bridge Completion")]
    [ExportItemToCatalog(typeof(NI9985L_779CCatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                                      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                                      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9985L_779CCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Known name for an instance of this catalog accessory root item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9985L_779C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root's local name "NI9985L_779C" matches the local name of the Name field. Keep
            // them the same if either changes.
            var ni9985L = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>()
               .CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9985L_779C", null);

            // Set by NI-DAQmx in DAQmxGetDevProductCategory.
            builder.SetValue(ni9985L, DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            // Mode values are stored as int casts of the enums, matching the other accessories in
            // this file.
            builder.SetValue(ni9985L, DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            // This accessory reports no self-calibration support.
            builder.SetValue(ni9985L, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
    #endregion
    #region NI 9985D-779D
    /// <summary>
    /// Represents an NI 9985D-779D accessory catalog item to add to the Measurement & Automation Explorer catalog.
    /// </summary>
    [WithHardwareIdentifierMetadata(0x1093, 13, 0x779D)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata("9-Pin Dsub 350 Ohm Quarter Bridge Completion")]
    [ExportItemToCatalog(typeof(NI9985D_779DCatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                                      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                                      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9985D_779DCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Known name for an instance of this catalog accessory root item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9985D_779D", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root's local name "NI9985D_779D" matches the local name of the Name field. Keep
            // them the same if either changes.
            var ni9985D = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>()
               .CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9985D_779D", null);

            // Set by NI-DAQmx in DAQmxGetDevProductCategory.
            builder.SetValue(ni9985D, DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            // Mode values are stored as int casts of the enums, matching the other accessories in
            // this file.
            builder.SetValue(ni9985D, DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            // This accessory reports no self-calibration support.
            builder.SetValue(ni9985D, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
    #endregion
    #region NI 9986L-779E
    /// <summary>
    /// Represents an NI 9986L-779E accessory catalog item to add to the Measurement & Automation Explorer catalog.
    /// </summary>
    [WithHardwareIdentifierMetadata(0x1093, 13, 0x779E)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata("10-Pin Half Bridge")]
    [ExportItemToCatalog(typeof(NI9986L_779ECatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                                      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                                      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9986L_779ECatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Known name for an instance of this catalog accessory root item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9986L_779E", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root's local name "NI9986L_779E" matches the local name of the Name field. Keep
            // them the same if either changes.
            var ni9986L = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>()
               .CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9986L_779E", null);

            // Set by NI-DAQmx in DAQmxGetDevProductCategory.
            builder.SetValue(ni9986L, DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            // Mode values are stored as int casts of the enums, matching the other accessories in
            // this file.
            builder.SetValue(ni9986L, DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            // This accessory reports no self-calibration support.
            builder.SetValue(ni9986L, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
    #endregion
    #region NI 9986D-779F
    /// <summary>
    /// Represents an NI 9986D-779F accessory catalog item to add to the Measurement & Automation Explorer catalog.
    /// </summary>
    [WithHardwareIdentifierMetadata(0x1093, 13, 0x779F)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata("9-Pin Dsub Half Bridge")]
    [ExportItemToCatalog(typeof(NI9986D_779FCatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                                      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                                      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9986D_779FCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Known name for an instance of this catalog accessory root item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9986D_779F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root's local name "NI9986D_779F" matches the local name of the Name field. Keep
            // them the same if either changes.
            var ni9986D = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>()
               .CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9986D_779F", null);

            // Set by NI-DAQmx in DAQmxGetDevProductCategory.
            builder.SetValue(ni9986D, DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            // Mode values are stored as int casts of the enums, matching the other accessories in
            // this file.
            builder.SetValue(ni9986D, DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            // This accessory reports no self-calibration support.
            builder.SetValue(ni9986D, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
    #endregion
    #region NI 9987L-77A0
    /// <summary>
    /// Represents an NI 9987L-77A0 accessory catalog item to add to the Measurement & Automation Explorer catalog.
    /// </summary>
    [WithHardwareIdentifierMetadata(0x1093, 13, 0x77A0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata("10-Pin 60V Attenuator")]
    [ExportItemToCatalog(typeof(NI9987L_77A0CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                                      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                                      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9987L_77A0CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Known name for an instance of this catalog accessory root item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9987L_77A0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root's local name "NI9987L_77A0" matches the local name of the Name field. Keep
            // them the same if either changes.
            var ni9987L = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>()
               .CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9987L_77A0", null);

            // Set by NI-DAQmx in DAQmxGetDevProductCategory.
            builder.SetValue(ni9987L, DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            // Mode values are stored as int casts of the enums, matching the other accessories in
            // this file.
            builder.SetValue(ni9987L, DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            // This accessory reports no self-calibration support.
            builder.SetValue(ni9987L, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
    #endregion
    #region NI 9987D-77A1
    /// <summary>
    /// Represents an NI 9987D-77A1 accessory catalog item to add to the Measurement & Automation Explorer catalog.
    /// </summary>
    [WithHardwareIdentifierMetadata(0x1093, 13, 0x77A1)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata("9-Pin Dsub 60V Attenuator")]
    [ExportItemToCatalog(typeof(NI9987D_77A1CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                                      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                                      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9987D_77A1CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Known name for an instance of this catalog accessory root item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9987D_77A1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root's local name "NI9987D_77A1" matches the local name of the Name field. Keep
            // them the same if either changes.
            var ni9987D = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>()
               .CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NI9987D_77A1", null);

            // Set by NI-DAQmx in DAQmxGetDevProductCategory.
            builder.SetValue(ni9987D, DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            // Mode values are stored as int casts of the enums, matching the other accessories in
            // this file.
            builder.SetValue(ni9987D, DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            // This accessory reports no self-calibration support.
            builder.SetValue(ni9987D, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
    #endregion
    #region NI 9212-77AB
    /// <summary>
    /// Represents an NI 9212-77AB module accessory catalog item to add to the Measurement & Automation Explorer catalog.
    /// </summary>
    [WithHardwareIdentifierMetadata(0x1093, 9, 0x77AB)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [ExportItemToCatalog(typeof(NI9212_77ABCatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                                      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                                      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9212_77ABCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Known name for an instance of this catalog accessory root item.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9212_77AB", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var helpers = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root's local name "NI9212_77AB" matches the local name of the Name field above.
            // Unlike the accessories, this root takes an extra trailing argument of 1.
            var ni9212 = helpers.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesTemperatureInputModule, "NI9212_77AB", null, 1);

            // The explicit type argument fixes the stored value type as IEnumerable<string>.
            // Without it, inference would store it as string[].
            builder.SetValue<IEnumerable<string>>(ni9212, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // There are eight channels, ai0 through ai7, stored as IReadOnlyList<string> in this
            // order. Keep the list order stable, since the position of each entry follows its
            // channel number.
            builder.SetValue<IReadOnlyList<string>>(ni9212, DAQmxSymbols.AIChannels, new[]
            {
                "ai0",
                "ai1",
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
            });
            // NI 9212 has 2 Cjc channels.
            builder.SetValue<IReadOnlyList<string>>(ni9212, DAQmxSymbols.AIInternalChannels, new[]
            {
                "_cjtemp0",
                "_cjtemp1",
            });

            // Set by NI-DAQmx in DAQmxGetDevProductCategory, DAQmxGetSelfTestSupported
            // and DAQmxGetCalSupported.
            builder.SetValue(ni9212, DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            // The module reports InstrumentOnly for reset and self-test. Every accessory in this
            // file reports PhysicalDeviceOnly instead.
            builder.SetValue(ni9212, DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            // Self-calibration is reported as unsupported for this module.
            builder.SetValue(ni9212, DiscoverySymbols.SupportsSelfCalibration, false);

            // The slot name "cSeries" and this XName tie the module to its carrier. The namespace
            // URI is the same one every Name field in this file uses, so change them together.
            helpers.AddModuleConnector(ni9212, new SlotConnectorInfo("cSeries",
                XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));

            // The cast throws InvalidCastException if the module helper returned above does not
            // also implement IAccessoryConnectorHighLevelHelper; a plain cast is used, so there is
            // no silent null.
            var accessoryHelpers = (IAccessoryConnectorHighLevelHelper)helpers;
            // The first allowed accessory name is the same text as the WithAccessoryMetadata
            // string on NITB9212_77B7CatalogItem below. Keep the two identical when either is
            // renamed, or that terminal block will no longer match this slot. The slot index is 0,
            // and its name "Connector0" pairs with LocalizedStrings.Connector0.
            accessoryHelpers.AddAccessorySlot(ni9212, "Connector0",
                0, new[] { "48-Pin Din Isothermal TB for NI 9212", "48-Pin Din Isothermal Mini TC for NI 9212" }, LocalizedStrings.Connector0);
        }
    }
    #endregion
    #region NI TB9212-77B7
    /// <summary>
    /// Represents an NI TB9212-77B7 accessory catalog item to add to the Measurement & Automation Explorer catalog.
    /// </summary>
    [WithHardwareIdentifierMetadata(0x1093, 13, 0x77B7)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [WithAccessoryMetadata("48-Pin Din Isothermal TB for NI 9212")]
    [ExportItemToCatalog(typeof(NITB9212_77B7CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
                                                      "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                                                      "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NITB9212_77B7CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Known name for an instance of this catalog accessory root item.
        /// </summary>
        public static readonly XName Name = XName.Get("NITB9212_77B7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root's local name "NITB9212_77B7" matches the local name of the Name field. The
            // accessory name in this class's WithAccessoryMetadata is the one the NI 9212 module's
            // Connector0 slot lists, so keep that text in step with the module.
            var nitb9212 = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>()
               .CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB9212_77B7", null);

            // Set by NI-DAQmx in DAQmxGetDevProductCategory.
            builder.SetValue(nitb9212, DiscoverySymbols.SupportedResetModes,
                (int)SupportedDeviceResetModes.ReinitializeHardware);
            // Mode values are stored as int casts of the enums, matching the other accessories in
            // this file.
            builder.SetValue(nitb9212, DiscoverySymbols.SupportedSelfTestModes,
                (int)SupportedDeviceSelfTestModes.Basic);
            // This terminal block reports no self-calibration support.
            builder.SetValue(nitb9212, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
    #endregion
}
