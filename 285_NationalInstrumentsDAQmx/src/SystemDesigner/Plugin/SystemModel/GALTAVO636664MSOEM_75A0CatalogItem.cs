/*
 * Describes one USB multifunction I/O device for the system model catalog, exported with private
 * catalog access and manual detection. When the catalog builder calls Build, it creates the device
 * root first. It then stores lists of analog, counter and digital channels, ports and power-up
 * states on that root through builder.SetValue. Finally it attaches a single upstream USB
 * connector. All calls after CreateRoot use the device that call returns, and no accessory slot is
 * defined.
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
    //<summary>Catalog Item for GALTAVO636664MSOEM_75A0 Device.</summary>
    [ExportItemToCatalog(typeof(GALTAVO636664MSOEM_75A0CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(2,14627,30112)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class GALTAVO636664MSOEM_75A0CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>The catalog identifier for this type.</summary>
        public static readonly XName Name = XName.Get("GALTAVO636664MSOEM_75A0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>Builds device system Model.</summary>
        public void Build(ICatalogItemBuilder builder)
        {

            // The helper is cast to IHardwareHighLevelHelper both for CreateRoot and for
            // AddConnector. A failed interface cast would throw InvalidCastException.
            IDeviceHighLevelHelper deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The final argument equals the local part of Name. The returned process is the target
            // of every following SetValue call.
            IProcess device=((IHardwareHighLevelHelper)deviceHighLevelHelper).CreateRoot(XSeriesUSBDeviceKind.Name,LocalizedStrings.MultifunctionIODevice,"GALTAVO636664MSOEM_75A0");
            // Soft front panel identifiers covering analog, counter and digital input and output.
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

            // Analog inputs ai0 to ai7, eight in all. The trailing comma is valid C# and creates
            // no extra element.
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
            // Analog outputs ao0 and ao1.
            builder.SetValue(device, DAQmxSymbols.AOChannels, new string[]
			{
"ao0", 
 
"ao1", 
 
}
);
            // Four counter inputs; the counter output list below reuses these names.
            builder.SetValue(device, DAQmxSymbols.CIChannels, new string[]
			{
"ctr0", 
 
"ctr1", 
 
"ctr2", 
 
"ctr3", 
 
}
);
            // Counter outputs are the four shared counters plus freqout, for five entries.
            builder.SetValue(device, DAQmxSymbols.COChannels, new string[]
			{
"ctr0", 
 
"ctr1", 
 
"ctr2", 
 
"ctr3", 
 
"freqout", 
 
}
);
            // Digital input lines for three ports of eight lines each: 24 entries ordered by port,
            // then line.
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
            // The three port names, matching the prefixes in the line list.
            builder.SetValue(device, DAQmxSymbols.DIPorts, new string[]
			{
"port0", 
 
"port1", 
 
"port2", 
 
}
);
            // Digital output lines, an exact copy of the input list.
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
            // Digital output ports, the same three as for input.
            builder.SetValue(device, DAQmxSymbols.DOPorts, new string[]
			{
"port0", 
 
"port1", 
 
"port2", 
 
}
);
            // Power-up lines: the same 24 names in the same order.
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
            // All 24 states are High, equal in count to the power-up line list, so index 0 pairs
            // with port0/line0 and index 23 with port2/line7.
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
            // Enables power-up state support alongside the lists above.
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported,true);
            // Reset and self-test modes are each the integer 1, and self-calibration is marked
            // supported; these keys come from DiscoverySymbols.
            builder.SetValue(device, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes,1);
            builder.SetValue(device, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes,1);
            builder.SetValue(device, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration,true);
            // Add Connectors
            IConnectorHighLevelHelper connectorHighLevelHelper=builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            
          // The braced part of the string becomes the XName namespace and UsbConnector the local
          // name. The connector stays unattached until AddConnector below.
          var usbConnector0 = connectorHighLevelHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
          // The direction is set on the connector before it is attached to the device, and this
          // device gets no accessory slot afterward.
          connectorHighLevelHelper.SetConnectorDirection(usbConnector0, ConnectorDirection.Upstream);
          
          ((IHardwareHighLevelHelper)deviceHighLevelHelper).AddConnector(device, usbConnector0);
          
        }
    }
}
