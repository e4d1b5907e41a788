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
    /// <summary>Defines the catalog item for the NI 9210.</summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9210miniTC_78B2CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(9, 4243, 30898)]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9210miniTC_78B2CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {

	/// <summary> Ths XNAME for this cataogItem </summary>
	public static readonly XName Name = XName.Get("NI9210miniTC_78B2", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	
	/// <summary>
	/// Builds catalog item into source model higher-level process tree.
	/// </summary>
	/// <param name="builder">Builder instance.</param>
	public void Build(ICatalogItemBuilder builder)
	{
	    // The module helper is needed later for AddModuleConnector, so it is kept in a variable
	    // instead of being used only for CreateRoot.
	    var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

	    // The channel lists below are set on this root; four top-level inputs, ai0 to ai3, and
	    // three internal channels prefixed with an underscore.
	    IProcess module = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesTemperatureInputModule, "NI9210miniTC_78B2");

	    // Specify the software panels that this device supports.
        builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                "NationalInstruments.InstrumentFramework.AnalogInput"
	    });

	    // Specify the top level virtual channel names that the device supports.
	    builder.SetValue(module, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3"});

	    // Specify the internal virtual channel names that the device supports.
	    builder.SetValue(module, DAQmxSymbols.AIInternalChannels, new string[] { "_aignd_vs_aignd", "_calref_vs_aignd", "_cjtemp"});

	    // Set the supported reset mode. Refer to DiscoverySymbols.SupportedResetModes for more information.
	    builder.SetValue(module, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ClearSoftwareSettings );

	    // Set the supported self-test modes. Refer to DiscoverySymbols.SupportedSelfTestModes for more information.
	    builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic );
	    
	    // Set the self-calibration support modes. Refer to DiscoverySymbols.SupportsSelfCalibration for more information.
	    builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);

	    // The connector targets the same CompactDAQDefinition XName that the chassis slot
	    // connectors use, which is what lets this module be placed in those slots. The namespace
	    // string must match exactly, character for character.
	    var connector = new SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel"));
	    // Added last, after every property on the module has been set.
	    helper.AddModuleConnector(module, connector);
	}
    }

}
