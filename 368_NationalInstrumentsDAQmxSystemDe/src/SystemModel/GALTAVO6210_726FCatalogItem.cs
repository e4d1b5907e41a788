/*
 * Describes one USB multifunction I/O device so the catalog can offer it, and the class attributes
 * are what export it to that catalog. Build gets a device helper from the builder and creates the
 * root device element. It then writes the device's capabilities onto that element as fixed lists
 * of names and flags. Last, it creates a USB connector, sets its direction and attaches it to the
 * device. Every value is a literal, so repeated calls describe the same device and the class keeps
 * no state between them.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents catalog item for GALTAVO6210_726F.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Generated code")]
    [ExportItemToCatalog(typeof(GALTAVO6210_726FCatalogItem))]
    [WithHardwareIdentifierMetadata(2, 14627, 29295)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    public class GALTAVO6210_726FCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {   
        /// <summary>
        /// Name of GALTAVO6210_726F.
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6210_726F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        #region ICatalogItemExport<MSeriesUSBDeviceKind> members
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The same helper creates the root here and attaches the connector at the end of
            // Build, so both steps act through one helper instance.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Every SetValue call below targets this element, so it has to exist first. The name
            // string matches the local name in the static Name field, so renaming one means
            // renaming the other.
            var device = deviceHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6210_726F");
            
            builder.SetValue(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new string[]
                {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"
                });
            
            // Sixteen analog inputs, ai0 to ai15, are listed in plain string order rather than
            // numeric order, which is why ai10 to ai15 sit between ai1 and ai2.
            builder.SetValue(device, DAQmxSymbols.AIChannels, new string[]{"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai2","ai3","ai4","ai5","ai6","ai7","ai8","ai9"});
            builder.SetValue(device, DAQmxSymbols.AIInternalChannels, new string[]{"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_calSrcHi","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
            builder.SetValue(device, DAQmxSymbols.CIChannels, new string[]{"ctr0","ctr1"});
            // The output list repeats the two counters from the input list above and adds freqout,
            // so ctr0 and ctr1 are declared for both directions.
            builder.SetValue(device, DAQmxSymbols.COChannels, new string[]{"ctr0","ctr1","freqout"});
            builder.SetValue(device, DAQmxSymbols.DILines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3"});
            builder.SetValue(device, DAQmxSymbols.DIPorts, new string[]{"port0"});
            builder.SetValue(device, DAQmxSymbols.DOLines, new string[]{"port1/line0","port1/line1","port1/line2","port1/line3"});
            builder.SetValue(device, DAQmxSymbols.DOPorts, new string[]{"port1"});
            // These are exactly the four port1 output lines from the DOLines list, not the port0
            // input lines.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{"port1/line0","port1/line1","port1/line2","port1/line3"});
            // There is one Low state for each line in the list above, four in all. The two arrays
            // are kept the same length and in the same order, so adding a line here needs a
            // matching state.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low});
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);
            


            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector is built apart from the device. It joins the device only through
            // AddConnector below, and its upstream direction is set before that call.
            var connector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
            deviceHelper.AddConnector(device, connector);
        }
        #endregion
    }
}
