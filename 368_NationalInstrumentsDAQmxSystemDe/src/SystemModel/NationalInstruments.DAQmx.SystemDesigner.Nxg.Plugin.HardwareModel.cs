/*
 * Five catalog item classes each describe one hardware type to the System Designer catalog: two
 * USB multifunction devices, one PXI module and two accessories. Each class holds a static
 * expanded Name in the plugin's SystemModel namespace and a Build method that receives an
 * ICatalogItemBuilder. Build gets a helper for its hardware kind from the builder, creates a root
 * process with it, and then stores fixed properties on that root through builder.SetValue. The two
 * devices and the module end by attaching a connector. Nothing is shared between the classes, and
 * within Build the root must exist before any property or connector is put on it.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel {
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    //-------------------------------------------------------------------------------------
    /// <summary>
    /// The Catalog Item that exports this Hardware Type.
    /// Clients should consume <see cref="GALTAVO6215_7271CatalogItem.Name"/> to refer to this Hardware Type.
    /// </summary>
    //-------------------------------------------------------------------------------------
    [ExportItemToCatalog(typeof(GALTAVO6215_7271CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareDetectionMetadata(HardwareDetection.Unproven)]
    [WithHardwareIdentifierMetadata(2, 14627, 29297)]
    public class GALTAVO6215_7271CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Expanded name of the Hardware Type exported by this Catalog Item.
        /// </summary>
        public static readonly XName Name = XName.Get(@"GALTAVO6215_7271", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds the Catalog Item.</summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is kept in a local because it is used twice: it creates the root
            // here, and at the end of Build it attaches the USB connector to that same root.
            var directoryBuilder = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The third argument repeats the local part of Name, "GALTAVO6215_7271". Keep the two in
            // step.
            IProcess deviceRoot = directoryBuilder.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, @"GALTAVO6215_7271");
            // From here on, each SetValue call stores one property on deviceRoot, keyed by a
            // symbol. This first call stores the soft front panel identifiers as a string array.
            builder.SetValue(deviceRoot, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { @"NationalInstruments.InstrumentFramework.AnalogInput", @"NationalInstruments.InstrumentFramework.AnalogOutput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterOutput", @"NationalInstruments.InstrumentFramework.DigitalInput", @"NationalInstruments.InstrumentFramework.DigitalOutput" });
            // The sixteen analog input names are in string order, not numeric order, so "ai10"
            // through "ai15" come before "ai2". Every list in this file follows the same string
            // sort.
            builder.SetValue(deviceRoot, DAQmxSymbols.AIChannels, new string[] { @"ai0", @"ai1", @"ai10", @"ai11", @"ai12", @"ai13", @"ai14", @"ai15", @"ai2", @"ai3", @"ai4", @"ai5", @"ai6", @"ai7", @"ai8", @"ai9" });
            // Internal channels start with an underscore and follow a "_x_vs_y" pattern. They are
            // stored under their own symbol, so they are not counted among the sixteen AIChannels
            // entries.
            builder.SetValue(deviceRoot, DAQmxSymbols.AIInternalChannels, new string[] { @"_ai0_vs_calSrcHi", @"_ai8_vs_calSrcHi", @"_aignd_vs_aignd", @"_aignd_vs_aisense", @"_aignd_vs_calSrcHi", @"_ao0_vs_aognd", @"_ao1_vs_aognd", @"_boardTempSensor_vs_aignd", @"_calSrcHi_vs_aignd", @"_calSrcHi_vs_calSrcHi", @"_calSrcLo_vs_aignd", @"_calSrcMid_vs_aignd", @"_calref_vs_aignd", @"_calref_vs_calSrcHi" });
            // Two analog outputs. The names ao0 and ao1 also appear in the internal list above, as
            // "_ao0_vs_aognd" and "_ao1_vs_aognd".
            builder.SetValue(deviceRoot, DAQmxSymbols.AOChannels, new string[] { @"ao0", @"ao1" });
            // Counter input and counter output share the names ctr0 and ctr1, so each counter name
            // is listed under both symbols.
            builder.SetValue(deviceRoot, DAQmxSymbols.CIChannels, new string[] { @"ctr0", @"ctr1" });
            // "freqout" appears only as a counter output, so this list has three entries against
            // two for counter input.
            builder.SetValue(deviceRoot, DAQmxSymbols.COChannels, new string[] { @"ctr0", @"ctr1", @"freqout" });
            // Digital lines are split by port: port0 holds the four input lines and port1 the four
            // output lines. Each name has the form "port/line", and its prefix matches the single
            // entry in the ports property that follows.
            builder.SetValue(deviceRoot, DAQmxSymbols.DILines, new string[] { @"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3" });
            builder.SetValue(deviceRoot, DAQmxSymbols.DIPorts, new string[] { @"port0" });
            // The output lines mirror the input layout, line0 to line3, but on port1.
            builder.SetValue(deviceRoot, DAQmxSymbols.DOLines, new string[] { @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3" });
            builder.SetValue(deviceRoot, DAQmxSymbols.DOPorts, new string[] { @"port1" });
            // Power-up states are given only for the output lines, so this array equals DOLines
            // entry for entry.
            builder.SetValue(deviceRoot, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3" });
            // There is one enum value per entry in DigitalPowerUpStateLines: four lines and four
            // values here, all Low. The shown code keeps both arrays the same length and in the
            // same position order.
            builder.SetValue(deviceRoot, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
            // The support flag is set to true alongside the two power-up arrays above, and each of
            // the two devices sets all three.
            builder.SetValue(deviceRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The cast stores the reset mode as its Int32 value, not as a HardwareResetMode. The
            // same holds for the self-test mode on the next line.
            builder.SetValue(deviceRoot, DiscoverySymbols.SupportedResetModes, (Int32)HardwareResetMode.SoftwareResetNeeded);
            // Self-test is marked not supported, while the next line marks self-calibration as
            // supported; the two are separate properties, each set independently.
            builder.SetValue(deviceRoot, DiscoverySymbols.SupportedSelfTestModes, (Int32)HardwareTestMode.SelfTestNotSupported);
            builder.SetValue(deviceRoot, DiscoverySymbols.SupportsSelfCalibration, true);
            // A second helper comes from the same builder. This one creates the connector process
            // and sets its direction, but it does not attach the connector to the device.
            IConnectorHighLevelHelper hostConnector = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector kind is written as one "{namespace}LocalName" string, which XName.Get
            // splits into a namespace and a local name. The display name comes from
            // UsbConnectorCatalogItem, and the last argument is the literal "USB".
            IProcess usbConnector2 = hostConnector.CreateInstance(XName.Get("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector"), UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set on the new connector before it is attached, and the device side
            // is marked as Provider.
            hostConnector.SetConnectorDirection(usbConnector2, ConnectorDirection.Provider);
            // The connector is linked to the root only at this point, and through the device
            // helper rather than the connector helper that created it.
            directoryBuilder.AddConnector(deviceRoot, usbConnector2);
        }
    }    
}

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel {
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    //-------------------------------------------------------------------------------------
    /// <summary>
    /// The Catalog Item that exports this Hardware Type.
    /// Clients should consume <see cref="GALTAVO6218_7272CatalogItem.Name"/> to refer to this Hardware Type.
    /// </summary>
    //-------------------------------------------------------------------------------------
    [ExportItemToCatalog(typeof(GALTAVO6218_7272CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareDetectionMetadata(HardwareDetection.Unproven)]
    [WithHardwareIdentifierMetadata(2, 14627, 29298)]
    public class GALTAVO6218_7272CatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Expanded name of the Hardware Type exported by this Catalog Item.
        /// </summary>
        public static readonly XName Name = XName.Get(@"GALTAVO6218_7272", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds the Catalog Item.</summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The build follows the same steps as the sixteen-channel device. Only the channel and
            // line lists are longer, and the root uses this class's own local name.
            var directoryBuilder = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The third argument repeats the local part of Name, "GALTAVO6218_7272". Keep the two in
            // step.
            IProcess deviceRoot = directoryBuilder.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, @"GALTAVO6218_7272");
            builder.SetValue(deviceRoot, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { @"NationalInstruments.InstrumentFramework.AnalogInput", @"NationalInstruments.InstrumentFramework.AnalogOutput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterInput", @"NationalInstruments.InstrumentFramework.CounterOutput", @"NationalInstruments.InstrumentFramework.DigitalInput", @"NationalInstruments.InstrumentFramework.DigitalOutput" });
            // There are thirty-two analog input names, again in string order, for example "ai19",
            // then "ai2", then "ai20".
            builder.SetValue(deviceRoot, DAQmxSymbols.AIChannels, new string[] { @"ai0", @"ai1", @"ai10", @"ai11", @"ai12", @"ai13", @"ai14", @"ai15", @"ai16", @"ai17", @"ai18", @"ai19", @"ai2", @"ai20", @"ai21", @"ai22", @"ai23", @"ai24", @"ai25", @"ai26", @"ai27", @"ai28", @"ai29", @"ai3", @"ai30", @"ai31", @"ai4", @"ai5", @"ai6", @"ai7", @"ai8", @"ai9" });
            // The internal channel list is the same fourteen entries as the sixteen-channel
            // device. It names only ai0 and ai8 among the analog inputs.
            builder.SetValue(deviceRoot, DAQmxSymbols.AIInternalChannels, new string[] { @"_ai0_vs_calSrcHi", @"_ai8_vs_calSrcHi", @"_aignd_vs_aignd", @"_aignd_vs_aisense", @"_aignd_vs_calSrcHi", @"_ao0_vs_aognd", @"_ao1_vs_aognd", @"_boardTempSensor_vs_aignd", @"_calSrcHi_vs_aignd", @"_calSrcHi_vs_calSrcHi", @"_calSrcLo_vs_aignd", @"_calSrcMid_vs_aignd", @"_calref_vs_aignd", @"_calref_vs_calSrcHi" });
            builder.SetValue(deviceRoot, DAQmxSymbols.AOChannels, new string[] { @"ao0", @"ao1" });
            builder.SetValue(deviceRoot, DAQmxSymbols.CIChannels, new string[] { @"ctr0", @"ctr1" });
            builder.SetValue(deviceRoot, DAQmxSymbols.COChannels, new string[] { @"ctr0", @"ctr1", @"freqout" });
            // Each digital port has eight lines here, line0 through line7, instead of four.
            builder.SetValue(deviceRoot, DAQmxSymbols.DILines, new string[] { @"port0/line0", @"port0/line1", @"port0/line2", @"port0/line3", @"port0/line4", @"port0/line5", @"port0/line6", @"port0/line7" });
            builder.SetValue(deviceRoot, DAQmxSymbols.DIPorts, new string[] { @"port0" });
            builder.SetValue(deviceRoot, DAQmxSymbols.DOLines, new string[] { @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7" });
            builder.SetValue(deviceRoot, DAQmxSymbols.DOPorts, new string[] { @"port1" });
            // The power-up lines again equal DOLines, now eight entries on port1.
            builder.SetValue(deviceRoot, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { @"port1/line0", @"port1/line1", @"port1/line2", @"port1/line3", @"port1/line4", @"port1/line5", @"port1/line6", @"port1/line7" });
            // Eight Low values match the eight lines above, one per position.
            builder.SetValue(deviceRoot, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low, DigitalPowerUpStatesEnum.Low });
            builder.SetValue(deviceRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(deviceRoot, DiscoverySymbols.SupportedResetModes, (Int32)HardwareResetMode.SoftwareResetNeeded);
            builder.SetValue(deviceRoot, DiscoverySymbols.SupportedSelfTestModes, (Int32)HardwareTestMode.SelfTestNotSupported);
            builder.SetValue(deviceRoot, DiscoverySymbols.SupportsSelfCalibration, true);
            IConnectorHighLevelHelper hostConnector = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The USB connector is created, given a direction and attached in the same order as
            // for the other device.
            IProcess usbConnector2 = hostConnector.CreateInstance(XName.Get("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector"), UsbConnectorCatalogItem.DisplayName, "USB");
            hostConnector.SetConnectorDirection(usbConnector2, ConnectorDirection.Provider);
            directoryBuilder.AddConnector(deviceRoot, usbConnector2);
        }
    }    
}

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel {
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    //-------------------------------------------------------------------------------------
    /// <summary>
    /// The Catalog Item that exports this Hardware Type.
    /// Clients should consume <see cref="NIPXI4461_7273CatalogItem.Name"/> to refer to this Hardware Type.
    /// </summary>
    //-------------------------------------------------------------------------------------
    [ExportItemToCatalog(typeof(NIPXI4461_7273CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithModuleMetadata(typeof(Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareDetectionMetadata(HardwareDetection.Unproven)]
    [WithHardwareIdentifierMetadata(1, 4243, 29299)]
    public class NIPXI4461_7273CatalogItem : ICatalogItemExport<DSAPXIModuleKind>
    {
        /// <summary>
        /// Expanded name of the Hardware Type exported by this Catalog Item.
        /// </summary>
        public static readonly XName Name = XName.Get(@"NIPXI4461_7273", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds the Catalog Item.</summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // A PXI module uses the module helper instead of the device helper, and that helper
            // also handles the slot connector at the end.
            var moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // This CreateRoot takes two more arguments than the device form, null and 1. The third
            // argument is the local part of Name, so it must change together with Name.
            IProcess moduleRoot = moduleBuilder.CreateRoot(DSAPXIModuleKind.Name, LocalizedStrings.PXISoundAndVibrationModule, @"NIPXI4461_7273", null, 1);
            // Only analog input and analog output panels are listed. That matches the properties
            // set below, which have no counter, digital or internal channel lists.
            builder.SetValue(moduleRoot, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { @"NationalInstruments.InstrumentFramework.AnalogInput", @"NationalInstruments.InstrumentFramework.AnalogOutput" });
            // There are two analog inputs and two analog outputs, each listed in name order.
            builder.SetValue(moduleRoot, DAQmxSymbols.AIChannels, new string[] { @"ai0", @"ai1" });
            builder.SetValue(moduleRoot, DAQmxSymbols.AOChannels, new string[] { @"ao0", @"ao1" });
            // Reset, self-test and self-calibration use the same values and the same Int32 casts
            // as the USB devices.
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportedResetModes, (Int32)HardwareResetMode.SoftwareResetNeeded);
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportedSelfTestModes, (Int32)HardwareTestMode.SelfTestNotSupported);
            builder.SetValue(moduleRoot, DiscoverySymbols.SupportsSelfCalibration, true);
            // The module is attached through a SlotConnectorInfo that names the slot "PXI" and
            // gives the connector kind as an expanded name. Unlike the USB devices, this needs no
            // separate connector helper and no direction call.
            moduleBuilder.AddModuleConnector(moduleRoot, new SlotConnectorInfo(@"PXI", XName.Get(@"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector")));
        }
    }    
}

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel {
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    //-------------------------------------------------------------------------------------
    /// <summary>
    /// The Catalog Item that exports this Hardware Type.
    /// Clients should consume <see cref="NITB2708_7277CatalogItem.Name"/> to refer to this Hardware Type.
    /// </summary>
    //-------------------------------------------------------------------------------------
    [ExportItemToCatalog(typeof(NITB2708_7277CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareDetectionMetadata(HardwareDetection.KnownDriverApi)]
    [WithHardwareIdentifierMetadata(13, 4243, 29303)]
    [WithAccessoryMetadata("TB Requires SSeries PXI HD68 4AI/2AO")]
    public class NITB2708_7277CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Expanded name of the Hardware Type exported by this Catalog Item.
        /// </summary>
        public static readonly XName Name = XName.Get(@"NITB2708_7277", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds the Catalog Item.</summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Accessories use the accessory helper. The local keeps the name directoryBuilder used
            // by the devices, but its type is IAccessoryHighLevelHelper.
            var directoryBuilder = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // The root is created under DAQAccessoryKind with the DAQAccessory display string and
            // this class's local name.
            IProcess deviceRoot = directoryBuilder.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, @"NITB2708_7277");
            // The accessory is marked as needing no reset, where the devices are marked as needing
            // a software reset.
            builder.SetValue(deviceRoot, DiscoverySymbols.SupportedResetModes, (Int32)HardwareResetMode.NoResetNeeded);
            // The accessory is marked as needing no self-test, a value the devices do not use.
            builder.SetValue(deviceRoot, DiscoverySymbols.SupportedSelfTestModes, (Int32)HardwareTestMode.NoSelfTestNeeded);
            // Self-calibration is false. After this the accessory Build sets no channel lists,
            // front panels or connectors.
            builder.SetValue(deviceRoot, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }    
}

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel {
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    //-------------------------------------------------------------------------------------
    /// <summary>
    /// The Catalog Item that exports this Hardware Type.
    /// Clients should consume <see cref="NITB2709_7278CatalogItem.Name"/> to refer to this Hardware Type.
    /// </summary>
    //-------------------------------------------------------------------------------------
    [ExportItemToCatalog(typeof(NITB2709_7278CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareDetectionMetadata(HardwareDetection.KnownDriverApi)]
    [WithHardwareIdentifierMetadata(13, 4243, 29304)]
    [WithAccessoryMetadata("TB Requires SSeries PXI HD68 8AI")]
    public class NITB2709_7278CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        /// <summary>
        /// Expanded name of the Hardware Type exported by this Catalog Item.
        /// </summary>
        public static readonly XName Name = XName.Get(@"NITB2709_7278", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds the Catalog Item.</summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // This Build matches the other accessory step for step. Only the local name passed to
            // CreateRoot differs.
            var directoryBuilder = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // The third argument is the local part of this class's Name and must stay in step with
            // it.
            IProcess deviceRoot = directoryBuilder.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, @"NITB2709_7278");
            // Reset and self-test values match the other accessory, both stored as Int32.
            builder.SetValue(deviceRoot, DiscoverySymbols.SupportedResetModes, (Int32)HardwareResetMode.NoResetNeeded);
            builder.SetValue(deviceRoot, DiscoverySymbols.SupportedSelfTestModes, (Int32)HardwareTestMode.NoSelfTestNeeded);
            // Self-calibration is false, and this is the last property the accessory sets.
            builder.SetValue(deviceRoot, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }    
}
