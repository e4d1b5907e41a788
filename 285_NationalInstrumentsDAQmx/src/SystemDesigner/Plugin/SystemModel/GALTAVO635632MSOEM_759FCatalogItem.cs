/*
 * Describes one USB multifunction I/O device for the system model catalog. The class attributes
 * register it for export with a hardware identifier and manual detection, and Build fills in the
 * model when the catalog builder calls it. Build first gets the device helper and creates the root
 * process. It then attaches each capability list to that root through builder.SetValue, and
 * finally creates a USB connector, sets its direction and attaches it to the device. Every later
 * call uses the device returned by CreateRoot, so that call has to come first; no accessory slot
 * is added.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using System.Xml.XPath;

using NationalInstruments;
using NationalInstruments.DAQmx;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    //<summary>Catalog Item for GALTAVO635632MSOEM_759F Device.</summary>
    [ExportItemToCatalog(typeof(GALTAVO635632MSOEM_759FCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(2,14627,30111)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class GALTAVO635632MSOEM_759FCatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>The catalog identifier for this type.</summary>
        public static readonly XName Name = XName.Get("GALTAVO635632MSOEM_759F", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>Builds device system Model.</summary>
        public void Build(ICatalogItemBuilder builder)
        {

            // The same helper object is used twice: it is cast to IHardwareHighLevelHelper for
            // both CreateRoot and AddConnector. A cast to an interface the object does not
            // implement throws InvalidCastException.
            IDeviceHighLevelHelper deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // Creates the model root with the X Series USB device kind and a localized category
            // label; the last argument equals the local part of Name. The returned IProcess is the
            // target of every SetValue call below.
            IProcess device=((IHardwareHighLevelHelper)deviceHighLevelHelper).CreateRoot(XSeriesUSBDeviceKind.Name,LocalizedStrings.MultifunctionIODevice,"GALTAVO635632MSOEM_759F");
            // Lists the soft front panel identifiers offered for this device, covering analog,
            // counter and digital input and output.
            builder.SetValue(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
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

            // Eight analog input channels, ai0 through ai7. The trailing comma after the last
            // element is legal in a C# array initializer and adds no empty entry.
            builder.SetValue(device, DAQmxSymbols.AIChannels, new string[]
			{
"ai0", 
 
"ai1", 
 
"ai2", 
 
"ai3", 
 
"ai4", 
 
"ai5", 
 
"ai6", 
 
"ai7", 
 
}
);
            // Two analog output channels, ao0 and ao1.
            builder.SetValue(device, DAQmxSymbols.AOChannels, new string[]
			{
"ao0", 
 
"ao1", 
 
}
);
            // Four counter input channels, ctr0 to ctr3; the same four names appear again in the
            // counter output list next.
            builder.SetValue(device, DAQmxSymbols.CIChannels, new string[]
			{
"ctr0", 
 
"ctr1", 
 
"ctr2", 
 
"ctr3", 
 
}
);
            // Counter output has five entries: the four counters shared with counter input, plus
            // freqout, which appears only in this list.
            builder.SetValue(device, DAQmxSymbols.COChannels, new string[]
			{
"ctr0", 
 
"ctr1", 
 
"ctr2", 
 
"ctr3", 
 
"freqout", 
 
}
);
            // Digital input lines use the port/line form: three ports of eight lines each, so 3 ×
            // 8 = 24 entries, ordered by port and then by line.
            builder.SetValue(device, DAQmxSymbols.DILines, new string[]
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
 
"port2/line7", 
 
}
);
            // The three port names are the same prefixes used by the line list above.
            builder.SetValue(device, DAQmxSymbols.DIPorts, new string[]
			{
"port0", 
 
"port1", 
 
"port2", 
 
}
);
            // Digital output lines repeat the input list entry for entry, so the model has the
            // same 24 lines in both directions.
            builder.SetValue(device, DAQmxSymbols.DOLines, new string[]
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
 
"port2/line7", 
 
}
);
            // Output ports mirror the input ports.
            builder.SetValue(device, DAQmxSymbols.DOPorts, new string[]
			{
"port0", 
 
"port1", 
 
"port2", 
 
}
);
            // Lines that take a power-up state: the same 24 names, in the same order as the
            // digital line lists.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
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
 
"port2/line7", 
 
}
);
            // There are 24 power-up states, the same count as the line list just set, and all are
            // High. Read position by position, port0/line0 at index 0 pairs with the first High
            // and port2/line7 at index 23 with the last.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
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
			}
);
            // Marks the power-up state feature as supported, alongside the line and state lists
            // set just above.
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported,true);
            // Reset and self-test modes are both the integer 1, and self-calibration is flagged as
            // supported. These keys come from DiscoverySymbols, not DAQmxSymbols.
            builder.SetValue(device, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes,1);
            builder.SetValue(device, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes,1);
            builder.SetValue(device, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration,true);
            // Add Connectors
            IConnectorHighLevelHelper connectorHighLevelHelper=builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            
          // The string cast to XName is parsed as an expanded name: the braced part is the
          // namespace and UsbConnector is the local name. The connector exists on its own until
          // AddConnector links it to the device.
          var usbConnector0 = connectorHighLevelHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
          // The direction (toward the host) is set before the connector is attached to the device.
          connectorHighLevelHelper.SetConnectorDirection(usbConnector0, ConnectorDirection.Upstream);
          
          ((IHardwareHighLevelHelper)deviceHighLevelHelper).AddConnector(device, usbConnector0);
          
        }
    }
}
