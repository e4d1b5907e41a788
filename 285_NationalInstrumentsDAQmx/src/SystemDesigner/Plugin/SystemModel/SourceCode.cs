/*
 * Registers seven hardware catalog items for a plugin catalog. Each is a class whose attributes
 * carry export, license, hardware identifier and detection metadata, and whose Build method
 * describes the item to an ICatalogItemBuilder. Every Build follows the same path: it fetches a
 * high-level helper from the builder, creates a root node of the item's kind, sets a series of
 * values on that root, and then attaches connectors to it. Six items are modules that attach
 * through a slot connector, either "PXIe" or "cSeries", and one is a USB device given an upstream
 * connector. Each class also exposes a static XName whose local part equals the name string passed
 * to CreateRoot.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

#pragma warning disable 0436, 0612, 1591
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Metadata required to match DSAPXIe4496 to its hardware catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(JalmeTec4496_73A2CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 29602)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4496_73A2CatalogItem : ICatalogItemExport<DSAPXIeModuleKind>, ICatalogItemExport
    {
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper comes first because the root it creates is the handle that every later
            // SetValue and connector call targets. Nothing below has a node to write to until
            // CreateRoot returns.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is created with DSAPXIeModuleKind, the same kind the class names in its
            // ICatalogItemExport generic argument. The string "JalmeTec4496_73A2" is identical to
            // the local part of the static Name field below.
            var root = moduleHelper.CreateRoot(DSAPXIeModuleKind.Name, LocalizedStrings.PXISoundAndVibrationModule, "JalmeTec4496_73A2", null, 1);
            
            // Soft front panels are listed by full dotted name strings. This one-element array
            // offers only the analog input panel.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput"});   
            // The 16 names from ai0 through ai15 are stored in ordinal string order, not numeric
            // order. For example, "ai1" is followed by "ai10" through "ai15", and only then by
            // "ai2".
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] {"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});   
            // Reset and self-test modes are stored as int values written in hexadecimal. Every
            // item in this file sets both to 0x00000001, and the explicit cast keeps the stored
            // value typed as int.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)0x00000001);
            // This is the only item in the file that sets SupportsSelfCalibration to true. Every
            // other Build writes false.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            
            // The module attaches through a slot connector of type "PXIe". The connector
            // definition is named by an expanded "{namespace}local" string, the same form
            // XName.ToString produces, which matches the PxiePeripheralConnectorCatalogItem named
            // in the class's module metadata attribute.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
        }
        
        /// <summary>
        /// The name of this item: {http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}JalmeTec4496_73A2
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec4496_73A2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
    
    /// <summary>
    /// Metadata required to match GALTAVO4432 to its hardware catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(GALTAVO4432_73D1CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 29649)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class GALTAVO4432_73D1CatalogItem : ICatalogItemExport<DSAUSBDeviceKind>, ICatalogItemExport
    {
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // This class uses the device helper rather than the module helper. It carries no
            // module metadata attribute, so it is described as a standalone device rather than as
            // something placed in a slot.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Unlike the module CreateRoot calls, which end with 1, the device overload takes no
            // trailing count argument. The local name "GALTAVO4432_73D1" again equals the local
            // part of the static Name field.
            var root = deviceHelper.CreateRoot(DSAUSBDeviceKind.Name, LocalizedStrings.SoundAndVibrationDevice, "GALTAVO4432_73D1", null);
            
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput"});   
            // There are five analog input channels, ai0 to ai4. With single-digit names, string
            // order and numeric order are the same.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] {"ai0", "ai1", "ai2", "ai3", "ai4"});   
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            

            // A separate connector helper is fetched because the USB port is built as its own
            // connector instance and attached afterwards. The slot-based items instead declare
            // their connector in a single AddModuleConnector call.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type uses the expanded XML name string form. Its display name is taken
            // from UsbConnectorCatalogItem, and "USB" is passed as the third argument.
            var usbConnector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set on the connector instance while it is still detached, before
            // AddConnector hands it to the device root.
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            // Attaching the connector is the last step, so the connector instance and every value
            // on the root already exist when it runs.
            deviceHelper.AddConnector(root, usbConnector);
        }

        /// <summary>
        /// The name of this item: {http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}GALTAVO4432_73D1
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO4432_73D1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
    
    /// <summary>
    /// Metadata required to match NI9213 to its hardware catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9213_73E2CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(9, 4243, 29666)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9213_73E2CatalogItem : ICatalogItemExport<CompactDAQModuleKind>, ICatalogItemExport
    {
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root uses CompactDAQModuleKind, matching the class's generic argument, and a
            // temperature input display name. The same kind is used by every item in this file
            // that attaches through "cSeries".
            var root = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesTemperatureInputModule, "NI9213_73E2", null, 1);
            
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput"});   
            // The same 16-name list as the PXIe item, stored in the same string order, with ai10
            // through ai15 placed between ai1 and ai2.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] {"ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});   
            
            // Alongside its user channels, this item also records internal analog input channels;
            // it is the only item in the file that does so. Their underscore-prefixed names keep
            // them apart from the aiN channel set.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[] {"_aignd_vs_aignd", "_cjtemp"});   
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            
            // Every CompactDAQ item in this file attaches with this identical SlotConnectorInfo of
            // type "cSeries". That string names the same CompactDAQDefinition that the class's
            // module metadata attribute references by type.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
        
        /// <summary>
        /// The name of this item: {http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}NI9213_73E2
        /// </summary>
        public static readonly XName Name = XName.Get("NI9213_73E2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
    
    /// <summary>
    /// Metadata required to match NI9426 to its hardware catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9426_73E3CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(9, 4243, 29667)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9426_73E3CatalogItem : ICatalogItemExport<CompactDAQModuleKind>, ICatalogItemExport
    {
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The display name is CSeriesDigitalModule, which this item shares with the two
            // digital output modules that follow. The local name string still differs per item and
            // matches each one's static Name field.
            var root = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9426_73E3", null, 1);
            
            // Only the digital input panel is offered, which pairs with the DILines and DIPorts
            // values set next.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.DigitalInput"});   
            // There are 32 lines, port0/line0 through port0/line31, stored in string order. For
            // example, "line19" is followed by "line2", and then by "line20" through "line29".
            builder.SetValue(root, DAQmxSymbols.DILines, new[] {"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9"});   
            // The port list holds "port0" once. It is the prefix shared by every line name set
            // just above.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] {"port0"});   
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
        
        /// <summary>
        /// The name of this item: {http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}NI9426_73E3
        /// </summary>
        public static readonly XName Name = XName.Get("NI9426_73E3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
    
    /// <summary>
    /// Metadata required to match NI9475 to its hardware catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9475_73E4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(9, 4243, 29668)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9475_73E4CatalogItem : ICatalogItemExport<CompactDAQModuleKind>, ICatalogItemExport
    {
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var root = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9475_73E4", null, 1);
            
            // Two panels are listed, counter output and digital output, in alphabetical order. The
            // next three calls supply the counter channels, lines and port that back them.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalOutput"});   
            // There are five counter output names: ctr0 through ctr3, plus "freqout", which does
            // not follow the ctrN pattern.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] {"ctr0", "ctr1", "ctr2", "ctr3", "freqout"});   
            // There are eight output lines, port0/line0 to port0/line7. With single digits, the
            // stored order is also numeric.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"});   
            // As with the digital input item, the single port "port0" is the prefix of every line
            // listed above.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] {"port0"});   
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
        
        /// <summary>
        /// The name of this item: {http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}NI9475_73E4
        /// </summary>
        public static readonly XName Name = XName.Get("NI9475_73E4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
    
    /// <summary>
    /// Metadata required to match NI9478 to its hardware catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9478_73E5CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(9, 4243, 29669)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9478_73E5CatalogItem : ICatalogItemExport<CompactDAQModuleKind>, ICatalogItemExport
    {
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is created the same way as for the other cSeries digital modules. Only the
            // local name and the value lists set below distinguish this item.
            var root = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9478_73E5", null, 1);
            
            // Only the digital output panel is offered, so this item sets no counter channels,
            // unlike the previous item.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.DigitalOutput"});   
            // There are 16 output lines, port0/line0 to port0/line15, in string order, so line10
            // through line15 come right after line1.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] {"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9"});   
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] {"port0"});   
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            
            // The slot connector is added after all the values are set, following the same order
            // as the other module items.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
        }
        
        /// <summary>
        /// The name of this item: {http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}NI9478_73E5
        /// </summary>
        public static readonly XName Name = XName.Get("NI9478_73E5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
    
    /// <summary>
    /// Metadata required to match NI9237DSUB to its hardware catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9237DSUB_73E6CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(9, 4243, 29670)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9237DSUB_73E6CatalogItem : ICatalogItemExport<CompactDAQModuleKind>, ICatalogItemExport
    {
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // This uses the strain bridge input display name with the common CompactDAQModuleKind.
            // The local name "NI9237DSUB_73E6" matches the static Name field.
            var root = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesStrainBridgeInputModule, "NI9237DSUB_73E6", null, 1);
            
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput"});   
            // There are four analog input channels, ai0 to ai3. Single digits keep string and
            // numeric order the same.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] {"ai0", "ai1", "ai2", "ai3"});   
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)0x00000001);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            
            // This module gets its cSeries slot connector first. The following call then casts the
            // module helper to IAccessoryConnectorHighLevelHelper and adds an accessory slot. That
            // explicit cast throws InvalidCastException at run time if the helper returned by
            // GetHighLevelHelper does not implement that interface.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
            ((IAccessoryConnectorHighLevelHelper)moduleHelper).AddAccessorySlot(root, "Connector0", 0, new[] {"37-Pin TB"}, LocalizedStrings.Connector0);
        }
        
        /// <summary>
        /// The name of this item: {http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}NI9237DSUB_73E6
        /// </summary>
        public static readonly XName Name = XName.Get("NI9237DSUB_73E6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
#pragma warning restore 0436, 0612, 1591
