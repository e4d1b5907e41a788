/*
 * Registers catalog entries for three USB multifunction I/O devices and one eight-slot network
 * chassis, each as its own exported class whose attributes carry licensing, hardware-identifier
 * and detection metadata. When the catalog calls Build with a builder, the method gets a
 * high-level helper from that builder and creates the root element first, because every later
 * SetValue, connector, interface or slot call hangs off that root. The three USB classes have
 * identical bodies apart from their name strings, access modifier and identifier numbers. The
 * chassis class sets discovery values, adds a network interface and then adds eight numbered
 * slots.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Internal;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
///<summary>USB-6002 OEM</summary>
[ExportItemToCatalog(typeof(GALTAVO6002OEM_76C5CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
[PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[WithHardwareIdentifierMetadata(2, 14627, 30405)]
[WithHardwareDetectionMetadata(HardwareDetection.Attached)]
public class GALTAVO6002OEM_76C5CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
{
	// Qualified catalog name; its local part is the same string passed as the third argument to
	// CreateRoot below, and its namespace is the one shared by all four classes here.
	public static readonly XName Name = XName.Get("GALTAVO6002OEM_76C5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	
	// Builds the device tree in two steps: first the root and its channel, port and discovery
	// values, then a USB connector attached to that root.
	public void Build(ICatalogItemBuilder builder)
	{
		// The device helper is kept in hh because it is needed twice: to create the root here and
		// to attach the connector at the end.
		var hh = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
		// The root is created under the low-cost USB device kind, which is the same kind given as
		// this class's export type parameter.
		var root = hh.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6002OEM_76C5");
		{
			// Define Software Front Panels
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});
			// Analog Input
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[] {"ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7"});
			// Analog Output
			builder.SetValue(root, DAQmxSymbols.AOChannels, new[] {"ao0","ao1"});
			// Counter Input
			builder.SetValue(root, DAQmxSymbols.CIChannels, new[] {"ctr0"});
			// Digital Input
			builder.SetValue(root, DAQmxSymbols.DILines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port2/line0"});
			// Port names cover every prefix used in the line list above, which has 13 lines: eight
			// on port0, four on port1 and one on port2.
			builder.SetValue(root, DAQmxSymbols.DIPorts, new[] {"port0","port1","port2"});
			// Digital Output
			builder.SetValue(root, DAQmxSymbols.DOLines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port2/line0"});
			// The output lines and ports repeat the input lists exactly, so the same 13 lines are
			// offered in both directions.
			builder.SetValue(root, DAQmxSymbols.DOPorts, new[] {"port0","port1","port2"});
			// Hardware Discovery
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			// The discovery entries are plain values: two integer settings of 1 and a false flag
			// for self-calibration, with no logic around them.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
		}

		{
	    	// The connector helper is a separate helper from hh; it creates and configures the
	    	// connector, but the link to the root is made through hh.
	    	var ch = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector instance is built from a fully qualified type name, the shared USB
			// connector display name and the label "USB".
			var process = ch.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
			{
				// The direction is set on the new instance before it is attached to the root.
				ch.SetConnectorDirection(process, ConnectorDirection.Male);
			}
			// Only after this call does the configured connector belong to the device root.
			hh.AddConnector(root, process);
		}
	}
}
    
///<summary>USB-6003 CS</summary>
[ExportItemToCatalog(typeof(GALTAVO6003_76C6CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
[PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[WithHardwareIdentifierMetadata(2, 14627, 30406)]
[WithHardwareDetectionMetadata(HardwareDetection.Attached)]
public class GALTAVO6003_76C6CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
{
	// The local name matches the CreateRoot argument below; unlike the two OEM entries, this class
	// is exported with public access.
	public static readonly XName Name = XName.Get("GALTAVO6003_76C6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	
	// Same two-step build as the first device: the root with its channel and discovery values,
	// then one USB connector.
	public void Build(ICatalogItemBuilder builder)
	{
		var hh = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
		// The root is created under the low-cost USB device kind, so every value set below is
		// stored on this device.
		var root = hh.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6003_76C6");
		{
			// Define Software Front Panels
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});
			// Analog Input
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[] {"ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7"});
			// Analog Output
			builder.SetValue(root, DAQmxSymbols.AOChannels, new[] {"ao0","ao1"});
			// Counter Input
			builder.SetValue(root, DAQmxSymbols.CIChannels, new[] {"ctr0"});
			// Digital Input
			builder.SetValue(root, DAQmxSymbols.DILines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port2/line0"});
			// Three port names for 13 digital lines, split eight, four and one across port0, port1
			// and port2.
			builder.SetValue(root, DAQmxSymbols.DIPorts, new[] {"port0","port1","port2"});
			// Digital Output
			builder.SetValue(root, DAQmxSymbols.DOLines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port2/line0"});
			builder.SetValue(root, DAQmxSymbols.DOPorts, new[] {"port0","port1","port2"});
			// Hardware Discovery
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			// Reset and self-test values are both 1, and self-calibration is reported as
			// unsupported.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
		}

		{
	    	var ch = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// This creates a fresh connector instance for this device; no connector object is
			// shared between the classes.
			var process = ch.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
			{
				ch.SetConnectorDirection(process, ConnectorDirection.Male);
			}
			// The connector is attached last, after its direction has been set.
			hh.AddConnector(root, process);
		}
	}
}
    
///<summary>USB-6003 OEM</summary>
[ExportItemToCatalog(typeof(GALTAVO6003OEM_76C7CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
[PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[WithHardwareIdentifierMetadata(2, 14627, 30407)]
[WithHardwareDetectionMetadata(HardwareDetection.Attached)]
public class GALTAVO6003OEM_76C7CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
{
	// The local name again matches the string passed to CreateRoot, and the class is exported with
	// private access like the first OEM entry.
	public static readonly XName Name = XName.Get("GALTAVO6003OEM_76C7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	
	// The body is identical to the two USB devices above except for the name string used for the
	// root.
	public void Build(ICatalogItemBuilder builder)
	{
		var hh = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
		var root = hh.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6003OEM_76C7");
		{
			// Define Software Front Panels
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput","NationalInstruments.InstrumentFramework.AnalogOutput","NationalInstruments.InstrumentFramework.CounterInput","NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});
			// Analog Input
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[] {"ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7"});
			// Analog Output
			builder.SetValue(root, DAQmxSymbols.AOChannels, new[] {"ao0","ao1"});
			// Counter Input
			builder.SetValue(root, DAQmxSymbols.CIChannels, new[] {"ctr0"});
			// Digital Input
			builder.SetValue(root, DAQmxSymbols.DILines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port2/line0"});
			builder.SetValue(root, DAQmxSymbols.DIPorts, new[] {"port0","port1","port2"});
			// Digital Output
			builder.SetValue(root, DAQmxSymbols.DOLines, new[] {"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port2/line0"});
			builder.SetValue(root, DAQmxSymbols.DOPorts, new[] {"port0","port1","port2"});
			// Hardware Discovery
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			// Same discovery values as the other USB entries: 1, 1 and no self-calibration.
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
		}

		{
	    	var ch = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			var process = ch.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
			{
				ch.SetConnectorDirection(process, ConnectorDirection.Male);
			}
			// As in the other USB entries, the configured connector is attached to the root only
			// at the end.
			hh.AddConnector(root, process);
		}
	}
}
    
///<summary>cDAQ-9188XT</summary>
[ExportItemToCatalog(typeof(NIcDAQ9188XT_76E7CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
[PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[WithHardwareIdentifierMetadata(6, 14627, 30439)]
[WithHardwareDetectionMetadata(HardwareDetection.SupportsDetection)]
public class NIcDAQ9188XT_76E7CatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
{
	// The chassis name follows the same namespace as the USB entries; its local part matches the
	// CreateRoot argument below.
	public static readonly XName Name = XName.Get("NIcDAQ9188XT_76E7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	
	// Builds a chassis root, sets discovery values, adds one network interface, then adds slots 1
	// to 8, each with one connector of the same definition type.
	public void Build(ICatalogItemBuilder builder)
	{
		// The chassis helper is kept in ch because it creates the root and later adds each slot.
		var ch = builder.GetHighLevelHelper<IChassisHighLevelHelper>();
		// Unlike the USB entries, no channel or port lists are set; this root only carries
		// discovery values, the interface and the slots.
		var root = ch.CreateRoot(CompactDAQNetworkChassisKind.Name, LocalizedStrings.CompactDAQChassis, "NIcDAQ9188XT_76E7");
		{
			// Hardware Discovery
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			// The discovery values are the same as on the USB devices, set directly on the chassis
			// root.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
		}

		// The interface is added to the root with a null second argument and male direction, and
		// the returned object is kept so the next value can be set on it.
		var networkInterface = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>().AddNetworkInterface(root, null, ConnectorDirection.Male);
		{
			// This flag is stored on the interface object, not on the chassis root.
			builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, false);
		}

		{
	        // Each slot gets its own new list holding a single connector, so no list is shared
	        // between slots.
	        var Slot1Connectors = new List<SlotConnectorInfo>();
			Slot1Connectors.Add(new SlotConnectorInfo("Slot1Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			// The slot name "Slot1" and index 1 go together, and the connector name inside is the
			// slot name plus "Connector"; the other seven blocks repeat this pattern for 2 to 8.
			ch.AddSlot(root, "Slot1", 1, Slot1Connectors);
		}
		
		{
	        var Slot2Connectors = new List<SlotConnectorInfo>();
			Slot2Connectors.Add(new SlotConnectorInfo("Slot2Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			ch.AddSlot(root, "Slot2", 2, Slot2Connectors);
		}
		
		{
	        var Slot3Connectors = new List<SlotConnectorInfo>();
			Slot3Connectors.Add(new SlotConnectorInfo("Slot3Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			ch.AddSlot(root, "Slot3", 3, Slot3Connectors);
		}
		
		{
	        var Slot4Connectors = new List<SlotConnectorInfo>();
			Slot4Connectors.Add(new SlotConnectorInfo("Slot4Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			ch.AddSlot(root, "Slot4", 4, Slot4Connectors);
		}
		
		{
	        var Slot5Connectors = new List<SlotConnectorInfo>();
			Slot5Connectors.Add(new SlotConnectorInfo("Slot5Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			ch.AddSlot(root, "Slot5", 5, Slot5Connectors);
		}
		
		{
	        var Slot6Connectors = new List<SlotConnectorInfo>();
			Slot6Connectors.Add(new SlotConnectorInfo("Slot6Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			ch.AddSlot(root, "Slot6", 6, Slot6Connectors);
		}
		
		{
	        var Slot7Connectors = new List<SlotConnectorInfo>();
			Slot7Connectors.Add(new SlotConnectorInfo("Slot7Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			ch.AddSlot(root, "Slot7", 7, Slot7Connectors);
		}
		
		{
	        var Slot8Connectors = new List<SlotConnectorInfo>();
			Slot8Connectors.Add(new SlotConnectorInfo("Slot8Connector", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			// Slot 8 is the last one added, so the chassis ends up with eight slots indexed 1
			// through 8.
			ch.AddSlot(root, "Slot8", 8, Slot8Connectors);
		}
	}
}
}
