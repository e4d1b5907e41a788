/*
 * Defines the catalog entry for the PXIe-6376 multifunction I/O module, exported to the catalog
 * with a hardware identifier, automatic detection and a link to the PXIe peripheral connector
 * item. Build creates a root node of the X Series PXIe module kind and records on it the
 * instrument panels, analog, counter and digital channel names, digital power-up settings, reset
 * and self-test modes and self-calibration support. The digital line, port and power-up lists all
 * describe the same three ports of eight lines, so they have to be changed together. Last, Build
 * adds the PXIe connector and an accessory slot that accepts six accessory kinds.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog entry for the PXIe-6376 device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [ExportItemToCatalog(typeof(JalmeTec6376_7882C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 0x7882C4C4)]
    [WithHardwareDetectionMetadata(HardwareDetection.AutoDetection)]
    public class JalmeTec6376_7882C4C4CatalogItem : ICatalogItemExport<XSeriesPXIeModuleKind>
    {
        /// <summary>
        /// The XName to identify nodes that represent the PXIe-6376
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec6376_7882C4C4", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// The build routine for the PXIe-6376 catalog item.
        /// </summary>
        /// <param name="builder">The catalog builder to use.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper has to come first: root creation, the connector and the accessory slot
            // all use it.
            var moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Using Name.LocalName keeps the node's name the same as the static Name field.
            var module = moduleBuilder.CreateRoot(XSeriesPXIeModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, Name.LocalName);

            // Names the instrument panels offered for this module, covering analog input and
            // output, counter input and output, and digital input and output.
            builder.SetValue(module, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Eight analog input channels, ai0 to ai7, against two analog outputs below.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
            builder.SetValue(module, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
            // Four counter input channels, ctr0 to ctr3.
            builder.SetValue(module, DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
            // Counter outputs reuse the four counter names and add freqout, giving five entries.
            builder.SetValue(module, DAQmxSymbols.COChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3", "freqout" });
            // 24 digital input lines, three ports of eight, ordered port by port and line by line
            // within each port.
            builder.SetValue(module, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            // The three port names here must match the port prefixes used in the line list above.
            builder.SetValue(module, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
            // Digital output lines repeat the same 24 names as the digital input lines.
            builder.SetValue(module, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7" });
            builder.SetValue(module, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
            // Repeats the same 24 line names, in the same order, as the digital input and output
            // lists.
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStateLines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7"});
            // Holds 24 Tristate values, matching the 24 entries of DigitalPowerUpStateLines above;
            // adding or removing a line there means changing this array too.
            builder.SetValue(module, DAQmxSymbols.DigitalPowerUpStates, new[] {DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate});
            // Flags that this module takes the digital power-up settings set just above.
            builder.SetValue(module, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are stored as the int value of their enum members.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware); 
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            // Self-calibration is reported as supported for this module.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);
            // The PXIe connector uses the PxiePeripheralConnector XName, which corresponds to the
            // connector item named in the WithModuleMetadata attribute.
            moduleBuilder.AddModuleConnector(module, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));

            // Add Accessory
            moduleBuilder.AddAccessorySlot(
                module,
                "Connector0",
                0,
                new[]
                {
                    "68-Pin TB",
                    "68-Pin SC",
                    "Base 68-Pin BNC",
                    "Extended 68-Pin BNC",
                    "68-Pin MIO16",
                    "TB Requires PXI VHDCI"
                },
                LocalizedStrings.Connector0);
        }
    }
}
