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
    /// <summary>Defines the catalog item for the NI-TB-4309 MTC.</summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NITB4309MT_78AECatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(13, 4243, 30894)]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
	[WithAccessoryMetadata("PXIe SC 32-chan Filtered AI Chop")]
    public class NITB4309MT_78AECatalogItem : ICatalogItemExport<DAQAccessoryKind>
    {

	/// <summary> Ths XNAME for this cataogItem </summary>
	public static readonly XName Name = XName.Get("NITB4309MT_78AE", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	
	/// <summary>
	/// Builds catalog item into source model higher-level process tree.
	/// </summary>
	/// <param name="builder">Builder instance.</param>
	public void Build(ICatalogItemBuilder builder)
	{
	    // Same accessory helper as the other two catalog items that share the "PXIe SC 32-chan
	    // Filtered AI Chop" accessory metadata.
	    var helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>(); 

	    // The identifier string must stay equal to the local part of Name; the ST, MTC and CAL
	    // entries differ only in this string and in the last hardware identifier number.
	    IProcess accessory = helper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4309MT_78AE");

	    // Set the supported reset mode. Refer to DiscoverySymbols.SupportedResetModes for more information.
	    builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.None);

	    // Set the supported self-test modes. Refer to DiscoverySymbols.SupportedSelfTestModes for more information.
	    builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.None);
	    
	    // Set the self-calibration support modes. Refer to DiscoverySymbols.SupportsSelfCalibration for more information.
	    builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
	}
    }

}
