/*
 * Describes a second USB multifunction I/O device to the system catalog in the same way. Build
 * creates a root node of the XSeriesUSBDeviceKind kind and attaches fixed arrays to it: soft front
 * panels, 32 analog inputs, internal analog channels, four analog outputs, counters, 48 digital
 * lines on three ports, and per-line power-up states. It then sets the reset, self-test and
 * self-calibration capabilities. Next it adds a USB connector marked Slave. Finally it uses the
 * device helper, viewed as an accessory connector helper, to add two accessory slots that accept
 * the same list of 68-pin accessories.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Widgets;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Registers the GALTAVO-6363RTSIMT-75E2 as a symbol of type SourceCatalogItem and exports it so it can be 
    /// discovered by the asset catalog. The registration is done by the attribute ExportItemToCatalogAttribute. The export is 
    /// preformed by the attribute ExportAttribute(typeof(ICatalogItemExport<T>)).
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6363RTSIMT_75E2CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x75E2)]
    [WithHardwareDetectionMetadata(HardwareDetection.Mandatory)]
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    public class GALTAVO6363RTSIMT_75E2CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>
        /// Specifies the data context of the catalog item. Builds up the system model for the GALTAVO-6363RTSIMT-75E2 device.
        /// Gets the high level IDeviceHighLevelHelper.
        /// Gets the process node for the GALTAVO-6363RTSIMT-75E2.
        /// Sets up the product properties of the device.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder for the GALTAVO-6363RTSIMT-75E2.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is fetched once and serves for the root, the USB connector and
            // both accessory slots.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Creates the root; the third argument equals the local name of the static Name field
            // below, and the last argument is passed as null.
            var process = deviceHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6363RTSIMT_75E2", null); 
            // Soft front panel identifiers for this device, in the same form as the other catalog
            // item.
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
            // Thirty-two channels, ai0 to ai31, listed in string sort order (ai0, ai1, ai10 …
            // ai19, ai2, ai20), not in numeric order.
            builder.SetValue(process, DAQmxSymbols.AIChannels,
                new[] 
				{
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
					"ai9"
				}
            );
            // Internal analog channels have names of the form _X_vs_Y and are set under a symbol
            // separate from the AIChannels list above.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels,
                new[] 
				{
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
					"_calSrcLo_vs_aignd",
					"_calSrcMid_vs_aignd",
					"_calref_vs_aignd",
					"_calref_vs_calSrcHi"
				}
            );
            // Four analog output channels, ao0 to ao3.
            builder.SetValue(process, DAQmxSymbols.AOChannels,
                new[] 
				{
					"ao0",
					"ao1",
					"ao2",
					"ao3"
				}
            );
            // Counter input uses ctr0 to ctr3.
            builder.SetValue(process, DAQmxSymbols.CIChannels,
                new[] 
				{
					"ctr0",
					"ctr1",
					"ctr2",
					"ctr3"
				}
            );
            // Counter output repeats the four counters and adds freqout.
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
            // port0 has 32 lines in string sort order, while port1 and port2 have eight lines
            // each, giving 48 names in all.
            builder.SetValue(process, DAQmxSymbols.DILines,
                new[] 
				{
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
					"port2/line7"
				}
            );
            // Three ports, the same prefixes used in the line names.
            builder.SetValue(process, DAQmxSymbols.DIPorts,
                new[] 
				{
					"port0",
					"port1",
					"port2"
				}
            );
            // The output lines are the same 48 names, in the same sorted order as the input lines.
            builder.SetValue(process, DAQmxSymbols.DOLines,
                new[] 
				{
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
            // The same 48 lines, but in numeric order (line8, line9, line10), so this order
            // differs from the sorted input and output lists; the states array below lines up with
            // this list.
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
					"port2/line7"
				}
            );
            // Holds 48 entries, all High, one for each line in the list above; the lengths of the
            // two arrays agree, so a change to one needs a matching change to the other.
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
					DigitalPowerUpStatesEnum.High
				}
            );
            // Marks power-up states as supported, alongside the two arrays above.
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset mode is cast to int before it is stored.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, (int)SupportedResetModes.Software);
            // The self-test mode is stored as an int as well.
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedSelfTestModes.AT);
            // Self-calibration is a plain boolean flag.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);

            // The connector helper is fetched from the same builder to build the USB link.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is an XName string in {namespace}local form, with the shared USB
            // display name and the label USB.
            var usbconnector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // Sets the device end of the USB link as Slave.
            connectorHelper.SetConnectorDirection(usbconnector, ConnectorDirection.Slave);
            // Adds the USB connector to the root created above.
            deviceHelper.AddConnector(process, usbconnector);

			
			// deviceHelper is assigned to the interface without a cast, so the device helper's
			// type already implements IAccessoryConnectorHighLevelHelper; both slots below are
			// added through this view.
			IAccessoryConnectorHighLevelHelper accessoryConnectorHelper = deviceHelper;
			// Adds slot Connector0 with the number 0, matching its name, accepting the five listed
			// 68-pin accessory names and shown with the localized Connector0 label.
			accessoryConnectorHelper.AddAccessorySlot(process, 
				"Connector0", 
				0, 
				new[] { 
"68-Pin TB", 					 
"68-Pin SC", 					 
"Base 68-Pin BNC", 					 
"Extended 68-Pin BNC", 					 
"68-Pin MIO16"				}, 
				LocalizedStrings.Connector0);
			// Connector1 takes number 1 and repeats the same accessory names in its own array, so
			// editing one slot's list leaves the other unchanged.
			accessoryConnectorHelper.AddAccessorySlot(process, 
				"Connector1", 
				1, 
				new[] { 
"68-Pin TB", 					 
"68-Pin SC", 					 
"Base 68-Pin BNC", 					 
"Extended 68-Pin BNC", 					 
"68-Pin MIO16"				}, 
				LocalizedStrings.Connector1);
        }
        /// <summary>
        /// This holds the xml name of the CatalogItem. This xml name must be unique to the *.systemcatalog.xml file.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6363RTSIMT_75E2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
