/*
 * Describes one USB multifunction I/O device for the system model catalog, exported with public
 * catalog access and a manual detection mode. When the catalog builder calls Build, it creates the
 * device root and stores the channel, port, line and power-up lists on it through
 * builder.SetValue. It then creates a USB connector, marks it upstream and attaches it. Last, it
 * adds one accessory slot named Connector0 that accepts five 68-pin accessory types. Each step
 * after CreateRoot needs the device that call returns. The slot is added after the connector,
 * using the same helper object cast to an accessory interface.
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
    //<summary>Catalog Item for GALTAVO636664MSMassTermination_75A1 Device.</summary>
    [ExportItemToCatalog(typeof(GALTAVO636664MSMassTermination_75A1CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(2,14627,30113)]
    [WithHardwareDetectionMetadata(HardwareDetection.Manual)]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class GALTAVO636664MSMassTermination_75A1CatalogItem : ICatalogItemExport<XSeriesUSBDeviceKind>
    {
        /// <summary>The catalog identifier for this type.</summary>
        public static readonly XName Name = XName.Get("GALTAVO636664MSMassTermination_75A1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>Builds device system Model.</summary>
        public void Build(ICatalogItemBuilder builder)
        {

            // One helper object serves three roles through casts: hardware root creation,
            // connector attachment and accessory slots. Any cast to an interface it lacks throws
            // InvalidCastException.
            IDeviceHighLevelHelper deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The third argument matches the local part of Name. The IProcess returned here is
            // passed to every later SetValue, AddConnector and AddAccessorySlot call.
            IProcess device=((IHardwareHighLevelHelper)deviceHighLevelHelper).CreateRoot(XSeriesUSBDeviceKind.Name,LocalizedStrings.MultifunctionIODevice,"GALTAVO636664MSMassTermination_75A1");
            // Soft front panel identifiers for analog, counter and digital input and output.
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

            // Eight analog inputs, ai0 to ai7. The trailing comma after the last item is allowed
            // by C# and adds nothing.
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
            // Two analog outputs, ao0 and ao1.
            builder.SetValue(device, DAQmxSymbols.AOChannels, new string[]
			{
"ao0", 
 
"ao1", 
 
}
);
            // Counters ctr0 to ctr3 as inputs; the same names are reused for output next.
            builder.SetValue(device, DAQmxSymbols.CIChannels, new string[]
			{
"ctr0", 
 
"ctr1", 
 
"ctr2", 
 
"ctr3", 
 
}
);
            // Five counter outputs: the four shared counters plus freqout, which has no input
            // entry.
            builder.SetValue(device, DAQmxSymbols.COChannels, new string[]
			{
"ctr0", 
 
"ctr1", 
 
"ctr2", 
 
"ctr3", 
 
"freqout", 
 
}
);
            // Twenty-four digital input lines, because 3 ports × 8 lines each, listed port0/line0
            // first and port2/line7 last.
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
            // Ports port0 to port2, the same prefixes used by the line names.
            builder.SetValue(device, DAQmxSymbols.DIPorts, new string[]
			{
"port0", 
 
"port1", 
 
"port2", 
 
}
);
            // Output lines are identical to the input lines, entry for entry.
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
            // Output ports are identical to the input ports.
            builder.SetValue(device, DAQmxSymbols.DOPorts, new string[]
			{
"port0", 
 
"port1", 
 
"port2", 
 
}
);
            // The 24 lines that carry a power-up state, in the same order as the digital line
            // lists.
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
            // Twenty-four states, all High, matching the 24-entry line list in length. Paired by
            // index, entry 0 is port0/line0 and entry 23 is port2/line7.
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
            // Flags power-up state support next to the two lists that describe it.
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported,true);
            // Reset and self-test modes are each set to the integer 1, and self-calibration is
            // flagged as supported, using the DiscoverySymbols keys.
            builder.SetValue(device, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes,1);
            builder.SetValue(device, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes,1);
            builder.SetValue(device, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration,true);
            // Add Connectors
            IConnectorHighLevelHelper connectorHighLevelHelper=builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            
          // The XName cast splits the braced namespace from the local name UsbConnector. USB is
          // passed as the final argument.
          var usbConnector0 = connectorHighLevelHelper.CreateInstance((XName)"{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
          // Sets the connector as upstream while it is still separate, before AddConnector hands
          // it to the device. The accessory slot that follows is added only after this connector
          // is attached.
          connectorHighLevelHelper.SetConnectorDirection(usbConnector0, ConnectorDirection.Upstream);
          
          ((IHardwareHighLevelHelper)deviceHighLevelHelper).AddConnector(device, usbConnector0);
          
          // Add Accessory Slots
          ((IAccessoryConnectorHighLevelHelper)deviceHighLevelHelper).AddAccessorySlot(device, "Connector0", 0, new[]{"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16"},LocalizedStrings.Connector0);
        }
    }
}
