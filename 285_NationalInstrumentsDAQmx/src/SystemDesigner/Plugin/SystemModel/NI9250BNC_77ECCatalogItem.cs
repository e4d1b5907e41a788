/*
 * Describes a C Series sound and vibration input module for the catalog. Build obtains a module
 * helper, creates the root hardware item and records everything on that root. It sets one soft
 * front panel name and two analog input channel names, then reset, self-test and self-calibration
 * settings, and finally a C Series module connector. The steps and values match the NI9246 item
 * except for the label, the identifier and the channel count.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	using NationalInstruments;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.Xml.Linq;

	/// <summary>
	/// Exports the NI9250BNC_77EC catalog item
	/// </summary>
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9250BNC_77ECCatalogItem), AccessModifier = CatalogAccessModifier.FriendInternal)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(9, 4243, 30700)]
	[PartMetadata("LicenseIdentifier", new string[] {
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Offline)]
	[NationalInstruments.SystemModel.WithModuleMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQDefinitionCatalogItem), 1,0)]
	public class NI9250BNC_77ECCatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQModuleKind>
	{
	    // The local part equals the identifier string passed to CreateRoot, so the two have to be
	    // kept in step.
	    public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NI9250BNC_77EC", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	    public void Build(ICatalogItemBuilder builder)
	    {
	        var hardwareDiscoveryHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
	        // The label comes from LocalizedStrings.CSeriesSoundAndVibrationInputModule. The
	        // returned object receives every value and the connector set below.
	        var hardware = hardwareDiscoveryHelper.CreateRoot(
	            CompactDAQModuleKind.Name,
	            LocalizedStrings.CSeriesSoundAndVibrationInputModule,
	            "NI9250BNC_77EC",
	            null,
	            1);
	        builder.SetValue(hardware, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
          {
			 "NationalInstruments.InstrumentFramework.AnalogInput"
          });
	        // Only two channels, ai0 and ai1, are listed, and the explicit type argument stores
	        // them as IReadOnlyList<string>.
	        builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(hardware, DAQmxSymbols.AIChannels, new string[] {
					"ai0",
					"ai1"});
	        // The enum members are stored as ints. The self-test setting follows, and self
	        // calibration is stored as false.
	        builder.SetValue(hardware,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes,
	            (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
	        builder.SetValue(hardware,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes,
	            (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
	        builder.SetValue(hardware,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration,
	            false);
	        // The definition name matches the string on each NIcDAQ9179_77F4 chassis slot.
	        hardwareDiscoveryHelper.AddModuleConnector(hardware,  new NationalInstruments.SystemModel.SlotConnectorInfo(
	            "cSeries",   // Connector definition type name
	            "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")); // Connector definition name
	    }
   }
}
