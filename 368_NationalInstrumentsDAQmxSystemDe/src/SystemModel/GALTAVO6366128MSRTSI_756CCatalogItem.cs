/*
 * Builds the catalog model for one USB multifunction I/O device. Build gets a device helper from
 * the builder and uses it to create a root process of the USB device kind. It then sets channel,
 * line, port, power-up and system-management values on that root through builder.SetValue, and
 * finally attaches one upstream USB connector. The root must exist before anything is set on it,
 * because every later call takes it as an argument. The connector must be created and given its
 * direction before AddConnector links it to the root.
 */
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Generated code to create a USB-6366-128MS-RTSI-756C in a System 
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6366128MSRTSI_756CCatalogItem), AccessModifier = CatalogAccessModifier.Portable)]
    [WithHardwareIdentifierMetadata(2, 14627, 30060)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [PartMetadata("LicenseIdentifier", new string[] { LicenseFeatures.SoftFrontPanelFeatureSet, LicenseFeatures.MxDataProximityFeatureId })]
    public class GALTAVO6366128MSRTSI_756CCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {

        #region Name
		
		// The local part of this name is the same string passed as the third argument to
		// CreateRoot in Build. The namespace URI is the one the module item in this document uses
		// for its CompactDAQDefinition slot name.
		public static readonly XName Name = XName.Get("GALTAVO6366128MSRTSI_756C", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
        #endregion
 
        /// <summary>
        /// Build method
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // One helper instance serves the whole method: it creates the root here and attaches
            // the USB connector at the end.
            var hwHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            //Create a root instance to which the properties will be set   
            IProcess model = hwHighLevelHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6366128MSRTSI_756C");
            //Setting SFP symbols... Property: SupportedSoftFrontPanels
            builder.SetValue(model, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Eight analog input names, ai0 to ai7. Each array below is handed to SetValue as a
            // literal, so editing the device's capabilities means editing these arrays directly.
            builder.SetValue(model, DAQmxSymbols.AIChannels, new string[]{ "ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7" });
            builder.SetValue(model, DAQmxSymbols.AOChannels, new string[]{ "ao0","ao1" });
            // Four counter inputs, ctr0 to ctr3.
            builder.SetValue(model, DAQmxSymbols.CIChannels, new string[]{ "ctr0","ctr1","ctr2","ctr3" });
            // The counter output list repeats the same four counters and adds freqout, giving five
            // output entries against four inputs.
            builder.SetValue(model, DAQmxSymbols.COChannels, new string[]{ "ctr0","ctr1","ctr2","ctr3","freqout" });
            // 24 line names: three ports of eight lines each, written as "portN/lineM". The port
            // part of every name appears in the DIPorts list set next.
            builder.SetValue(model, DAQmxSymbols.DILines, new string[]{ "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
            builder.SetValue(model, DAQmxSymbols.DIPorts, new string[]{ "port0","port1","port2" });
            // The output line list is identical to the input list, so every line on port0 to port2
            // is listed for both directions.
            builder.SetValue(model, DAQmxSymbols.DOLines, new string[]{ "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
            builder.SetValue(model, DAQmxSymbols.DOPorts, new string[]{ "port0","port1","port2" });
            // The same 24 line names again. DigitalPowerUpStates, set next, is matched to this
            // list by position.
            builder.SetValue(model, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{ "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
            // 24 High values, one per entry in the line list above: index 0 applies to port0/line0
            // and index 23 to port2/line7. Adding or removing a line therefore means editing both
            // arrays together so their lengths stay equal.
            builder.SetValue(model, DAQmxSymbols.DigitalPowerUpStates, new NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum[]{ DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High });
			builder.SetValue(model, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			//Setting System Management symbols... Property: SupportedResetModes
			builder.SetValue(model, DiscoverySymbols.SupportedResetModes, 1);
			// Reset and self-test modes are both given as the integer 1.
			builder.SetValue(model, DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration is marked as supported here, whereas the C Series module item in
			// this document sets the same symbol to false.
			builder.SetValue(model, DiscoverySymbols.SupportsSelfCalibration, true);

            //Add connectors
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is passed as a string in "{namespace}local" form. Its display
            // name is read from UsbConnectorCatalogItem.
            var conx0 = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
			// The direction is set before the connector is added to the root.
			connectorHelper.SetConnectorDirection(conx0, ConnectorDirection.Upstream);
			hwHighLevelHelper.AddConnector(model, conx0);
        }
    }
}
