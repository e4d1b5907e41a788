/*
 * Describes a network CompactDAQ chassis to the catalog. Build creates the chassis root process,
 * sets its reset, self-test and self-calibration capabilities, attaches one upstream network
 * interface with IP configuration turned off, and then adds eight numbered slots. Every later call
 * takes the root process returned by CreateRoot, so that call must come first. Each slot has one
 * connector tagged with the same CompactDAQDefinition XName that the module items in this document
 * pass to AddModuleConnector.
 */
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
    /// <summary>Defines the catalog item for the cDAQ-9189.</summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NIcDAQ9189_78B9CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(6, 14627, 30905)]
    [WithHardwareDetectionMetadata(HardwareDetection.MonitorDetectOnly)]
    public class NIcDAQ9189_78B9CatalogItem : ICatalogItemExport<CompactDAQNetworkChassisKind>
    {
	/// <summary> Ths XNAME for this cataogItem </summary>
	public static readonly XName Name = XName.Get("NIcDAQ9189_78B9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	
	/// <summary>
	/// Builds catalog item into source model higher-level process tree.
	/// </summary>
	/// <param name="builder">Builder instance.</param>
	public void Build(ICatalogItemBuilder builder)
	{
	    // The chassis helper is used twice: once to create the root and once for each AddSlot call
	    // at the end.
	    var helper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();

	    // The identifier string passed here matches the local part of Name, so both must be
	    // changed together if the item is renamed.
	    IProcess chassis = helper.CreateRoot(CompactDAQNetworkChassisKind.Name, LocalizedStrings.CompactDAQChassis, "NIcDAQ9189_78B9");

	    // Set the supported reset mode. Refer to DiscoverySymbols.SupportedResetModes for more information.
	    builder.SetValue(chassis, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ClearSoftwareSettings );

	    // Set the supported self-test modes. Refer to DiscoverySymbols.SupportedSelfTestModes for more information.
	    builder.SetValue(chassis, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic );
	    
	    // Set the self-calibration support modes. Refer to DiscoverySymbols.SupportsSelfCalibration for more information.
	    builder.SetValue(chassis, DiscoverySymbols.SupportsSelfCalibration, false);

	    // Network interfaces come from their own helper taken from the same builder, not from the
	    // chassis helper.
	    var networkInterfaceHelper = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>();
	   
	    // The interface is attached to the chassis as an upstream connector, and the second
	    // argument is passed as null; the returned object, not the chassis, is what the next
	    // SetValue configures.
	    var networkInterface = networkInterfaceHelper.AddNetworkInterface(chassis, null, ConnectorDirection.Upstream);

	    // Specify whether the device supports IP address configuration. By default, devices support IP address configuration.
	    builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, false);

	    // Each slot gets its own fresh list holding a single connector.
	    List<SlotConnectorInfo> connectors1 = new List<SlotConnectorInfo>();
	    connectors1.Add(new SlotConnectorInfo("Slot1Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
	    // The slot name, its number and the connector name all follow the pattern SlotN, N,
	    // SlotNConnector; here N is 1.
	    helper.AddSlot(chassis, "Slot1", 1, connectors1);

	    List<SlotConnectorInfo> connectors2 = new List<SlotConnectorInfo>();
	    connectors2.Add(new SlotConnectorInfo("Slot2Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
	    // The same block repeats for slot 2, changing only the number in the three places.
	    helper.AddSlot(chassis, "Slot2", 2, connectors2);

	    List<SlotConnectorInfo> connectors3 = new List<SlotConnectorInfo>();
	    connectors3.Add(new SlotConnectorInfo("Slot3Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
	    helper.AddSlot(chassis, "Slot3", 3, connectors3);

	    List<SlotConnectorInfo> connectors4 = new List<SlotConnectorInfo>();
	    connectors4.Add(new SlotConnectorInfo("Slot4Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
	    helper.AddSlot(chassis, "Slot4", 4, connectors4);

	    List<SlotConnectorInfo> connectors5 = new List<SlotConnectorInfo>();
	    connectors5.Add(new SlotConnectorInfo("Slot5Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
	    // Slot numbers rise by one with no gaps, so each block must keep its name and index in
	    // step.
	    helper.AddSlot(chassis, "Slot5", 5, connectors5);

	    List<SlotConnectorInfo> connectors6 = new List<SlotConnectorInfo>();
	    connectors6.Add(new SlotConnectorInfo("Slot6Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
	    helper.AddSlot(chassis, "Slot6", 6, connectors6);

	    List<SlotConnectorInfo> connectors7 = new List<SlotConnectorInfo>();
	    connectors7.Add(new SlotConnectorInfo("Slot7Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
	    helper.AddSlot(chassis, "Slot7", 7, connectors7);

	    // Slot 8 is the last one added; the cDAQ-9185 item in this document uses the same blocks
	    // but stops at Slot4.
	    List<SlotConnectorInfo> connectors8 = new List<SlotConnectorInfo>();
	    connectors8.Add(new SlotConnectorInfo("Slot8Connector", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
	    // To add or remove a slot, copy or delete a whole block so the list, connector name and
	    // AddSlot call stay together.
	    helper.AddSlot(chassis, "Slot8", 8, connectors8);
	}
    }

}
