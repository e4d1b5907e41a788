using System.ComponentModel.Composition;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq; 
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>Defines the catalog item for the NI-TB-4309 ST.</summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NITB4309ST_78ADCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(13, 4243, 30893)]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
	[WithAccessoryMetadata("PXIe SC 32-chan Filtered AI Chop")]
    public class NITB4309ST_78ADCatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {
	/// <summary> Ths XNAME for this cataogItem </summary>
	public static readonly XName Name = XName.Get("NITB4309ST_78AD", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	
	/// <summary>
	/// Builds catalog item into source model higher-level process tree.
	/// </summary>
	/// <param name="builder">Builder instance.</param>
	public void Build(ICatalogItemBuilder builder)
	{
	    // The helper type sets what kind of root can be created; accessories use the accessory
	    // helper, modules the module helper and chassis the chassis helper.
	    var helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>(); 

	    // The last argument matches the local part of Name, so the created root and the exported
	    // XName refer to the same catalog entry. The three capability values below are all set on
	    // this root, so it must exist before them.
	    IProcess accessory = helper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4309ST_78AD");

	    // Set the supported reset mode. Refer to DiscoverySymbols.SupportedResetModes for more information.
	    builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.None);

	    // Set the supported self-test modes. Refer to DiscoverySymbols.SupportedSelfTestModes for more information.
	    builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
	    
	    // Set the self-calibration support modes. Refer to DiscoverySymbols.SupportsSelfCalibration for more information.
	    builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
	}
    }

}
