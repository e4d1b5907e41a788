/*
 * Defines four catalog items, each of which builds one hardware definition in the system model
 * when the catalog calls its Build method with an ICatalogItemBuilder. Two items build banks
 * through the module helper. Each bank ends with a module connector keyed on
 * CompactDAQDefinitionCatalogItem.Name. One item builds a device through the chassis helper and
 * fills two slots with instances of the first bank. It finds that bank through the bank's static
 * Name field. The last item builds a standalone device that has a USB connector. In every Build
 * the root must be created first, because each later SetValue, subprocess and connector call
 * targets that root or a child of it.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SCT;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SCT.ComponentModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.UnitModel;
using NationalInstruments.DAQmx.SystemDesigner.SCT.Plugin;
using NationalInstruments.DataManagement;
using NationalInstruments.PlatformFramework.SystemDesigner;
using NationalInstruments.Hardware.Pxi.HardwareDefinition;
using NationalInstruments.Pxi.Design.SystemModel;
using NationalInstruments.Pxi.Design.Plugin;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDesigner.Plugins;
using NationalInstruments.SystemDesigner.Plugins.SystemModel;
using NationalInstruments.SystemDesigner.VisualLibrary;
using NationalInstruments.SystemDesigner.VisualLibrary.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.WebServices.SoftwareFeed.DataModels;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Desktop.SystemDesign;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item that creates the Field DAQ VIn bank.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIFD11601_7A06CatalogItem),AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(0, 4243, 31238)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NIFD11601_7A06CatalogItem : ICatalogItemExport<FieldDAQBankKind>
    {

        // Builds the four-channel voltage bank. It creates the root through the module helper,
        // sets channel and sensor power properties on it, and finally attaches the connector that
        // lets it sit in a slot.
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument is the same string used as the local part of Name below, so the
            // root and the catalog key share one identifier.
            var process1 = moduleHelper.CreateRoot(FieldDAQBankKind.Name, LocalizedStrings.FieldDAQVoltageInputBank, "NIFD11601_7A06");
            builder.SetValue(process1, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // The four AI channel names set the width that every sensor power array below must
            // match.
            builder.SetValue(process1, DAQmxSymbols.AIChannels, new string[] { "ai0","ai1","ai2","ai3" });
            builder.SetValue(process1, DAQmxSymbols.IsSensorPowerSupported, true);
            // The sensor power arrays from here to SensorPowerValues are written as equal-length,
            // four-entry arrays in the same order as the line list. So index 0 lines up ai0 with
            // state false, maximum 24, minimum 5, supported type 2, type DC and value 5. Adding or
            // removing a channel means editing every one of these arrays at the same position.
            builder.SetValue(process1, DAQmxSymbols.SensorPowerEnabledStates, new bool[] { false, false, false,false });
            builder.SetValue(process1, DAQmxSymbols.SensorPowerLines, new string[] { "ai0","ai1","ai2","ai3" });
            builder.SetValue(process1, DAQmxSymbols.SensorPowerMaxValue, new double[] { 24, 24, 24,24 });
            builder.SetValue(process1, DAQmxSymbols.SensorPowerMinValue, new double[] { 5, 5, 5,5 });
            builder.SetValue(process1, DAQmxSymbols.SensorPowerSupportedTypes, new int[] { 2, 2, 2,2 });
            builder.SetValue(process1, DAQmxSymbols.SensorPowerTypes, new SensorPowerTypesEnum[] { SensorPowerTypesEnum.DC, SensorPowerTypesEnum.DC, SensorPowerTypesEnum.DC,SensorPowerTypesEnum.DC });
            // Each starting value of 5 equals the minimum above and stays within the maximum of
            // 24.
            builder.SetValue(process1, DAQmxSymbols.SensorPowerValues, new double[] { 5, 5,5, 5 });
            builder.SetValue(process1, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(process1, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process1, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is turned off here and on the temperature bank, but turned on for
            // the standalone multifunction device further down.
            builder.SetValue(process1, DiscoverySymbols.SupportsSelfCalibration, false);
            // Adds the connector last, after all properties are set. Its second argument matches
            // the one the slots in the 7A07 device use.
            moduleHelper.AddModuleConnector(process1, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
        }

        // Catalog key for this bank. The 7A07 device passes it to InstantiateCatalogItem to create
        // its two slot banks, so renaming it changes what that device builds.
        public static readonly XName Name = XName.Get("NIFD11601_7A06", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Catalog item for Field DAQ VIn device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIFD11601_7A07CatalogItem))]
    [WithHardwareIdentifierMetadata(6, 14627, 31239)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detecting)]
    public class NIFD11601_7A07CatalogItem : ICatalogItemExport<FieldDAQDeviceKind>
    {

        // Builds the networked device in a fixed order. It creates the chassis root, then adds the
        // network controller and interface, then for each of two slots adds the slot, creates a
        // 7A06 bank, finds the slot by name, places the bank in it and sets the bank's properties.
        public void Build(ICatalogItemBuilder builder)
        {
            IChassisHighLevelHelper chassisHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
            // Uses the chassis helper rather than the module helper, because only this root takes
            // slots through AddSlot.
            var device = chassisHelper.CreateRoot(FieldDAQDeviceKind.Name, LocalizedStrings.FieldDAQVoltageInputDevice, "NIFD11601_7A07");
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, false);
            // Adds a child process of NetworkControllerKind named "NetworkController" directly
            // under the device.
            builder.CreateSubprocess<NetworkControllerKind>(device, "NetworkController");
            var networkInterface = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>().AddNetworkInterface(device, null, ConnectorDirection.Master);
            // The configuration flag is set on the interface object returned by
            // AddNetworkInterface, not on the device itself.
            builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, true);
            // The slot name "Slot1" given here is the key the lookup two lines below searches for.
            // The two strings must stay equal.
            chassisHelper.AddSlot(device, "Slot1", 1, new List<SlotConnectorInfo>{new SlotConnectorInfo("Slot1Connector",CompactDAQDefinitionCatalogItem.Name) });
            // Each call creates a new bank instance, so the two slots never share one process. The
            // explicit cast throws InvalidCastException if the created item is not an IProcess.
            var port1 = (IProcess)builder.InstantiateCatalogItem(NIFD11601_7A06CatalogItem.Name);
            // First throws InvalidOperationException when no subprocess has this name, so this
            // lookup depends on AddSlot having already run with the same name.
            IProcess subprocess = device.Subprocesses.First((IProcess p) => p.Name == "Slot1");
            builder.AddSubprocess(subprocess, port1);
            // The alias is set only after the bank is placed in its slot. Both banks get the same
            // device-level display name.
            builder.SetValue(port1, Symbols.AliasName, LocalizedStrings.FieldDAQVoltageInputDevice);
            // Marks the bank as immovable so it stays in the slot it was placed in.
            builder.SetValue(port1, Symbols.Immovable, true);
            // Repeats the slot steps for index 2. The name "Slot2" must match the lookup that
            // follows.
            chassisHelper.AddSlot(device, "Slot2", 2, new List<SlotConnectorInfo> { new SlotConnectorInfo("Slot2Connector", CompactDAQDefinitionCatalogItem.Name) });
            var port2 = (IProcess)builder.InstantiateCatalogItem(NIFD11601_7A06CatalogItem.Name);
            IProcess subprocess2 = device.Subprocesses.First((IProcess p) => p.Name == "Slot2");
            builder.AddSubprocess(subprocess2, port2);
            builder.SetValue(port2, Symbols.AliasName, LocalizedStrings.FieldDAQVoltageInputDevice);
            builder.SetValue(port2, Symbols.Immovable, true);
        }

        // Catalog key for this device, built with the same XML namespace as the other items here.
        public static readonly XName Name = XName.Get("NIFD11601_7A07", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Catalog item that creates the USB-6346 BNC.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [ExportItemToCatalog(typeof(GALTAVO6346BNC_7A08CatalogItem))]
    [WithHardwareIdentifierMetadata(2, 14627, 31240)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    public class GALTAVO6346BNC_7A08CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {

        // Builds a standalone multifunction device. It sets channel lists for analog, counter and
        // digital I/O, then sets power-up states and discovery flags, and finally attaches a
        // master-direction USB connector.
        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            var device = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6346BNC_7A08");
            builder.SetValue(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Eight analog input and two analog output channels are set on the device itself,
            // since this item has no banks or slots.
            builder.SetValue(device, DAQmxSymbols.AIChannels, new string[] { "ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7" });
            builder.SetValue(device, DAQmxSymbols.AOChannels, new string[] { "ao0","ao1" });
            builder.SetValue(device, DAQmxSymbols.CIChannels, new string[] { "ctr0","ctr1","ctr2","ctr3" });
            // The counter output list holds the same four counters as the counter input list, plus
            // one extra "freqout" entry.
            builder.SetValue(device, DAQmxSymbols.COChannels, new string[] { "ctr0","ctr1","ctr2","ctr3","freqout" });
            // The lines are listed as three ports times eight lines, giving 24 entries in port
            // order. For example, port2/line7 is index 23. The port list that follows names those
            // same three ports.
            builder.SetValue(device, DAQmxSymbols.DILines, new string[] { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
            builder.SetValue(device, DAQmxSymbols.DIPorts, new string[] { "port0","port1","port2" });
            builder.SetValue(device, DAQmxSymbols.DOLines, new string[] { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
            builder.SetValue(device, DAQmxSymbols.DOPorts, new string[] { "port0","port1","port2" });
            // The power-up state list repeats the same 24 lines in the same order as the digital
            // line lists.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
            // Holds 24 High values, one for each entry in the power-up line list by position. Its
            // length must stay equal to that list's.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High,DigitalPowerUpStatesEnum.High });
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);
            // Sets the connector direction on the new connector first, then attaches it to the
            // device.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var connector = connectorHelper.CreateInstance(UsbConnectorCatalogItem.Name, UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Master);
            deviceHelper.AddConnector(device, connector);
        }

        // Catalog key for the multifunction device, in the same namespace as the other items.
        public static readonly XName Name = XName.Get("GALTAVO6346BNC_7A08", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// Catalog item that creates a TC channel bank.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIFD11614_7A09CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(0, 4243, 31241)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NIFD11614_7A09CatalogItem : ICatalogItemExport<FieldDAQBankKind>
    {

        // Builds the thermocouple bank in the same sequence as the voltage bank. It sets eight AI
        // channels and two internal channels, but no sensor power properties.
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var process1 = moduleHelper.CreateRoot(FieldDAQBankKind.Name, LocalizedStrings.FieldDAQTemperatureInputBank, "NIFD11614_7A09");
            builder.SetValue(process1, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            builder.SetValue(process1, DAQmxSymbols.AIChannels, new string[] { "ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7" });
            // Internal channels are stored under their own symbol and are kept apart from the
            // eight user channel names above.
            builder.SetValue(process1, DAQmxSymbols.AIInternalChannels, new string[] { "_cjtemp0", "_cjtemp1" });
            builder.SetValue(process1, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(process1, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process1, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process1, DiscoverySymbols.SupportsSelfCalibration, false);
            // Gives this bank the same module connector as the voltage bank, so both use the same
            // second argument as the 7A07 device slots.
            moduleHelper.AddModuleConnector(process1, new SlotConnectorInfo("cSeries", CompactDAQDefinitionCatalogItem.Name));
        }

        // Catalog key for the thermocouple bank. Its local part matches the identifier passed to
        // CreateRoot in Build.
        public static readonly XName Name = XName.Get("NIFD11614_7A09", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
