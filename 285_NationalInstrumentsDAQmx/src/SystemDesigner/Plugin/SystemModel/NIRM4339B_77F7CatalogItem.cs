/*
 * Describes a DAQ accessory for the catalog. Build gets an accessory helper, creates the root item
 * with DAQAccessoryKind, and then records reset, self-test and self-calibration settings on it. It
 * sets no channel list, no soft front panel and no connector. The class attributes carry accessory
 * metadata where the module items carry module metadata.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	using NationalInstruments;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using System.ComponentModel.Composition;
	using System.Xml.Linq;

	/// <summary>
	/// Exports the NIRM4339B_77F7 catalog item
	/// </summary>
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NIRM4339B_77F7CatalogItem), AccessModifier = CatalogAccessModifier.FriendInternal)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(13, 4243, 30711)]
	[PartMetadata("LicenseIdentifier", new string[] {
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Offline)]
	[NationalInstruments.SystemModel.WithAccessoryMetadata("PXIe SC 8-chan universal bridge")]
	public class NIRM4339B_77F7CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind>
	{
	    // The local part equals the identifier string passed to CreateRoot.
	    public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIRM4339B_77F7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	    public void Build(ICatalogItemBuilder builder)
	    {
	        var hardwareDiscoveryHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IAccessoryHighLevelHelper>();
	        // Unlike the module items, this CreateRoot call takes four arguments and has no
	        // trailing 1.
	        var hardware = hardwareDiscoveryHelper.CreateRoot(
	            DAQAccessoryKind.Name,
	            LocalizedStrings.DAQAccessory,
	            "NIRM4339B_77F7",
	            null);
	        // The enum members are cast to int before being stored. These three settings are the
	        // only values Build records for this accessory.
	        builder.SetValue(hardware,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes,
	            (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
	        builder.SetValue(hardware,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes,
	            (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
	        // Self calibration is stored as false, as in the module and chassis items.
	        builder.SetValue(hardware,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration,
	            false);
	    }
   }
}
