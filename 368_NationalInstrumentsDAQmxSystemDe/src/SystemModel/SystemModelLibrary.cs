/*
 * Registers five hardware catalog items, one accessory and four devices, each as an exported
 * class. Each class's attributes carry license, hardware identifier and detection metadata, and
 * its Build method describes the item's model. Every Build asks the supplied builder for a
 * kind-specific high-level helper and calls CreateRoot to get the root process, then writes values
 * onto that process with builder.SetValue, keyed by symbol. Device items list their channel, line
 * and port names, their reset, self-test and calibration settings, and their connectors or
 * accessory slots. The items share no state and are linked only by matching strings, such as the
 * accessory name an accessory slot accepts.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    
    
    /// <summary>
    /// Represents the DAQ accessory.
    /// </summary>
    [global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NICB37FV_7186CatalogItem), AccessModifier=global::NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
    [global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(13, 4243, 29062)]
    [global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
    [global::NationalInstruments.SystemModel.WithAccessoryMetadataAttribute(new string[] {
            "37-Pin TB"})]
    public class NICB37FV_7186CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind>
    {
        
        /// <summary>
        /// Gets the target type name of the catalog item.
        /// </summary>
        public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NICB37FV_7186", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NICB37FV_7186CatalogItem"/> class.
        /// </summary>
        public NICB37FV_7186CatalogItem()
        {
        }
        
        /// <inheritdoc/>
        public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {
            // CreateRoot must run before the SetValue calls below, because each of them targets
            // the process it returns. The third argument repeats the local part of the Name field,
            // so keep the two strings in step when renaming the item.
            global::NationalInstruments.SourceModel.IProcess process = builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IAccessoryHighLevelHelper>().CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.DAQAccessory, "NICB37FV_7186", null);
            // The accessory writes 0 for supported reset modes, and again for self-test modes on
            // the next line. Every device item in this document writes 1 for both.
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 0);
            // Self-calibration is reported as unsupported here. Of the five items, only
            // NIPCI6154_7191CatalogItem sets this flag to true.
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// Represents the low cost module.
    /// </summary>
    [global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6501_718ACatalogItem), AccessModifier=global::NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
    [global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(2, 14627, 29066)]
    [global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.Manual)]
    public class GALTAVO6501_718ACatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.LowCostUSBDeviceKind>
    {
        
        /// <summary>
        /// Gets the target type name of the catalog item.
        /// </summary>
        public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("GALTAVO6501_718A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Initializes a new instance of the <see cref="GALTAVO6501_718ACatalogItem"/> class.
        /// </summary>
        public GALTAVO6501_718ACatalogItem()
        {
        }
        
        /// <inheritdoc/>
        public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {
            // The device helper is kept in a local because it is used three more times after
            // CreateRoot, all against the same root process: once to attach the USB connector and
            // once for each of the two accessory slots.
            global::NationalInstruments.SystemModel.IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IDeviceHighLevelHelper>();
            // Unlike the module items below, this CreateRoot call takes four arguments with no
            // trailing numeric argument. The label comes from the localized resources and the item
            // name repeats the local part of the Name field.
            global::NationalInstruments.SourceModel.IProcess process = deviceHelper.CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.LowCostUSBDeviceKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.DigitalIODevice, "GALTAVO6501_718A", null);
            // The soft front panel list names three panels: counter input, digital input and
            // digital output. This matches the channel kinds declared below, which are one counter
            // input and digital lines, with no analog channels.
            builder.SetValue(process, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                        "NationalInstruments.InstrumentFramework.CounterInput",
                        "NationalInstruments.InstrumentFramework.DigitalInput",
                        "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // A single counter, ctr0, is listed, and only as an input. This item sets no counter
            // output list.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.CIChannels, new string[] {
                        "ctr0"});
            // Input lines are written as port/line paths. There are three ports, port0 to port2,
            // each with line0 to line7, giving 3 × 8 = 24 entries in port-major order.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DILines, new string[] {
                        "port0/line0",
                        "port0/line1",
                        "port0/line2",
                        "port0/line3",
                        "port0/line4",
                        "port0/line5",
                        "port0/line6",
                        "port0/line7",
                        "port1/line0",
                        "port1/line1",
                        "port1/line2",
                        "port1/line3",
                        "port1/line4",
                        "port1/line5",
                        "port1/line6",
                        "port1/line7",
                        "port2/line0",
                        "port2/line1",
                        "port2/line2",
                        "port2/line3",
                        "port2/line4",
                        "port2/line5",
                        "port2/line6",
                        "port2/line7"});
            // The port list names the same three ports that prefix the line paths above, so adding
            // a port means extending both the line list and this list.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DIPorts, new string[] {
                        "port0",
                        "port1",
                        "port2"});
            // The output line list is identical to the input list, all 24 lines, so every line on
            // this item is declared for both directions. On the 6521 items, by contrast, inputs
            // and outputs sit on different ports.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOLines, new string[] {
                        "port0/line0",
                        "port0/line1",
                        "port0/line2",
                        "port0/line3",
                        "port0/line4",
                        "port0/line5",
                        "port0/line6",
                        "port0/line7",
                        "port1/line0",
                        "port1/line1",
                        "port1/line2",
                        "port1/line3",
                        "port1/line4",
                        "port1/line5",
                        "port1/line6",
                        "port1/line7",
                        "port2/line0",
                        "port2/line1",
                        "port2/line2",
                        "port2/line3",
                        "port2/line4",
                        "port2/line5",
                        "port2/line6",
                        "port2/line7"});
            // The output ports mirror the input ports, port0 through port2, matching the prefixes
            // of the output line paths.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOPorts, new string[] {
                        "port0",
                        "port1",
                        "port2"});
            // Reset and self-test modes are both written as 1, the value every device item here
            // uses, and self-calibration is off.
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
            // The connector is built by a separate helper and is joined to the device only by the
            // AddConnector call below. Creating it and setting its direction therefore both happen
            // before it is attached.
            global::NationalInstruments.SystemModel.IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IConnectorHighLevelHelper>();
            // The first argument is an expanded type name in the {namespace}local form that XName
            // uses. The display name is taken from the shared UsbConnectorCatalogItem, and the
            // literal USB is passed as the third argument.
            global::NationalInstruments.SourceModel.IProcess connector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", global::NationalInstruments.SystemModel.UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set to Inward before attachment, so the connector is already
            // configured when AddConnector links it to the root process.
            connectorHelper.SetConnectorDirection(connector, NationalInstruments.SystemModel.ConnectorDirection.Inward);
            // Attaches the configured connector to the root process that CreateRoot returned at
            // the start of Build.
            deviceHelper.AddConnector(process, connector);
            // Two accessory slots follow, Connector0 at index 0 and Connector1 at index 1. Each
            // gets an empty sequence in the accepted-names position, whereas the
            // NIPCI6154_7191CatalogItem slot passes 37-Pin TB there.
            deviceHelper.AddAccessorySlot(process, "Connector0", 0, System.Linq.Enumerable.Empty<string>(), NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
            // Keep the name, index and localized label of each slot in step: Connector1 pairs with
            // index 1 and the Connector1 resource string, just as Connector0 pairs with 0.
            deviceHelper.AddAccessorySlot(process, "Connector1", 1, System.Linq.Enumerable.Empty<string>(), NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector1);
        }
    }
    
    /// <summary>
    /// Represents the PCI module.
    /// </summary>
    [global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPCI6521_718BCatalogItem), AccessModifier=global::NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
    [global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(1, 4243, 29067)]
    [global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.Manual)]
    public class NIPCI6521_718BCatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalIOPCIModuleKind>
    {
        
        /// <summary>
        /// Gets the target type name of the catalog item.
        /// </summary>
        public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NIPCI6521_718B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NIPCI6521_718BCatalogItem"/> class.
        /// </summary>
        public NIPCI6521_718BCatalogItem()
        {
        }
        
        /// <inheritdoc/>
        public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {
            // The module helper's CreateRoot takes a fifth argument, 1, which the device and
            // accessory helpers above do not. The helper is used inline because nothing else is
            // called on it in this Build.
            global::NationalInstruments.SourceModel.IProcess process = builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IModuleHighLevelHelper>().CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalIOPCIModuleKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.DigitalIODevice, "NIPCI6521_718B", null, 1);
            // Only digital input and output panels are listed, which fits an item that declares
            // digital lines but no analog or counter channels.
            builder.SetValue(process, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                        "NationalInstruments.InstrumentFramework.DigitalInput",
                        "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Inputs are confined to port0, with eight lines from line0 to line7.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DILines, new string[] {
                        "port0/line0",
                        "port0/line1",
                        "port0/line2",
                        "port0/line3",
                        "port0/line4",
                        "port0/line5",
                        "port0/line6",
                        "port0/line7"});
            // The port list holds two entries: port0, which prefixes the eight lines above, and
            // port0_8, which no line path uses.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DIPorts, new string[] {
                        "port0",
                        "port0_8"});
            // Outputs sit entirely on port1, so on this item no line appears in both the input and
            // output lists.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOLines, new string[] {
                        "port1/line0",
                        "port1/line1",
                        "port1/line2",
                        "port1/line3",
                        "port1/line4",
                        "port1/line5",
                        "port1/line6",
                        "port1/line7"});
            // Output ports follow the same two-entry pattern as the input ports, with port1 and
            // port1_8.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOPorts, new string[] {
                        "port1",
                        "port1_8"});
            // The power-up state lines match the DOLines list above entry for entry: eight port1
            // lines, from line0 to line7.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStateLines, new string[] {
                        "port1/line0",
                        "port1/line1",
                        "port1/line2",
                        "port1/line3",
                        "port1/line4",
                        "port1/line5",
                        "port1/line6",
                        "port1/line7"});
            // Eight Low values are given, one per entry in the power-up line list above. Both
            // arrays have eight elements in the same order, so adding or removing a line means
            // changing both together to keep their lengths equal.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStates, new global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum[] {
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low});
            // The support flag is set to true alongside the two power-up arrays. None of the other
            // items except NIPXI6521_718CCatalogItem writes any of these three values.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes follow the device pattern of 1, and self-calibration is
            // off on the following line.
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
    
    /// <summary>
    /// Represents the PXI module.
    /// </summary>
    [global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPXI6521_718CCatalogItem), AccessModifier=global::NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
    [global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(1, 4243, 29068)]
    [global::NationalInstruments.SystemModel.WithModuleMetadataAttribute(typeof(global::NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    [global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.Manual)]
    public class NIPXI6521_718CCatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalIOPXIModuleKind>
    {
        
        /// <summary>
        /// Gets the target type name of the catalog item.
        /// </summary>
        public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NIPXI6521_718C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NIPXI6521_718CCatalogItem"/> class.
        /// </summary>
        public NIPXI6521_718CCatalogItem()
        {
        }
        
        /// <inheritdoc/>
        public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {
            // The module helper is kept in a local because it is used again at the end of Build,
            // after CreateRoot, to add the PXI slot connector.
            global::NationalInstruments.SystemModel.IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IModuleHighLevelHelper>();
            // This is the same CreateRoot shape as NIPCI6521_718BCatalogItem, including the
            // trailing 1, but with the PXI digital module kind and the PXIDigitalIOModule label.
            global::NationalInstruments.SourceModel.IProcess process = moduleHelper.CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalIOPXIModuleKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.PXIDigitalIOModule, "NIPXI6521_718C", null, 1);
            // From here through the calibration flag, the values match NIPCI6521_718BCatalogItem
            // entry for entry: digital panels, port0 inputs, port1 outputs and Low power-up
            // states.
            builder.SetValue(process, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                        "NationalInstruments.InstrumentFramework.DigitalInput",
                        "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Eight input lines on port0, the same list the PCI digital item uses.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DILines, new string[] {
                        "port0/line0",
                        "port0/line1",
                        "port0/line2",
                        "port0/line3",
                        "port0/line4",
                        "port0/line5",
                        "port0/line6",
                        "port0/line7"});
            // Two input port entries, port0 and port0_8, as on the PCI digital item.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DIPorts, new string[] {
                        "port0",
                        "port0_8"});
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOLines, new string[] {
                        "port1/line0",
                        "port1/line1",
                        "port1/line2",
                        "port1/line3",
                        "port1/line4",
                        "port1/line5",
                        "port1/line6",
                        "port1/line7"});
            // Output ports are port1 and port1_8, so, as on the PCI digital item, no port serves
            // both directions.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOPorts, new string[] {
                        "port1",
                        "port1_8"});
            // The power-up line list again repeats the eight port1 output lines, and the next
            // array supplies one Low state for each of them, in the same order.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStateLines, new string[] {
                        "port1/line0",
                        "port1/line1",
                        "port1/line2",
                        "port1/line3",
                        "port1/line4",
                        "port1/line5",
                        "port1/line6",
                        "port1/line7"});
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DigitalPowerUpStates, new global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum[] {
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low,
                        global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum.Low});
            // Power-up state support is enabled together with the two arrays above. The three
            // values belong together, so change them together.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset, self-test and self-calibration are written as 1, 1 and false, the same values
            // as NIPCI6521_718BCatalogItem.
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
            // The module connector is what sets this item apart: a SlotConnectorInfo named PXI
            // whose type name refers to the hybrid connector. That is the same connector catalog
            // item the class's WithModuleMetadata attribute names. It is added last, after all
            // SetValue calls, to the root returned by CreateRoot.
            moduleHelper.AddModuleConnector(process, new global::NationalInstruments.SystemModel.SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }
    }
    
    /// <summary>
    /// Represents the PCI module.
    /// </summary>
    [global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPCI6154_7191CatalogItem), AccessModifier=global::NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
    [global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(1, 4243, 29073)]
    [global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.Manual)]
    public class NIPCI6154_7191CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.SSeriesPCIModuleKind>
    {
        
        /// <summary>
        /// Gets the target type name of the catalog item.
        /// </summary>
        public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NIPCI6154_7191", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NIPCI6154_7191CatalogItem"/> class.
        /// </summary>
        public NIPCI6154_7191CatalogItem()
        {
        }
        
        /// <inheritdoc/>
        public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
        {
            // The helper is held in a local because AddAccessorySlot is called on it after all the
            // property values are written.
            global::NationalInstruments.SystemModel.IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IModuleHighLevelHelper>();
            // The root is created with the SSeriesPCIModuleKind kind and the multifunction label.
            // This is the only item here that declares analog channels.
            global::NationalInstruments.SourceModel.IProcess process = moduleHelper.CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.SSeriesPCIModuleKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.MultifunctionIODevice, "NIPCI6154_7191", null, 1);
            // The panel list spans analog, counter and digital input and output, matching the
            // channel kinds declared below.
            builder.SetValue(process, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                        "NationalInstruments.InstrumentFramework.AnalogInput",
                        "NationalInstruments.InstrumentFramework.AnalogOutput",
                        "NationalInstruments.InstrumentFramework.CounterInput",
                        "NationalInstruments.InstrumentFramework.CounterInput",
                        "NationalInstruments.InstrumentFramework.CounterOutput",
                        "NationalInstruments.InstrumentFramework.DigitalInput",
                        "NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Four analog input channels, ai0 to ai3, named without a port prefix, unlike the
            // digital lines.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.AIChannels, new string[] {
                        "ai0",
                        "ai1",
                        "ai2",
                        "ai3"});
            // Four analog output channels, ao0 to ao3, matching the input count.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.AOChannels, new string[] {
                        "ao0",
                        "ao1",
                        "ao2",
                        "ao3"});
            // Two counter inputs, ctr0 and ctr1.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.CIChannels, new string[] {
                        "ctr0",
                        "ctr1"});
            // The output list reuses ctr0 and ctr1 from the input list and adds freqout. Each
            // counter name is therefore offered in both directions, while freqout appears only as
            // an output.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.COChannels, new string[] {
                        "ctr0",
                        "ctr1",
                        "freqout"});
            // Only six input lines are listed, line0 to line5 on port0, so this port has fewer
            // than the eight entries per port used by the other items.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DILines, new string[] {
                        "port0/line0",
                        "port0/line1",
                        "port0/line2",
                        "port0/line3",
                        "port0/line4",
                        "port0/line5"});
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DIPorts, new string[] {
                        "port0"});
            // Four output lines, line0 to line3, all on port1.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOLines, new string[] {
                        "port1/line0",
                        "port1/line1",
                        "port1/line2",
                        "port1/line3"});
            // There is a single output port, port1, and no power-up state values are written for
            // this item.
            builder.SetValue(process, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOPorts, new string[] {
                        "port1"});
            // Reset and self-test modes are written as 1, as on the other device items.
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
            // This is the only item in the document that reports self-calibration as supported.
            builder.SetValue(process, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
            // The slot Connector0 at index 0 accepts 37-Pin TB, the exact string declared in the
            // WithAccessoryMetadata attribute of NICB37FV_7186CatalogItem. Those two literals are
            // the only link in this document between the slot and that accessory, so edit them
            // together.
            moduleHelper.AddAccessorySlot(process, "Connector0", 0, new string[] {
                        "37-Pin TB"}, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
        }
    }
}
