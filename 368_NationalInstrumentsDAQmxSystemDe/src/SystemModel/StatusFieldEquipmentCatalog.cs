/*
 * Describes five pieces of hardware (one PXI module, two accessories and two USB devices) as items
 * for the system-model catalog, using the class attributes for export, detection, identifier and
 * license metadata. Each class pairs a static XName with a Build method. Build asks the builder
 * for a high-level helper suited to the item's kind and uses it to create a root element from the
 * kind's name, a localized display string and the item's identifier text. It then writes
 * capability values onto that root through builder.SetValue, keyed by DAQmx, discovery and
 * soft-front-panel symbols. The root must exist before any SetValue, connector or slot call, since
 * every one of them takes it as its target.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    #region Hardware Equipment

    /// <summary>
    /// The module metadata ties this item to PxiHybridConnectorCatalogItem, and detection is PnP,
    /// unlike the two accessories below, which use Connection detection.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6230_7177CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.PnP)]
    [WithHardwareIdentifierMetadata(1, 4243, 29047)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIPXI6230_7177CatalogItem : ICatalogItemExport<MSeriesPXIModuleKind>
    {
        // Qualified name in the plugin's system-model namespace; its local part is the same text
        // this class passes as the last CreateRoot argument.
        public static readonly XName Name = XName.Get("NIPXI6230_7177", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper is the one that can add module connectors and accessory slots,
            // which the last two calls of this method need.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var root = helper.CreateRoot(MSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6230_7177");

            // Front-panel identifiers are plain type-name strings, so they are not checked when
            // compiled and must match exactly what the panel side registers.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { 
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // Eight analog inputs, ai0 through ai7; the internal calibration and sensor paths are
            // kept in their own list on the next line rather than mixed in here.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_ao2_vs_aognd", "_ao3_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1", "ao2", "ao3" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1" });
            // Counter output lists freqout in addition to the two counters that also appear as
            // counter inputs.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "freqout" });
            // Input lines all sit on port0 (six lines) and output lines all sit on port1 (four
            // lines), so each direction gets exactly one port in the port lists.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port1" });

            // This list and DigitalPowerUpStates both hold four entries in the same order as the
            // port1 output lines, so entry i of one pairs with entry i of the other; adding a line
            // means adding a state at the same position.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[] { "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate,  DigitalPowerUpStatesEnum.Tristate,  DigitalPowerUpStatesEnum.Tristate,  DigitalPowerUpStatesEnum.Tristate });
            // Marks the power-up state values above as supported for this module; the USB devices
            // below set no power-up values at all.
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

            // Reset and self-test mode values are 1 here, while the accessories set 0;
            // self-calibration is enabled only on this module.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // The slot connector's type name sits in a PXI framework namespace, different from the
            // plugin namespace used for Name.
            helper.AddModuleConnector(root, new SlotConnectorInfo("PXI", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));

            // Adds one accessory slot, Connector0 at index 0, listing two accepted accessory names
            // and a localized label.
            helper.AddAccessorySlot(root, "Connector0", 0, new[] { "37-Pin TB", "37-Pin TB PXI" }, LocalizedStrings.Connector0);
        }
    }

    /// <summary>
    /// Connection detection and two license identifiers; the order of the two GUIDs here is the
    /// reverse of the one on NITB2706_7179CatalogItem.
    /// </summary>
    [ExportItemToCatalog(typeof(NIBNC2115_7178CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithAccessoryMetadata("68-Pin Extended AI")] // this must match the name of the 68-Pin TB connector on X-series devices
    [WithHardwareDetectionMetadata(HardwareDetection.Connection)]
    [WithHardwareIdentifierMetadata(13, 4243, 29048)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NIBNC2115_7178CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Local part matches the identifier text passed to CreateRoot below.
        public static readonly XName Name = XName.Get("NIBNC2115_7178", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            // The accessory helper creates a DAQAccessoryKind root; no channels, connectors or
            // slots are added, so only the discovery values below describe this item.
            var helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            var root = helper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NIBNC2115_7178");

            // Zero reset and self-test modes and no self-calibration.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// Same shape as NIBNC2115_7178CatalogItem, differing only in accessory name, identifier values
    /// and license order.
    /// </summary>
    [ExportItemToCatalog(typeof(NITB2706_7179CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithAccessoryMetadata("TB Requires PXI VHDCI")]
    [WithHardwareDetectionMetadata(HardwareDetection.Connection)]
    [WithHardwareIdentifierMetadata(13, 4243, 29049)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class NITB2706_7179CatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
        // Local part matches the identifier text passed to CreateRoot below.
        public static readonly XName Name = XName.Get("NITB2706_7179", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            // Build is identical in structure to the previous accessory, so both need the same
            // change if accessory values gain new symbols.
            var helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            var root = helper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB2706_7179");

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 0);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }

    /// <summary>
    /// A USB device detected by PnP with a single license identifier.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6008_717ACatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareDetectionMetadata(HardwareDetection.PnP)]
    [WithHardwareIdentifierMetadata(2, 14627, 29050)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class GALTAVO6008_717ACatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        public static readonly XName Name = XName.Get("GALTAVO6008_717A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is used instead of the module helper because this item attaches
            // through a USB connector rather than a PXI slot.
            var helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            var root = helper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6008_717A");

            // Five front panels; there is no counter output panel because no COChannels value is
            // set for this device.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { 
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // Eight analog inputs, two analog outputs and one counter input.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0" });
            // Twelve lines over two ports, eight on port0 and four on port1; the output list below
            // repeats the same twelve, so every line is listed as usable in both directions.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1" });
            // Reset and self-test modes are 1 as on the module, but self-calibration is false.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // Connector helper obtained separately because connector creation and direction live
            // on it, not on the device helper.
            var connHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Builds a USB connector instance from the common system-model namespace, reusing
            // UsbConnectorCatalogItem's display name and labelled USB.
            var usbConnector = connHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            
            // Direction is set to Target before the connector is attached to the root on the next
            // line.
            connHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Target);
            helper.AddConnector(root, usbConnector);
        }
    }

    /// <summary>
    /// Same layout as GALTAVO6008_717ACatalogItem; only the last identifier value, the name and the
    /// identifier text differ.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6009_717BCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareDetectionMetadata(HardwareDetection.PnP)]
    [WithHardwareIdentifierMetadata(2, 14627, 29051)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class GALTAVO6009_717BCatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
    {
        /// <summary>
        /// Local part matches the identifier text passed to CreateRoot below.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6009_717B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        public void Build(ICatalogItemBuilder builder)
        {
            // Channels, lines, ports and discovery values below repeat the previous device's
            // values exactly.
            var helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            var root = helper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6009_717B");

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { 
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] { "ctr0" });
            builder.SetValue(root, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] { "port0", "port1" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] { "port0", "port1" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // The USB connector is created, given Target direction and attached in the same order
            // as in GALTAVO6008_717ACatalogItem.
            var connHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            var usbConnector = connHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            connHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Target);
            helper.AddConnector(root, usbConnector);
        }
    }

    #endregion
}
