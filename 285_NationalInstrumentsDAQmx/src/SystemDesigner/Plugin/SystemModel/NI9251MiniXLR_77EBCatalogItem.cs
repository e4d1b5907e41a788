/*
 * Describes a C Series voltage input module with two channels for the catalog. Build gets a module
 * helper and creates the root hardware item with the same voltage input label as the NI9209DSUB
 * item. It then stores one soft front panel name, the channel list, and the reset, self-test and
 * self-calibration settings on that root, and adds a C Series module connector last. Unlike the
 * NI9209DSUB item, it adds no accessory slot.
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
	/// Exports the NI9251MiniXLR_77EB catalog item
	/// </summary>
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9251MiniXLR_77EBCatalogItem), AccessModifier = CatalogAccessModifier.FriendInternal)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(9, 4243, 30699)]
	[PartMetadata("LicenseIdentifier", new string[] {
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Offline)]
	[NationalInstruments.SystemModel.WithModuleMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQDefinitionCatalogItem), 1,0)]
	public class NI9251MiniXLR_77EBCatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQModuleKind>
	{
	    // The local part matches the identifier passed to CreateRoot, in the plugin's system-model
	    // namespace.
	    public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NI9251MiniXLR_77EB", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	    public void Build(ICatalogItemBuilder builder)
	    {
	        var hardwareDiscoveryHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
	        // The label LocalizedStrings.CSeriesVoltageInputModule is shared with NI9209DSUB_77F1,
	        // so the two items show the same label and differ in identifier.
	        var hardware = hardwareDiscoveryHelper.CreateRoot(
	            CompactDAQModuleKind.Name,
	            LocalizedStrings.CSeriesVoltageInputModule,
	            "NI9251MiniXLR_77EB",
	            null,
	            1);
	        builder.SetValue(hardware, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
          {
			 "NationalInstruments.InstrumentFramework.AnalogInput"
          });
	        // Two channels, ai0 and ai1, are stored as IReadOnlyList<string> through the explicit
	        // type argument.
	        builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(hardware, DAQmxSymbols.AIChannels, new string[] {
					"ai0",
					"ai1"});
	        // The reset and self-test enum members are cast to int before being stored, and self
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
	        // The definition name is the same {namespace}local string that the chassis slots in
	        // NIcDAQ9179_77F4CatalogItem use.
	        hardwareDiscoveryHelper.AddModuleConnector(hardware,  new NationalInstruments.SystemModel.SlotConnectorInfo(
	            "cSeries",   // Connector definition type name
	            "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")); // Connector definition name
	    }
   }
}
