/*
 * Registers three catalog entries of the XSeriesUSBDeviceKind kind. Each is a class whose Build
 * method describes one device model to an ICatalogItemBuilder. Every Build follows the same path:
 * get a device helper, create the root process, and set channel, line, port, front-panel,
 * power-up, reset, self-test and calibration values on that root through SetValue. It then creates
 * a USB connector through a connector helper, marks it as provided and adds it to the root. The
 * three Build bodies set identical values and differ only in the model string given to CreateRoot,
 * and the classes share no state.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The attributes make the class discoverable. ExportItemToCatalog names this same type as the
    /// export with Public access, and the hardware identifier and detection metadata go with it. A
    /// copied class must change its own typeof and identifier, or it would export under this type.
    /// </summary>
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x7561)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(exportType: typeof(GALTAVO635632MS_7561CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class GALTAVO635632MS_7561CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // The qualified name of this item. Its local part is the same string passed to CreateRoot
        // below, and the two are kept equal in every class here.
        public static readonly XName Name = XName.Get("GALTAVO635632MS_7561", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Returns nothing, so every result is written into the builder. The root must exist before
        // values are set on it, and the connector must be created and given its direction before
        // it is added.
        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // Creates the root under XSeriesUSBDeviceKind.Name with the localized multifunction
            // I/O label and the model string, passing null as the last argument. Every later
            // SetValue and AddConnector call targets this returned root.
            IProcess root = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO635632MS_7561", null);

            // Eight analog inputs, ai0 to ai7, and below them two analog outputs. The names are
            // plain strings, so each entry is written out rather than generated.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7"});
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1"});
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3"});
            // Counter outputs reuse the four counter-input names and add freqout, giving five
            // entries against four.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout"});
            // Digital lines are named port/line: three ports of eight lines each, 24 entries from
            // port0/line0 to port2/line7. The DO line and port lists below repeat these exact
            // names.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // Holds the port prefixes used in the line list above, port0 to port2.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2"});
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2"});

            // Panels are named by fully qualified strings rather than type references, so a
            // misspelled entry is not caught at compile time.
            builder.SetValue(root, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            
            // The same 24 port/line names as DILines. DigitalPowerUpStates on the next line is
            // matched to this list by position.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Twenty-four High entries, one per listed line. For example, index 8 gives
            // port1/line0 the High state. Adding or removing a line means changing both arrays at
            // the same position.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as int casts of their enums, not as enum
            // values, so readers of these symbols get the numeric value.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)HardwareResetMode.DeepReset);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.DeviceSpecificSelfTest);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);


            // The connector helper comes from the same builder and is fetched only after all
            // device values are set.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // The connector kind is a string in the {namespace}localname form used by XName. It is
            // paired with UsbConnectorCatalogItem's display name and the instance name USB.
            IProcess connector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            
            // The direction is set on the connector while it is still detached from the root.
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Provide);

            // Attaching the connector is the last step, and Build does nothing with it afterwards.
            deviceHelper.AddConnector(root, connector);
        }
    }

    /// <summary>
    /// A second entry with the same device content. Its hardware identifier differs in the last
    /// argument, and its catalog access is Protected rather than Public.
    /// </summary>
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x7562)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(exportType: typeof(GALTAVO635632MSRTSI_7562CatalogItem), AccessModifier = CatalogAccessModifier.Protected)]
    public class GALTAVO635632MSRTSI_7562CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // The local name carries RTSI and the 7562 suffix, matching the string given to CreateRoot
        // below.
        public static readonly XName Name = XName.Get("GALTAVO635632MSRTSI_7562", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Same build sequence as the first class. Nothing shares these arrays between classes, so
        // a change to any list here has to be copied to the other two to keep them consistent.
        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // Only this model string differs from the root created in the first class.
            IProcess root = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO635632MSRTSI_7562", null);

            // Analog inputs and outputs are the same eight and two names as in the first class.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // Five counter outputs again: the four counters plus freqout.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // The same 24-line layout of three ports by eight lines.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });

            // The same front-panel name strings as the first class, in the same order.
            builder.SetValue(root, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Index-matched to the 24 power-up lines above, all High.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The same int-cast reset and self-test modes as the first class.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)HardwareResetMode.DeepReset);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.DeviceSpecificSelfTest);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);


            // The connector is built only after every device value has been set.
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // The same connector kind string, display name and USB instance name as the other
            // classes.
            IProcess connector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");

            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Provide);

            // Final step, after the connector's direction is set.
            deviceHelper.AddConnector(root, connector);
        }
    }

    /// <summary>
    /// The third entry, with Public access again and its own last identifier value.
    /// </summary>
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x7563)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(exportType: typeof(GALTAVO635664MS_7563CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    public class GALTAVO635664MS_7563CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        // The local name has 64 where the others have 32, and it matches the string passed to
        // CreateRoot below.
        public static readonly XName Name = XName.Get("GALTAVO635664MS_7563", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Same sequence and same values as the other two Build methods.
        public void Build(ICatalogItemBuilder builder)
        {
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // The model string is the only difference from the other roots.
            IProcess root = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO635664MS_7563", null);

            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // The same 24 digital input line names as in both other classes.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });

            // The same front-panel strings as the other two classes.
            builder.SetValue(root, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Pairs by position with the power-up line list above: 24 lines, 24 High values.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[] { DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are again stored as their int values.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)HardwareResetMode.DeepReset);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.DeviceSpecificSelfTest);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);


            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // The connector kind is passed as a string, not an XName, in the same
            // {namespace}localname form.
            IProcess connector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");

            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Provide);

            // Adding the connector completes the root, and Build returns with everything held by
            // the builder.
            deviceHelper.AddConnector(root, connector);
        }
    }
}
