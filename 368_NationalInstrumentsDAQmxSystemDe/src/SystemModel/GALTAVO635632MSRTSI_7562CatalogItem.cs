/*
 * Describes one multifunction I/O device model for a system-design catalog. Build asks the builder
 * for a device helper and creates a root process of the XSeriesUSBDeviceKind kind. It then stores
 * on that process the supported soft front panels, the analog, counter and digital channel names,
 * the digital power-up settings, and the reset, self-test and self-calibration capabilities. Last,
 * it creates a USB connector process, sets its direction and attaches it to the device. Every
 * value is written against the process that CreateRoot returns, so that call must come first; the
 * class keeps no state between calls and is exported with the ProductSku access modifier.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using DAQmxMetadata = NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exports the DAQmx device model catalog item for GALTAVO635632MSRTSI_7562.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO635632MSRTSI_7562CatalogItem), AccessModifier = CatalogAccessModifier.ProductSku)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithHardwareIdentifierMetadata(2, 14627, 30050)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class GALTAVO635632MSRTSI_7562CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Device Model Name.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO635632MSRTSI_7562", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Device
            IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The string argument equals the local part of the static Name field, but neither is
            // derived from the other, so a rename has to change both literals; the returned
            // process is the target of every SetValue below.
            IProcess deviceProcess = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO635632MSRTSI_7562");
            
            // Soft front panel identifiers are plain strings, so a misspelled one still compiles.
            builder.SetValue(deviceProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // Eight analog input names, ai0 through ai7, numbered from zero with no gaps.
            builder.SetValue(deviceProcess, DAQmxMetadata.AIChannels, new[]
            {
                 "ai0",
                 "ai1",
                 "ai2",
                 "ai3",
                 "ai4",
                 "ai5",
                 "ai6",
                 "ai7"
            });

            // Two analog output names, ao0 and ao1.
            builder.SetValue(deviceProcess, DAQmxMetadata.AOChannels, new[]
            {
                 "ao0",
                 "ao1"
            });

            // Counter input uses the four counters ctr0 to ctr3.
            builder.SetValue(deviceProcess, DAQmxMetadata.CIChannels, new[]
            {
                 "ctr0",
                 "ctr1",
                 "ctr2",
                 "ctr3"
            });

            // Counter output repeats the four counter names from counter input and adds freqout,
            // giving five entries, so a counter name listed in both places is expected.
            builder.SetValue(deviceProcess, DAQmxMetadata.COChannels, new[]
            {
                 "ctr0",
                 "ctr1",
                 "ctr2",
                 "ctr3",
                 "freqout"
            });

            // 24 digital input lines: three ports times eight lines, each written as portN/lineM
            // with both indexes counted from zero, so port1/line0 is entry 8.
            builder.SetValue(deviceProcess, DAQmxMetadata.DILines, new[]
            {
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
                "port2/line7"
            });

            // These port names are exactly the prefixes used in DILines; a new port needs its
            // eight lines added there too.
            builder.SetValue(deviceProcess, DAQmxMetadata.DIPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });

            // Digital output lists the same 24 line names in the same order as DILines, so every
            // line is available in both directions.
            builder.SetValue(deviceProcess, DAQmxMetadata.DOLines, new[]
            {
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
                "port2/line7"
            });

            // Output ports match DIPorts and the prefixes in DOLines.
            builder.SetValue(deviceProcess, DAQmxMetadata.DOPorts, new[]
            {
                "port0",
                "port1",
                "port2"
            });

            // Lines that take a power-up state; this array and DigitalPowerUpStates below are
            // written with the same 24 entries in the same order, so position i here lines up with
            // position i there.
            builder.SetValue(deviceProcess, DAQmxMetadata.DigitalPowerUpStateLines, new[]
            {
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
                "port2/line7"
            });

            // One state per entry of DigitalPowerUpStateLines, all High; changing port2/line7
            // alone means editing the last entry (index 23), and adding or removing a line needs
            // the same change in the line list so the lengths stay equal.
            builder.SetValue(deviceProcess, DAQmxMetadata.DigitalPowerUpStates, new[]
            {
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
                DigitalPowerUpStatesEnum.High
            });
            
            // Set true together with the two power-up arrays above.
            builder.SetValue(deviceProcess, DAQmxMetadata.IsDigitalPowerUpStateSupported, true);

            // The reset mode is stored as an int, hence the cast; its namespace is written out in
            // full because the usings at the top do not import it.
            builder.SetValue(deviceProcess, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            // Self-test mode is stored as an int in the same way, here Basic.
            builder.SetValue(deviceProcess, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            // Self-calibration is a plain boolean flag, not a mode value.
            builder.SetValue(deviceProcess, DiscoverySymbols.SupportsSelfCalibration, true);

            // USB connector
            IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The explicit XName cast parses the {namespace}local string into the connector type
            // name; the display name comes from UsbConnectorCatalogItem and the third argument is
            // the fixed text USB.
            IProcess connectorProcess = connectorHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // Upstream marks the USB connector as the device's link toward the host.
            connectorHelper.SetConnectorDirection(connectorProcess, ConnectorDirection.Upstream);
            
            // Attaching comes last, after the direction is set, so the device receives an already
            // configured connector.
            deviceHelper.AddConnector(deviceProcess, connectorProcess);
        }
    }
}
