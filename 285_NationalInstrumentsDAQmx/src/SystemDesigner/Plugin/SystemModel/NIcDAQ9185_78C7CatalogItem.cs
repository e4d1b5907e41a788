using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Design; 
using System.Xml.Linq; 

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>Defines the catalog item for the cDAQ-9185.</summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIcDAQ9185_78C7CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(6, 14627, 30919)]
    [WithHardwareDetectionMetadata(HardwareDetection.MonitorDetectOnly)]
    public class NIcDAQ9185_78C7CatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
    {

	/// <summary> Ths XNAME for this cataogItem </summary>
	public static readonly XName Name = XName.Get("NIcDAQ9185_78C7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	
	/// <summary>
	/// Builds catalog item into source model higher-level process tree.
	/// </summary>
	/// <param name="builder">Builder instance.</param>
	public void Build(ICatalogItemBuilder builder)
	{
	    var helper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();

	    IProcess chassis = helper.CreateRoot(CompactDAQNetworkChassisKind.Name, LocalizedStrings.CompactDAQChassis, "NIcDAQ9185_78C7");

	    // Set the supported reset mode. Refer to DiscoverySymbols.SupportedResetModes for more information.
	    builder.SetValue(chassis, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ClearSoftwareSettings );

	    // Set the supported self-test modes. Refer to DiscoverySymbols.SupportedSelfTestModes for more information.
	    builder.SetValue(chassis, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic );
	    
	    // Set the self-calibration support modes. Refer to DiscoverySymbols.SupportsSelfCalibration for more information.
	    builder.SetValue(chassis, DiscoverySymbols.SupportsSelfCalibration, false);

	    // The network interface is added through a separate helper from the chassis helper.
	    var networkInterfaceHelper = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>();

	    // Input connector direction; the returned interface is where the configuration flag is
	    // stored.
	    var networkInterface = networkInterfaceHelper.AddNetworkInterface(chassis, null, ConnectorDirection.Upstream);

	    // Specify whether the device supports IP address configuration. By default, devices support IP address configuration.
	    builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, false);

	    // Four slots, numbered 1 to 4, each with one connector of the CompactDAQDefinition XName.
	    // The slot name, number and connector name follow the same "SlotN" pattern and must stay
	    // in step.
	    List<SlotConnectorInfo> connectors1 = new List<SlotConnectorInfo>();
	    connectors1.Add(new SlotConnectorInfo("Slot1Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
	    helper.AddSlot(chassis, "Slot1", 1, connectors1);

	    List<SlotConnectorInfo> connectors2 = new List<SlotConnectorInfo>();
	    connectors2.Add(new SlotConnectorInfo("Slot2Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
	    helper.AddSlot(chassis, "Slot2", 2, connectors2);

	    List<SlotConnectorInfo> connectors3 = new List<SlotConnectorInfo>();
	    connectors3.Add(new SlotConnectorInfo("Slot3Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
	    helper.AddSlot(chassis, "Slot3", 3, connectors3);

	    List<SlotConnectorInfo> connectors4 = new List<SlotConnectorInfo>();
	    connectors4.Add(new SlotConnectorInfo("Slot4Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
	    helper.AddSlot(chassis, "Slot4", 4, connectors4);
	}
    }

}
