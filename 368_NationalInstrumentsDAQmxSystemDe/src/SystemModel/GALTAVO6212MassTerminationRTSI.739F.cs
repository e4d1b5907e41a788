/*
 * Describes one USB multifunction I/O device for the system designer catalog. The exported class's
 * Build method creates a root process of the M Series USB device kind, then attaches every
 * capability to that root through the builder. Those capabilities are fixed lists of analog,
 * counter and digital channel names, digital power-up defaults, and reset, self-test and
 * self-calibration support. A USB output connector and one accessory slot are added last. Nothing
 * is read from hardware: the class attributes mark the item as not detectable and tie it to a
 * hardware identifier and a license identifier.
 */
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// NI USB-6212 Mass Termination (RTSI)
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(GALTAVO6212MassTerminationRTSI_739FCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(2, 14627, 29599)]
    [WithHardwareDetectionMetadata( SystemManagement.HardwareDetection.NoDetectionSupported )]
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", ("{CD798038-1278-4673-8EB9-C9AF2BC8807B}"))]
    public class GALTAVO6212MassTerminationRTSI_739FCatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        /// <summary>
        /// This is the full name of the product: NI USB-6212 Mass Termination (RTSI)
        /// </summary>
        public static readonly XName Name = XName.Get("GALTAVO6212MassTerminationRTSI_739F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is fetched first because it creates the root that every later
            // SetValue call and both connector steps depend on.
            IDeviceHighLevelHelper helper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The root is created from the device kind's name, a localized display label and this
            // item's local name as its identifier, so changing the Name field changes the
            // identifier stored on the root.
            IProcess root = helper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, Name.LocalName);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]{ "NationalInstruments.InstrumentFramework.AnalogInput", "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Sixteen analog input names, ai0 to ai15, listed in string order, so ai10 through
            // ai15 sit between ai1 and ai2.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[]{ "ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai2","ai3","ai4","ai5","ai6","ai7","ai8","ai9" });
            // Fourteen internal analog input names, each starting with an underscore and written
            // as one signal, then "_vs_", then another.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[]{ "_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_calSrcHi","_ao0_vs_aognd","_ao1_vs_aognd","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcLo_vs_aignd","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi" });
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[]{ "ao0","ao1" });
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[]{ "ctr0","ctr1" });
            // Counter output lists freqout in addition to the two counters that counter input
            // lists.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[]{ "ctr0","ctr1","freqout" });
            // Three ports of eight lines give 24 names in port/line form; DOLines repeats the same
            // 24, and DIPorts and DOPorts list the three ports.
            builder.SetValue(root, DAQmxSymbols.DILines, new[]{ "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]{ "port0","port1","port2" });
            builder.SetValue(root, DAQmxSymbols.DOLines, new[]{ "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[]{ "port0","port1","port2" });
            // These 24 line names match the 24 states set on the next line in length and order, so
            // a line added or removed here needs the matching change there.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStateLines, new[]{ "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7" });
            // Every one of the 24 lines defaults to Tristate.
            builder.SetValue(root, DAQmxSymbols.DigitalPowerUpStates, new[]{ DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate,DigitalPowerUpStatesEnum.Tristate });
            builder.SetValue(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true );
            // The Modes value is stored as its int; reset and self-test are both given Soft.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int) Modes.Soft );
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int) Modes.Soft );
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true );
            // A separate connector helper builds the USB connector, which is created, given its
            // direction, and only then attached to the root.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector's type name lives in the common system model namespace rather than
            // this plugin's, and the instance is named "USB".
            IProcess usbConnector = connectorHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
            connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.Output);
            helper.AddConnector(root, usbConnector);
            // One accessory slot, Connector0 at index 0, accepts the five listed 68-pin
            // accessories and shows the localized Connector0 label.
            helper.AddAccessorySlot(root, "Connector0", 0, new []{"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16"}, LocalizedStrings.Connector0 );
        }
    }
}
