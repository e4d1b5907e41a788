/*
 * Describes one USB multifunction I/O device to the system catalog. Build gets a device helper,
 * creates a root node of the XSeriesUSBDeviceKind kind, and then attaches every property to that
 * node through builder.SetValue. The properties are fixed string and enum arrays naming soft front
 * panels, analog and counter channels, digital lines and ports, and per-line power-up states. They
 * are followed by the reset, self-test and self-calibration capabilities. Last, a connector helper
 * creates a USB connector, marks it Slave and adds it to the root, which must exist before any
 * SetValue call since each call targets it.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Registers the GALTAVO-635632MSRTSIOEM-75E1 as a symbol of type SourceCatalogItem and exports it so it can be 
    /// discovered by the asset catalog. The registration is done by the attribute ExportItemToCatalogAttribute. The export is 
    /// preformed by the attribute ExportAttribute(typeof(ICatalogItemExport<T>)).
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO635632MSRTSIOEM_75E1CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x75E1)]
    [WithHardwareDetectionMetadata(HardwareDetection.Mandatory)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class GALTAVO635632MSRTSIOEM_75E1CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Specifies the data context of the catalog item. Builds up the system model for the GALTAVO-635632MSRTSIOEM-75E1 device.
        /// Gets the high level IDeviceHighLevelHelper.
        /// Gets the process node for the GALTAVO-635632MSRTSIOEM-75E1.
        /// Sets up the product properties of the device.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder for the GALTAVO-635632MSRTSIOEM-75E1.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is fetched once and used again at the end to attach the connector,
            // so both steps work on the same root node.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Creates the root under the XSeriesUSBDeviceKind name with a localized display text;
            // the third argument equals the local name of the static Name field below, and the
            // last argument is passed as null.
            var process = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO635632MSRTSIOEM_75E1", null); 
            // Soft front panel identifiers offered for this device, given as dotted identifier
            // strings.
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new[] 
				{
                    "NationalInstruments.InstrumentFramework.AnalogInput",
					"NationalInstruments.InstrumentFramework.AnalogOutput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterInput",
					"NationalInstruments.InstrumentFramework.CounterOutput",
					"NationalInstruments.InstrumentFramework.DigitalInput",
					"NationalInstruments.InstrumentFramework.DigitalOutput"
				}
            );
            // Eight analog input channels, ai0 to ai7, in numeric order.
            builder.SetValue(process, DAQmxSymbols.AIChannels,
                new[] 
				{
					"ai0",
					"ai1",
					"ai2",
					"ai3",
					"ai4",
					"ai5",
					"ai6",
					"ai7"
				}
            );
            // Two analog output channels, ao0 and ao1.
            builder.SetValue(process, DAQmxSymbols.AOChannels,
                new[] 
				{
					"ao0",
					"ao1"
				}
            );
            // Counter input uses the four counters ctr0 to ctr3.
            builder.SetValue(process, DAQmxSymbols.CIChannels,
                new[] 
				{
					"ctr0",
					"ctr1",
					"ctr2",
					"ctr3"
				}
            );
            // Counter output repeats the same four counters and adds freqout, so a counter name
            // can appear in both the input and the output list.
            builder.SetValue(process, DAQmxSymbols.COChannels,
                new[] 
				{
					"ctr0",
					"ctr1",
					"ctr2",
					"ctr3",
					"freqout"
				}
            );
            // Digital input lines: three ports of eight lines each, 24 names of the form
            // portN/lineM.
            builder.SetValue(process, DAQmxSymbols.DILines,
                new[] 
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
				}
            );
            // These port names are the same prefixes used in the line names above.
            builder.SetValue(process, DAQmxSymbols.DIPorts,
                new[] 
				{
					"port0",
					"port1",
					"port2"
				}
            );
            // The output lines are the same 24 names as the input lines, so each listed line
            // appears for both directions.
            builder.SetValue(process, DAQmxSymbols.DOLines,
                new[] 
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
				}
            );
            // The output ports match the input ports.
            builder.SetValue(process, DAQmxSymbols.DOPorts,
                new[] 
				{
					"port0",
					"port1",
					"port2"
				}
            );
            // Lines whose power-up state can be set; this list equals the digital line lists
            // above.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines,
                new[] 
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
				}
            );
            // Holds 24 entries, all High, one for each power-up line above; the two arrays have
            // equal length, so adding or removing a line means changing both.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates,
                new[] 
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
				}
            );
            // Marks power-up states as supported for this device, alongside the two arrays above.
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The enum value is cast to int before it is stored, so the property holds a plain
            // integer rather than the enum type.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.Software);
            // The self-test mode is stored the same way, as an int.
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.AT);
            // Self-calibration is a plain boolean flag.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

            // A second helper, for connectors, is fetched from the same builder.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is given as an XName string in {namespace}local form, with the
            // shared USB connector display name and the label USB.
            var usbconnector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // Sets the device end of the USB link as Slave.
            connectorHelper.SetConnectorDirection(usbconnector, ConnectorDirection.Slave);
            // Attaches the connector to the root; this needs the process node, so it must come
            // after CreateRoot.
            deviceHelper.AddConnector(process, usbconnector);
        }
        /// <summary>
        /// This holds the xml name of the CatalogItem. This xml name must be unique to the *.systemcatalog.xml file.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO635632MSRTSIOEM_75E1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
