/*
 * Registers hardware entries with a system-design catalog: one C Series voltage-output module, two
 * PXIe signal-conditioning accessories and one USB multifunction device. Each class's Build method
 * follows the same path. It gets a kind-specific high-level helper from the builder and calls
 * CreateRoot to make a root process. It then stores capability values on that root through
 * builder.SetValue, and in two classes it also attaches a connector. No state is shared between
 * the classes. Within a Build, the root process must exist before any value or connector is
 * attached to it, so CreateRoot always comes first.
 */
using NationalInstruments;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The LicenseIdentifier part metadata carries the same two GUID strings on all four classes in
    /// this file; only their order changes on the USB device class.
    /// </summary>
    [global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new object[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [ExportItemToCatalog(typeof(NI9269_74E6CatalogItem), AccessModifier = CatalogAccessModifier.Published)]
    [WithHardwareIdentifierMetadata(9, 4243, 29926)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9269_74E6CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // Builds the module entry in this order: create the root, set one soft front panel and
        // four AO channels, set three discovery values, add the slot connector, then add FPGA
        // content if the helper decides to.
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper is the one that provides the CreateRoot overload with a trailing
            // integer and the AddModuleConnector call used below.
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument must stay equal to the local name of the static Name field. The
            // null and 1 arguments are passed through unchanged.
            IProcess rootProcess = moduleHighLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageOutputModule, "NI9269_74E6", null, 1);

            {
                // There is only one front panel here, analog output, because this module declares
                // AO channels and no input or digital lists.
                builder.SetValue<IEnumerable<string>>(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{
            "NationalInstruments.InstrumentFramework.AnalogOutput"});
            }
            {
                // Four analog output channel names, ao0 to ao3. These are the only channel names
                // this module declares.
                builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.AOChannels, new string[]{
            "ao0",
            "ao1",
            "ao2",
            "ao3"});
            }
            {
                // This module sets 1 for both reset and self-test modes, while the two accessories
                // below set 0.
                builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            }
            {
                builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            }
            {
                // Self-calibration is off here; of the four classes, only the USB device sets it
                // to true.
                builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, false);
            }
            // The XName local name "CompactDAQDefinition" matches the
            // CompactDAQDefinitionCatalogItem type named in WithModuleMetadata on this class, so
            // the slot connector and the module metadata point at the same definition.
            moduleHighLevelHelper.AddModuleConnector(rootProcess, new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
            // The FPGA helper wraps the same builder, so whatever it adds goes onto this root. It
            // must run after the connector is attached because it is the last step of Build.
            var fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // The identifier "NI_9269" has a different form from "NI9269_74E6" used for
            // CreateRoot, and both strings are passed exactly as written. The display name is the
            // same localized string given to CreateRoot.
            fpgaHelper.ConditionalAddFpgaContent(rootProcess, "NI_9269", LocalizedStrings.CSeriesVoltageOutputModule);


        }

        // The local name equals the identifier string passed to CreateRoot. The namespace is
        // shared by all four classes and by the slot connector name above.
        public static readonly XName Name = XName.Get("NI9269_74E6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// These are the same two license GUID strings, in the same order, as on the module class.
    /// </summary>
    [global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new object[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [ExportItemToCatalog(typeof(NITB4300B_74EFCatalogItem), AccessModifier = CatalogAccessModifier.Published)]
    [WithHardwareIdentifierMetadata(13, 4243, 29935)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithAccessoryMetadata("PXIe SC 8-chan chan-to-chan isolation")]
    public class NITB4300B_74EFCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Builds a bare accessory entry. It creates the root through the accessory helper, whose
        // CreateRoot takes one argument fewer than the module helper's, then sets three discovery
        // values. It adds no channel lists and no connectors.
        public void Build(ICatalogItemBuilder builder)
        {
            IAccessoryHighLevelHelper accessoryHighLevelHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            IProcess rootProcess = accessoryHighLevelHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4300B_74EF", null);

            {
                // Both accessories set 0 for reset and self-test modes, where the module and the
                // USB device set 1.
                builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 0);
            }
            {
                builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 0);
            }
            {
                builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, false);
            }


        }

        // Must keep the same local name as the CreateRoot identifier "NITB4300B_74EF".
        public static readonly XName Name = XName.Get("NITB4300B_74EF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// This license metadata is identical to the previous accessory's.
    /// </summary>
    [global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new object[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [ExportItemToCatalog(typeof(NITB4330_74F0CatalogItem), AccessModifier = CatalogAccessModifier.Published)]
    [WithHardwareIdentifierMetadata(13, 4243, 29936)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithAccessoryMetadata("PXIe SC 8-chan bridge")]
    public class NITB4330_74F0CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // This Build differs from the previous accessory's only in the identifier string, so a
        // change to one accessory's discovery values usually has to be repeated in the other.
        public void Build(ICatalogItemBuilder builder)
        {
            IAccessoryHighLevelHelper accessoryHighLevelHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            // The identifier "NITB4330_74F0" must match the local name of Name below.
            IProcess rootProcess = accessoryHighLevelHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4330_74F0", null);

            {
                builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 0);
            }
            {
                builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 0);
            }
            {
                builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, false);
            }


        }

        // The local name mirrors the identifier given to CreateRoot in Build.
        public static readonly XName Name = XName.Get("NITB4330_74F0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// These are the same two license GUIDs as the other classes, listed in reverse order.
    /// </summary>
    [global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new object[]
    {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}"
    })]
    [ExportItemToCatalog(typeof(GALTAVO6343_74F7CatalogItem), AccessModifier = CatalogAccessModifier.Published)]
    [WithHardwareIdentifierMetadata(2, 14627, 29943)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    public class GALTAVO6343_74F7CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // Builds the fullest entry. It sets soft front panels, lists for every channel type, the
        // digital power-up data and the discovery flags, then creates a USB connector and attaches
        // it to the root.
        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // This CreateRoot takes four arguments, like the accessory helper's, and uses the
            // localized multifunction display name.
            IProcess rootProcess = deviceHighLevelHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6343_74F7", null);

            {
                // There are seven entries, and CounterInput appears twice; the array is stored
                // exactly as written.
                builder.SetValue<IEnumerable<string>>(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{
            "NationalInstruments.InstrumentFramework.AnalogInput",
            "NationalInstruments.InstrumentFramework.AnalogOutput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterInput",
            "NationalInstruments.InstrumentFramework.CounterOutput",
            "NationalInstruments.InstrumentFramework.DigitalInput",
            "NationalInstruments.InstrumentFramework.DigitalOutput"});
            }
            {
                // The 32 analog input names ai0 to ai31 are listed in string order, not numeric
                // order, so ai10 follows ai1 and ai2 comes after ai19.
                builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.AIChannels, new string[]{
            "ai0",
            "ai1",
            "ai10",
            "ai11",
            "ai12",
            "ai13",
            "ai14",
            "ai15",
            "ai16",
            "ai17",
            "ai18",
            "ai19",
            "ai2",
            "ai20",
            "ai21",
            "ai22",
            "ai23",
            "ai24",
            "ai25",
            "ai26",
            "ai27",
            "ai28",
            "ai29",
            "ai3",
            "ai30",
            "ai31",
            "ai4",
            "ai5",
            "ai6",
            "ai7",
            "ai8",
            "ai9"});
            }
            {
                // These are 16 internal analog input names. All start with an underscore and are
                // kept in a separate symbol from the user-visible AI channels.
                builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.AIInternalChannels, new string[]{
            "_ai0_vs_calSrcHi",
            "_ai8_vs_calSrcHi",
            "_aignd_vs_aignd",
            "_aignd_vs_aisense",
            "_aignd_vs_aisense2",
            "_aignd_vs_calSrcHi",
            "_ao0_vs_aognd",
            "_ao1_vs_aognd",
            "_ao2_vs_aognd",
            "_ao3_vs_aognd",
            "_boardTempSensor_vs_aignd",
            "_calSrcHi_vs_aignd",
            "_calSrcHi_vs_calSrcHi",
            "_calSrcMid_vs_aignd",
            "_calref_vs_aignd",
            "_calref_vs_calSrcHi"});
            }
            {
                // The four AO names are the same as on the C Series module.
                builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.AOChannels, new string[]{
            "ao0",
            "ao1",
            "ao2",
            "ao3"});
            }
            {
                // The counter input names ctr0 to ctr3 are reused in the output list below, which
                // adds "freqout" for five entries.
                builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.CIChannels, new string[]{
            "ctr0",
            "ctr1",
            "ctr2",
            "ctr3"});
            }
            {
                builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.COChannels, new string[]{
            "ctr0",
            "ctr1",
            "ctr2",
            "ctr3",
            "freqout"});
            }
            {
                // There are 48 digital input lines: 32 on port0, then 8 each on port1 and port2
                // (32 + 8 + 8 = 48). Like the AI list, port0 is in string order.
                builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.DILines, new string[]{
            "port0/line0",
            "port0/line1",
            "port0/line10",
            "port0/line11",
            "port0/line12",
            "port0/line13",
            "port0/line14",
            "port0/line15",
            "port0/line16",
            "port0/line17",
            "port0/line18",
            "port0/line19",
            "port0/line2",
            "port0/line20",
            "port0/line21",
            "port0/line22",
            "port0/line23",
            "port0/line24",
            "port0/line25",
            "port0/line26",
            "port0/line27",
            "port0/line28",
            "port0/line29",
            "port0/line3",
            "port0/line30",
            "port0/line31",
            "port0/line4",
            "port0/line5",
            "port0/line6",
            "port0/line7",
            "port0/line8",
            "port0/line9",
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
            }
            {
                // The three port names are the prefixes used by every line name in the DI list.
                builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.DIPorts, new string[]{
            "port0",
            "port1",
            "port2"});
            }
            {
                // The DO line list has the same 48 entries, in the same order, as the DI line
                // list.
                builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.DOLines, new string[]{
            "port0/line0",
            "port0/line1",
            "port0/line10",
            "port0/line11",
            "port0/line12",
            "port0/line13",
            "port0/line14",
            "port0/line15",
            "port0/line16",
            "port0/line17",
            "port0/line18",
            "port0/line19",
            "port0/line2",
            "port0/line20",
            "port0/line21",
            "port0/line22",
            "port0/line23",
            "port0/line24",
            "port0/line25",
            "port0/line26",
            "port0/line27",
            "port0/line28",
            "port0/line29",
            "port0/line3",
            "port0/line30",
            "port0/line31",
            "port0/line4",
            "port0/line5",
            "port0/line6",
            "port0/line7",
            "port0/line8",
            "port0/line9",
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
            }
            {
                // The DO ports are the same three names as the DI ports.
                builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.DOPorts, new string[]{
            "port0",
            "port1",
            "port2"});
            }
            {
                // These are the same 48 lines as the DO list but in numeric order, so port0/line2
                // directly follows port0/line1.
                builder.SetValue<IReadOnlyList<string>>(rootProcess, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{
            "port0/line0",
            "port0/line1",
            "port0/line2",
            "port0/line3",
            "port0/line4",
            "port0/line5",
            "port0/line6",
            "port0/line7",
            "port0/line8",
            "port0/line9",
            "port0/line10",
            "port0/line11",
            "port0/line12",
            "port0/line13",
            "port0/line14",
            "port0/line15",
            "port0/line16",
            "port0/line17",
            "port0/line18",
            "port0/line19",
            "port0/line20",
            "port0/line21",
            "port0/line22",
            "port0/line23",
            "port0/line24",
            "port0/line25",
            "port0/line26",
            "port0/line27",
            "port0/line28",
            "port0/line29",
            "port0/line30",
            "port0/line31",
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
            }
            {
                // There are 48 High values, the same count as the 48 lines set just above.
                builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(rootProcess, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High,
            DigitalPowerUpStatesEnum.High});
            }
            {
                // This flag is set only here; no other class in the file stores power-up line
                // data.
                builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            }
            {
                // Reset and self-test modes are 1, the same as on the C Series module.
                builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            }
            {
                builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            }
            {
                // This is the only class in the file that sets self-calibration to true.
                builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            }
            // The connector helper is separate from the device helper: it creates and configures
            // the connector, and the device helper attaches it.
            IConnectorHighLevelHelper connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector name uses a common SystemDesigner namespace, not the plugin namespace
            // shared by the four Name fields. The display name comes from UsbConnectorCatalogItem.
            IProcess usbConnector = connectorHighLevelHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set on the new connector before AddConnector attaches it to the
            // root.
            connectorHighLevelHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Upstream);
            // The connector is attached with the device helper's AddConnector, while the C Series
            // module uses AddModuleConnector with slot information.
            deviceHighLevelHelper.AddConnector(rootProcess, usbConnector);



        }

        // The local name must equal the "GALTAVO6343_74F7" string passed to CreateRoot.
        public static readonly XName Name = XName.Get("GALTAVO6343_74F7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
