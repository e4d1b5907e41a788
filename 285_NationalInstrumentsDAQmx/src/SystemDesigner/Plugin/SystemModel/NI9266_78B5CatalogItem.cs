using System.ComponentModel.Composition;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Design; 
using System.Xml.Linq; 
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>Defines the catalog item for the NI 9266.</summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9266_78B5CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(9, 4243, 30901)]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9266_78B5CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
	/// <summary> Ths XNAME for this cataogItem </summary>
	public static readonly XName Name = XName.Get("NI9266_78B5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	
	/// <summary>
	/// Builds catalog item into source model higher-level process tree.
	/// </summary>
	/// <param name="builder">Builder instance.</param>
	public void Build(ICatalogItemBuilder builder)
	{
	    // The module helper is reused below to attach the slot connector.
	    var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

	    // Unlike the input module this one records only top-level output channels, ao0 to ao7,
	    // with no internal channel list.
	    IProcess module = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesCurrentOutputModule, "NI9266_78B5");

	    // Specify the software panels that this device supports.
        builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                "NationalInstruments.InstrumentFramework.AnalogOutput"
	    });


	    // Specify the top level virtual channel names that the device supports.
	    builder.SetValue(module, DAQmxSymbols.AOChannels, new string[] { "ao0", "ao1", "ao2", "ao3", "ao4", "ao5", "ao6", "ao7" });

	    // Set the supported reset mode. Refer to DiscoverySymbols.SupportedResetModes for more information.
	    builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ClearSoftwareSettings );

	    // Set the supported self-test modes. Refer to DiscoverySymbols.SupportedSelfTestModes for more information.
	    builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic );
	    
	    // Set the self-calibration support modes. Refer to DiscoverySymbols.SupportsSelfCalibration for more information.
	    builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

	    // The connector name "cSeries" and the CompactDAQDefinition XName must match the chassis
	    // slot connectors for this module to fit a slot.
	    var connector = new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel"));
	    // Attaching the connector is the final step, after the channel and capability values are
	    // set.
	    helper.AddModuleConnector(module, connector);
	}
    }

}
