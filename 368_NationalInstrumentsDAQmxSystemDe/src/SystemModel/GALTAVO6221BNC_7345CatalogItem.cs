/*
 * Describes one USB M Series multifunction I/O device model, GALTAVO6221BNC_7345, as a catalog
 * item for the system designer. The class attributes register it in the catalog and attach
 * hardware-detection metadata. When the builder runs Build, it creates a root device entry and
 * sets static capability values on it: soft front panels, analog, counter and digital channel
 * names, digital power-up settings, and discovery options. Build then creates one USB connector
 * and attaches it to that root. All the data is fixed literals, so the model's capabilities can
 * only be changed by editing these lists.
 */
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Scan;
using NationalInstruments.SystemModel.Symbols;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// MEF-style metadata: the export attribute publishes this type to the catalog with public
    /// access, and the hardware attributes carry the identifier triple and self-identifying
    /// detection used when matching this item to hardware.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [ExportItemToCatalog(typeof(GALTAVO6221BNC_7345CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 14627, 29509)]
    [WithHardwareDetectionMetadata(HardwareDetection.SelfIdentifying)]
    public class GALTAVO6221BNC_7345CatalogItem :
        ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// The local name here is the same text as the literal passed to CreateRoot below, but
        /// nothing in code ties the two together, so a rename must change both.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6221BNC_7345", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// The root must be created first, because every later SetValue and AddConnector call
        /// targets the rootProcess it returns.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is created with the M Series USB device kind, a localized generic caption,
            // this model's name string and null for the final argument.
            var rootProcess = deviceHighLevelHelper.CreateRoot(
                MSeriesUSBDeviceKind.Name,
                LocalizedStrings.MultifunctionIODevice,
                "GALTAVO6221BNC_7345",
                null);
            builder.SetValue(rootProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new [] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // The channel names are in text-sort order rather than numeric order, so ai10 through
            // ai15 sit between ai1 and ai2.
            builder.SetValue(rootProcess, DAQmxSymbols.AIChannels, new [] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // Internal channel names begin with an underscore and pair two signals with "_vs_",
            // which keeps them apart from the user-facing ai channels above.
            builder.SetValue(rootProcess, DAQmxSymbols.AIInternalChannels, new [] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_aisense2", "_aignd_vs_calSrcHi", "_ao0_vs_aognd", "_ao1_vs_aognd", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcLo_vs_aignd", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue(rootProcess, DAQmxSymbols.AOChannels, new [] { "ao0", "ao1" });
            builder.SetValue(rootProcess, DAQmxSymbols.CIChannels, new [] { "ctr0", "ctr1" });
            // Counter output includes freqout as well as the two counters listed for counter
            // input.
            builder.SetValue(rootProcess, DAQmxSymbols.COChannels, new [] { "ctr0", "ctr1", "freqout" });
            // Digital lines use "portN/lineM" paths covering ports 0 to 2 with eight lines each,
            // matching the three names in the ports lists.
            builder.SetValue(rootProcess, DAQmxSymbols.DILines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(rootProcess, DAQmxSymbols.DIPorts, new [] { "port0", "port1", "port2" });
            builder.SetValue(rootProcess, DAQmxSymbols.DOLines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(rootProcess, DAQmxSymbols.DOPorts, new [] { "port0", "port1", "port2" });
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStateLines, new [] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // Every entry is Tristate, so with IsDigitalPowerUpStateSupported set true below, each
            // listed line gets the same power-up default.
            builder.SetValue(rootProcess, DAQmxSymbols.DigitalPowerUpStates, new [] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(rootProcess, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // XName.Get with a single string parses the "{namespace}local" form, so this yields
            // the UsbConnector name in the common system-model namespace.
            var name_1 = XName.Get("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector");
            var displayName = UsbConnectorCatalogItem.DisplayName;
            var caption_1 = "USB";
            var instance_1 = connectorHighLevelHelper.CreateInstance(
                name_1,
                displayName,
                caption_1);
            // Marks the device's USB connector as the providing end of the connection before it is
            // attached to the root.
            connectorHighLevelHelper.SetConnectorDirection(instance_1, ConnectorDirection.Provider);
            deviceHighLevelHelper.AddConnector(rootProcess, instance_1);
        }
    }
}
