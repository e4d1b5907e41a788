/*
 * Describes a C Series current input module for the catalog. Build gets a module helper from the
 * builder and creates the root hardware item. On that root it then records one soft front panel
 * name, three analog input channel names, reset, self-test and self-calibration settings, and a C
 * Series module connector, in that order. Unlike the NI9209DSUB item, it adds no accessory slot
 * and needs no second helper interface.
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
	/// Exports the NI9246_77F6 catalog item
	/// </summary>
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9246_77F6CatalogItem), AccessModifier = CatalogAccessModifier.FriendInternal)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(9, 4243, 30710)]
	[PartMetadata("LicenseIdentifier", new string[] {
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Offline)]
	[NationalInstruments.SystemModel.WithModuleMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQDefinitionCatalogItem), 1,0)]
	public class NI9246_77F6CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQModuleKind>
	{
	    // The local part matches the identifier given to CreateRoot, and both use the plugin's
	    // system-model namespace.
	    public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NI9246_77F6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	    public void Build(ICatalogItemBuilder builder)
	    {
	        var hardwareDiscoveryHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
	        // The display label comes from LocalizedStrings.CSeriesCurrentInputModule. The
	        // returned object is the target of every call below.
	        var hardware = hardwareDiscoveryHelper.CreateRoot(
	            CompactDAQModuleKind.Name,
	            LocalizedStrings.CSeriesCurrentInputModule,
	            "NI9246_77F6",
	            null,
	            1);
	        builder.SetValue(hardware, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
          {
			 "NationalInstruments.InstrumentFramework.AnalogInput"
          });
	        // Three channels, ai0 to ai2, are stored as IReadOnlyList<string> because of the
	        // explicit type argument.
	        builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(hardware, DAQmxSymbols.AIChannels, new string[] {
					"ai0",
					"ai1",
					"ai2"});
	        // The reset and self-test modes are stored as the int values of their enum members,
	        // and self calibration is stored as false.
	        builder.SetValue(hardware,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes,
	            (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
	        builder.SetValue(hardware,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes,
	            (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
	        builder.SetValue(hardware,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration,
	            false);
	        // This is the same definition name, written as {namespace}local, that each chassis
	        // slot in NIcDAQ9179_77F4CatalogItem uses.
	        hardwareDiscoveryHelper.AddModuleConnector(hardware,  new NationalInstruments.SystemModel.SlotConnectorInfo(
	            "cSeries",   // Connector definition type name
	            "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")); // Connector definition name
	    }
   }
}
