/*
 * Defines catalog entries for three pairs of hardware items: temperature input, strain/bridge
 * input and voltage input. In each pair, the bank item builds a module-style root that carries its
 * analog input channel names, discovery settings and a "cSeries" module connector. The device item
 * builds a chassis-style root with a passive network interface and one or two numbered slots. The
 * device's Build instantiates its bank through the builder using the bank class's static Name,
 * finds the slot it has just added by that slot's name, nests the bank there, and gives it the
 * device's localized label and an immovable flag.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel {
    
    
    /// <summary>
    /// Temperature input bank, exported with public catalog access. Its paired device item below is
    /// private. Only the bank items carry WithModuleMetadata pointing at
    /// CompactDAQDefinitionCatalogItem. The license GUIDs and hardware identifier numbers are
    /// attribute data and are passed on as written.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11613_7940CatalogItem), AccessModifier=NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
    [System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(9, 4243, 31040)]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.None)]
    [NationalInstruments.SystemModel.WithModuleMetadataAttribute(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NIFD11613_7940CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<FieldDAQBankKind> {
        
        // Catalog key for this bank. NIFD11613_7941CatalogItem.Build passes this field to
        // InstantiateCatalogItem, so editing the local name or namespace here also changes what
        // the device instantiates.
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIFD11613_7940", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        // Obtains the module helper first, because CreateRoot produces the process that every
        // later SetValue and AddModuleConnector call targets. The root is the only process this
        // method configures.
        public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder) {
            NationalInstruments.SystemModel.IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
            // The third argument repeats the local part of Name as a plain string, so the two must
            // be edited together.
            NationalInstruments.SourceModel.IProcess root = moduleHelper.CreateRoot(FieldDAQBankKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.FieldDAQTemperatureInputBank, "NIFD11613_7940", null, 1);
            // A single supported soft front panel for analog input. Every bank item in this
            // namespace sets the same one-element list.
            builder.SetValue<System.Collections.Generic.IEnumerable<string>>(root, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                        "NationalInstruments.InstrumentFramework.AnalogInput"});
            // Eight ordered channel names, ai0 through ai7. The strain and voltage banks list only
            // four, ai0 through ai3.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(root, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.AIChannels, new string[] {
                        "ai0",
                        "ai1",
                        "ai2",
                        "ai3",
                        "ai4",
                        "ai5",
                        "ai6",
                        "ai7"});
            // Of the three bank items, only this temperature bank sets an internal channel list.
            // These two names are kept apart from the user-visible AIChannels list above.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(root, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.AIInternalChannels, new string[] {
                        "_cjtemp0",
                        "_cjtemp1"});
            // Bank items mark the hardware alias read-only. Device items never set this symbol.
            builder.SetValue<bool>(root, NationalInstruments.SystemManagement.DiscoverySymbols.IsHardwareAliasReadOnly, true);
            // The reset mode, self-test mode and self-calibration values match those on every
            // device item, so a bank and its device report the same discovery capabilities.
            builder.SetValue<int>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
            // Adds the bank's single connector, named "cSeries". Its XName is the same
            // CompactDAQDefinition name used by every device slot connector in this namespace.
            moduleHelper.AddModuleConnector(root, new NationalInstruments.SystemModel.SlotConnectorInfo("cSeries", System.Xml.Linq.XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
        }
    }
    
    /// <summary>
    /// Temperature input device. Private catalog access and FieldDAQDeviceKind set it apart from
    /// its bank. It has no module metadata because it is built as a chassis, not as a module.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11613_7941CatalogItem), AccessModifier=NationalInstruments.SourceModel.CatalogAccessModifier.Private)]
    [System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(6, 14627, 31041)]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.None)]
    public class NIFD11613_7941CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<FieldDAQDeviceKind> {
        
        // Catalog key for the device. Its local part matches the string given to CreateRoot in
        // Build.
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIFD11613_7941", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        // The steps must run in this order. The slot must exist before the First lookup, and the
        // bank must be instantiated and nested before its alias and immovable flag are set on it.
        // This device gets exactly one slot holding one temperature bank.
        public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder) {
            NationalInstruments.SystemModel.IChassisHighLevelHelper chassisHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IChassisHighLevelHelper>();
            // The chassis CreateRoot call takes one argument fewer than the module CreateRoot used
            // by the banks.
            NationalInstruments.SourceModel.IProcess root = chassisHelper.CreateRoot(FieldDAQDeviceKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.FieldDAQTemperatureInputDevice, "NIFD11613_7941", null);
            // These discovery values match the bank's, but there is no IsHardwareAliasReadOnly
            // here, so only the nested bank's alias is read-only.
            builder.SetValue<int>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
            // The network interface is added as a child of the root with a null second argument
            // and a passive direction. The returned interface process, not the root, is the target
            // of the next SetValue.
            NationalInstruments.SourceModel.IProcess networkInterface = builder.GetHighLevelHelper<NationalInstruments.SystemModel.INetworkInterfaceHighLevelHelper>().AddNetworkInterface(root, null, NationalInstruments.SystemModel.ConnectorDirection.Passive);
            // Network configuration is turned off on the interface itself.
            builder.SetValue<bool>(networkInterface, NationalInstruments.SystemModel.NetworkConfigurationSymbols.SupportsConfiguration, false);
            // Each slot gets its own connector list. The connector name "Slot1Connector" is paired
            // with the CompactDAQDefinition XName used by the bank's "cSeries" connector.
            System.Collections.Generic.List<NationalInstruments.SystemModel.SlotConnectorInfo> slot1Connectors = new System.Collections.Generic.List<NationalInstruments.SystemModel.SlotConnectorInfo>();
            slot1Connectors.Add(new NationalInstruments.SystemModel.SlotConnectorInfo("Slot1Connector", System.Xml.Linq.XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            // The slot name "Slot1" must match the literal in the lookup two lines below. The
            // number 1 is the slot index passed to the helper.
            chassisHelper.AddSlot(root, "Slot1", 1, slot1Connectors);
            // Instantiates the bank by its catalog Name. The cast throws InvalidCastException if
            // the builder returns something other than an IProcess.
            NationalInstruments.SourceModel.IProcess NIFD11613_7940 = ((NationalInstruments.SourceModel.IProcess)(builder.InstantiateCatalogItem(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11613_7940CatalogItem.Name, null)));
            // Searches only the root's direct Subprocesses. Enumerable.First throws
            // InvalidOperationException if no child is named "Slot1", for example if AddSlot used
            // a different name.
            NationalInstruments.SourceModel.IProcess slot1 = System.Linq.Enumerable.First(root.Subprocesses, ((System.Func<NationalInstruments.SourceModel.IProcess, bool>)((NationalInstruments.SourceModel.IProcess p) => (p.Name == "Slot1"))));
            // Places the bank instance inside the slot, making it a grandchild of the device root.
            builder.AddSubprocess(slot1, NIFD11613_7940);
            // Overrides the bank's alias with the device's localized label. The nested bank
            // therefore shows the device name, not the bank name passed to its own CreateRoot.
            builder.SetValue<string>(NIFD11613_7940, NationalInstruments.SystemModel.Symbols.AliasName, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.FieldDAQTemperatureInputDevice);
            // Marks the nested bank as immovable.
            builder.SetValue<bool>(NIFD11613_7940, NationalInstruments.SystemModel.Symbols.Immovable, true);
        }
    }
    
    /// <summary>
    /// Strain/bridge input bank with public access and module metadata. It has the same shape as
    /// the temperature bank but a different display string, four channels and no internal channel
    /// list.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11637_7942CatalogItem), AccessModifier=NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
    [System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(9, 4243, 31042)]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.None)]
    [NationalInstruments.SystemModel.WithModuleMetadataAttribute(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NIFD11637_7942CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<FieldDAQBankKind> {
        
        // Looked up twice by NIFD11637_7943CatalogItem.Build, once for each slot.
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIFD11637_7942", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        // Configures only the root created by the module helper, ending with its single "cSeries"
        // connector.
        public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder) {
            NationalInstruments.SystemModel.IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
            // Uses the strain/bridge bank display string. The third argument must stay equal to
            // the local part of Name.
            NationalInstruments.SourceModel.IProcess root = moduleHelper.CreateRoot(FieldDAQBankKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.FieldDAQStrainBridgeInputBank, "NIFD11637_7942", null, 1);
            builder.SetValue<System.Collections.Generic.IEnumerable<string>>(root, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                        "NationalInstruments.InstrumentFramework.AnalogInput"});
            // Four ordered channels, ai0 to ai3.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(root, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.AIChannels, new string[] {
                        "ai0",
                        "ai1",
                        "ai2",
                        "ai3"});
            // Alias read-only, as on every bank item.
            builder.SetValue<bool>(root, NationalInstruments.SystemManagement.DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue<int>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
            // Uses the same connector name and XName as the other banks, so this bank can fill any
            // slot built below.
            moduleHelper.AddModuleConnector(root, new NationalInstruments.SystemModel.SlotConnectorInfo("cSeries", System.Xml.Linq.XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
        }
    }
    
    /// <summary>
    /// Strain/bridge input device with private access. Unlike the temperature device, it builds two
    /// slots, each holding its own strain/bridge bank.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11637_7943CatalogItem), AccessModifier=NationalInstruments.SourceModel.CatalogAccessModifier.Private)]
    [System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(6, 14627, 31043)]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.None)]
    public class NIFD11637_7943CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<FieldDAQDeviceKind> {
        
        // Its local part matches the third argument to CreateRoot.
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIFD11637_7943", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        // Repeats the single-slot sequence twice. Each slot is added, looked up by name and filled
        // before the next slot is created. Slot 1 is fully set up before slot 2 exists.
        public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder) {
            NationalInstruments.SystemModel.IChassisHighLevelHelper chassisHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IChassisHighLevelHelper>();
            // Uses the strain/bridge device display string, which is reused below as the alias for
            // both nested banks.
            NationalInstruments.SourceModel.IProcess root = chassisHelper.CreateRoot(FieldDAQDeviceKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.FieldDAQStrainBridgeInputDevice, "NIFD11637_7943", null);
            // Discovery values match the other device items.
            builder.SetValue<int>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
            // Passive network interface with configuration turned off, as on the other devices.
            NationalInstruments.SourceModel.IProcess networkInterface = builder.GetHighLevelHelper<NationalInstruments.SystemModel.INetworkInterfaceHighLevelHelper>().AddNetworkInterface(root, null, NationalInstruments.SystemModel.ConnectorDirection.Passive);
            builder.SetValue<bool>(networkInterface, NationalInstruments.SystemModel.NetworkConfigurationSymbols.SupportsConfiguration, false);
            // The first slot's connector list is separate from the second's, so the two slots do
            // not share one list instance.
            System.Collections.Generic.List<NationalInstruments.SystemModel.SlotConnectorInfo> slot1Connectors = new System.Collections.Generic.List<NationalInstruments.SystemModel.SlotConnectorInfo>();
            slot1Connectors.Add(new NationalInstruments.SystemModel.SlotConnectorInfo("Slot1Connector", System.Xml.Linq.XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            // "Slot1" at index 1 must match the name searched for at the first First call.
            chassisHelper.AddSlot(root, "Slot1", 1, slot1Connectors);
            // First bank instance, created from the bank's static Name.
            NationalInstruments.SourceModel.IProcess NIFD11637_7942 = ((NationalInstruments.SourceModel.IProcess)(builder.InstantiateCatalogItem(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11637_7942CatalogItem.Name, null)));
            // First throws InvalidOperationException if "Slot1" is not among the root's direct
            // children.
            NationalInstruments.SourceModel.IProcess slot1 = System.Linq.Enumerable.First(root.Subprocesses, ((System.Func<NationalInstruments.SourceModel.IProcess, bool>)((NationalInstruments.SourceModel.IProcess p) => (p.Name == "Slot1"))));
            // Nests the first bank under slot 1.
            builder.AddSubprocess(slot1, NIFD11637_7942);
            // Gives the first bank the device's localized label.
            builder.SetValue<string>(NIFD11637_7942, NationalInstruments.SystemModel.Symbols.AliasName, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.FieldDAQStrainBridgeInputDevice);
            builder.SetValue<bool>(NIFD11637_7942, NationalInstruments.SystemModel.Symbols.Immovable, true);
            // Second slot setup, using the connector name "Slot2Connector" with the same
            // CompactDAQDefinition XName.
            System.Collections.Generic.List<NationalInstruments.SystemModel.SlotConnectorInfo> slot2Connectors = new System.Collections.Generic.List<NationalInstruments.SystemModel.SlotConnectorInfo>();
            slot2Connectors.Add(new NationalInstruments.SystemModel.SlotConnectorInfo("Slot2Connector", System.Xml.Linq.XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            // "Slot2" at index 2. This name must match the literal in the second lookup.
            chassisHelper.AddSlot(root, "Slot2", 2, slot2Connectors);
            // A second InstantiateCatalogItem call with the same Name produces a separate bank
            // process for slot 2. The variable name only adds a trailing 2.
            NationalInstruments.SourceModel.IProcess NIFD11637_79422 = ((NationalInstruments.SourceModel.IProcess)(builder.InstantiateCatalogItem(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11637_7942CatalogItem.Name, null)));
            // Only direct children named "Slot2" match. The earlier "Slot1" child is skipped by
            // the predicate.
            NationalInstruments.SourceModel.IProcess slot2 = System.Linq.Enumerable.First(root.Subprocesses, ((System.Func<NationalInstruments.SourceModel.IProcess, bool>)((NationalInstruments.SourceModel.IProcess p) => (p.Name == "Slot2"))));
            builder.AddSubprocess(slot2, NIFD11637_79422);
            // Both nested banks receive the identical alias string, so their aliases do not tell
            // them apart.
            builder.SetValue<string>(NIFD11637_79422, NationalInstruments.SystemModel.Symbols.AliasName, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.FieldDAQStrainBridgeInputDevice);
            // Marks the second bank as immovable, like the first.
            builder.SetValue<bool>(NIFD11637_79422, NationalInstruments.SystemModel.Symbols.Immovable, true);
        }
    }
    
    /// <summary>
    /// Voltage input bank with public access and module metadata. It is built in the same way as
    /// the strain/bridge bank, with its own display string and four channels.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11603_7944CatalogItem), AccessModifier=NationalInstruments.SourceModel.CatalogAccessModifier.Public)]
    [System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(9, 4243, 31044)]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.None)]
    [NationalInstruments.SystemModel.WithModuleMetadataAttribute(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NIFD11603_7944CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<FieldDAQBankKind> {
        
        // Referenced twice by NIFD11603_7945CatalogItem.Build for its two slots.
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIFD11603_7944", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        // Creates the root with the module helper and sets every value on that root.
        public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder) {
            NationalInstruments.SystemModel.IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
            // Uses the voltage input bank display string. The third argument repeats the local
            // part of Name.
            NationalInstruments.SourceModel.IProcess root = moduleHelper.CreateRoot(FieldDAQBankKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.FieldDAQVoltageInputBank, "NIFD11603_7944", null, 1);
            builder.SetValue<System.Collections.Generic.IEnumerable<string>>(root, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                        "NationalInstruments.InstrumentFramework.AnalogInput"});
            // Four ordered channels, ai0 to ai3, with no internal channels.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(root, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.AIChannels, new string[] {
                        "ai0",
                        "ai1",
                        "ai2",
                        "ai3"});
            // Alias read-only, matching the other banks.
            builder.SetValue<bool>(root, NationalInstruments.SystemManagement.DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue<int>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
            // The "cSeries" connector uses the CompactDAQDefinition XName matched by the voltage
            // device's slot connectors.
            moduleHelper.AddModuleConnector(root, new NationalInstruments.SystemModel.SlotConnectorInfo("cSeries", System.Xml.Linq.XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
        }
    }
    
    /// <summary>
    /// Voltage input device with private access. It has two slots, each holding a separately
    /// instantiated voltage bank.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11603_7945CatalogItem), AccessModifier=NationalInstruments.SourceModel.CatalogAccessModifier.Private)]
    [System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(6, 14627, 31045)]
    [NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(NationalInstruments.SystemManagement.HardwareDetection.None)]
    public class NIFD11603_7945CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<FieldDAQDeviceKind> {
        
        // Its local part equals the string passed to CreateRoot in Build.
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIFD11603_7945", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        // Follows the same two-slot order as the strain/bridge device: add slot 1, look it up,
        // fill it, then do the same for slot 2.
        public void Build(NationalInstruments.SourceModel.ICatalogItemBuilder builder) {
            NationalInstruments.SystemModel.IChassisHighLevelHelper chassisHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IChassisHighLevelHelper>();
            // The voltage device display string is reused as the alias for both nested banks.
            NationalInstruments.SourceModel.IProcess root = chassisHelper.CreateRoot(FieldDAQDeviceKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.FieldDAQVoltageInputDevice, "NIFD11603_7945", null);
            builder.SetValue<int>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(root, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
            // Passive network interface with configuration turned off on the returned interface
            // process.
            NationalInstruments.SourceModel.IProcess networkInterface = builder.GetHighLevelHelper<NationalInstruments.SystemModel.INetworkInterfaceHighLevelHelper>().AddNetworkInterface(root, null, NationalInstruments.SystemModel.ConnectorDirection.Passive);
            builder.SetValue<bool>(networkInterface, NationalInstruments.SystemModel.NetworkConfigurationSymbols.SupportsConfiguration, false);
            System.Collections.Generic.List<NationalInstruments.SystemModel.SlotConnectorInfo> slot1Connectors = new System.Collections.Generic.List<NationalInstruments.SystemModel.SlotConnectorInfo>();
            slot1Connectors.Add(new NationalInstruments.SystemModel.SlotConnectorInfo("Slot1Connector", System.Xml.Linq.XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            // "Slot1" at index 1 must match the first lookup's literal.
            chassisHelper.AddSlot(root, "Slot1", 1, slot1Connectors);
            // The cast throws InvalidCastException if the instantiated item is not an IProcess.
            NationalInstruments.SourceModel.IProcess NIFD11603_7944 = ((NationalInstruments.SourceModel.IProcess)(builder.InstantiateCatalogItem(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11603_7944CatalogItem.Name, null)));
            // First throws InvalidOperationException when no direct child is named "Slot1".
            NationalInstruments.SourceModel.IProcess slot1 = System.Linq.Enumerable.First(root.Subprocesses, ((System.Func<NationalInstruments.SourceModel.IProcess, bool>)((NationalInstruments.SourceModel.IProcess p) => (p.Name == "Slot1"))));
            builder.AddSubprocess(slot1, NIFD11603_7944);
            // The first voltage bank takes the device label as its alias.
            builder.SetValue<string>(NIFD11603_7944, NationalInstruments.SystemModel.Symbols.AliasName, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.FieldDAQVoltageInputDevice);
            builder.SetValue<bool>(NIFD11603_7944, NationalInstruments.SystemModel.Symbols.Immovable, true);
            // Connector list for the second slot, with the connector name "Slot2Connector".
            System.Collections.Generic.List<NationalInstruments.SystemModel.SlotConnectorInfo> slot2Connectors = new System.Collections.Generic.List<NationalInstruments.SystemModel.SlotConnectorInfo>();
            slot2Connectors.Add(new NationalInstruments.SystemModel.SlotConnectorInfo("Slot2Connector", System.Xml.Linq.XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            // "Slot2" at index 2 must match the literal searched for below.
            chassisHelper.AddSlot(root, "Slot2", 2, slot2Connectors);
            // A second, separate instance of the same voltage bank.
            NationalInstruments.SourceModel.IProcess NIFD11603_79442 = ((NationalInstruments.SourceModel.IProcess)(builder.InstantiateCatalogItem(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11603_7944CatalogItem.Name, null)));
            // Finds the just-added "Slot2" among the root's direct children and throws
            // InvalidOperationException if it is absent.
            NationalInstruments.SourceModel.IProcess slot2 = System.Linq.Enumerable.First(root.Subprocesses, ((System.Func<NationalInstruments.SourceModel.IProcess, bool>)((NationalInstruments.SourceModel.IProcess p) => (p.Name == "Slot2"))));
            builder.AddSubprocess(slot2, NIFD11603_79442);
            // The same alias as the first bank, so both nested banks share one label.
            builder.SetValue<string>(NIFD11603_79442, NationalInstruments.SystemModel.Symbols.AliasName, NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings.FieldDAQVoltageInputDevice);
            builder.SetValue<bool>(NIFD11603_79442, NationalInstruments.SystemModel.Symbols.Immovable, true);
        }
    }
}
