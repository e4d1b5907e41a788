/*
 * Builds the catalog model for a USB multifunction I/O device. In the shown code it matches the
 * RTSI item above except for its names and the last hardware identifier number. Build creates a
 * root of the USB device kind, then writes its channel and line lists, per-line power-up states,
 * and reset, self-test and calibration values onto that root. Last, it creates one USB connector,
 * marks it upstream and adds it to the root. Every SetValue call needs the root created first.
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
    /// Generated code to create a USB-6366-128MS-756B in a System 
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6366128MS_756BCatalogItem), AccessModifier = CatalogAccessModifier.Portable)]
    [WithHardwareIdentifierMetadata(2, 14627, 30059)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [PartMetadata("LicenseIdentifier", new string[] { LicenseFeatures.SoftFrontPanelFeatureSet, LicenseFeatures.MxDataProximityFeatureId })]
    public class GALTAVO6366128MS_756BCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {

        #region Name
		
		// The local part of this name is the same string CreateRoot receives in Build.
		public static readonly XName Name = XName.Get("GALTAVO6366128MS_756B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
        #endregion
 
        /// <summary>
        /// Build method
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // This helper both creates the root and, at the end, attaches the connector to it.
            var hwHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            //Create a root instance to which the properties will be set   
            IProcess model = hwHighLevelHelper.CreateRoot(XSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6366128MS_756B");
            //Setting SFP symbols... Property: SupportedSoftFrontPanels
            builder.SetValue(model, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.CounterOutput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Analog input names ai0 to ai7.
            builder.SetValue(model, DAQmxSymbols.AIChannels, new string[]{ "ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7" });
            // Two analog outputs, ao0 and ao1.
            builder.SetValue(model, DAQmxSymbols.AOChannels, new string[]{ "ao0","ao1" });
            builder.SetValue(model, DAQmxSymbols.CIChannels, new string[]{ "ctr0","ctr1","ctr2","ctr3" });
            // Output counters are the four input counters plus freqout, five entries in all.
            builder.SetValue(model, DAQmxSymbols.COChannels, new string[]{ "ctr0","ctr1","ctr2","ctr3","freqout" });
            // Three ports with eight lines each give 24 names. Each name is its port name from
            // DIPorts, then a slash and the line index.
            builder.SetValue(model, DAQmxSymbols.DILines, new string[]{ "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
            builder.SetValue(model, DAQmxSymbols.DIPorts, new string[]{ "port0","port1","port2" });
            // This list equals the input line list, so all 24 lines are offered for output as well
            // as input.
            builder.SetValue(model, DAQmxSymbols.DOLines, new string[]{ "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
            builder.SetValue(model, DAQmxSymbols.DOPorts, new string[]{ "port0","port1","port2" });
            // These line names pair by index with the power-up states in the next call.
            builder.SetValue(model, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{ "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
            // 24 High entries, one for each line above, in the same order. The two arrays must
            // keep the same length and order.
            builder.SetValue(model, DAQmxSymbols.DigitalPowerUpStates, new NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DigitalPowerUpStatesEnum[]{ DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High, DigitalPowerUpStatesEnum.High });
			// Power-up state support is switched on together with the two arrays above.
			builder.SetValue(model, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			//Setting System Management symbols... Property: SupportedResetModes
			builder.SetValue(model, DiscoverySymbols.SupportedResetModes, 1);
			// Self-test mode uses the same integer value as the reset mode above.
			builder.SetValue(model, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(model, DiscoverySymbols.SupportsSelfCalibration, true);

            //Add connectors
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The type string uses "{namespace}local" form. The display name is taken from
            // UsbConnectorCatalogItem.
            var conx0 = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
			// The connector gets its upstream direction before it is linked to the device root
			// below.
			connectorHelper.SetConnectorDirection(conx0, ConnectorDirection.Upstream);
			hwHighLevelHelper.AddConnector(model, conx0);
        }
    }
}
