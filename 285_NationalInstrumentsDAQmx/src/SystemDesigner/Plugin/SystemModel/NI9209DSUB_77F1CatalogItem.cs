/*
 * Describes a C Series voltage input module for the system designer catalog. Build asks the
 * builder for a module helper and creates the root hardware item. It then attaches one soft front
 * panel name, 32 analog input channel names, reset, self-test and self-calibration settings, a C
 * Series module connector and one accessory slot. Every later call takes the object that
 * CreateRoot returns, so the root has to be created first. The class attributes carry the export,
 * hardware identifier, license, detection and module metadata.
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
	/// Exports the NI9209DSUB_77F1 catalog item
	/// </summary>
	[NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9209DSUB_77F1CatalogItem), AccessModifier = CatalogAccessModifier.FriendInternal)]
	[NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(9, 4243, 30705)]
	[PartMetadata("LicenseIdentifier", new string[] {
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[NationalInstruments.SystemManagement.WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Offline)]
	[NationalInstruments.SystemModel.WithModuleMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQDefinitionCatalogItem), 1,0)]
	public class NI9209DSUB_77F1CatalogItem : NationalInstruments.SourceModel.ICatalogItemExport<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQModuleKind>
	{
	    // Qualified name in the plugin's system-model namespace. Its local part equals the
	    // identifier string passed to CreateRoot below, so renaming one without the other makes
	    // them differ.
	    public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NI9209DSUB_77F1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	    public void Build(ICatalogItemBuilder builder)
	    {
	        // The module helper built here creates the root and adds the module connector, and
	        // later it is cast to reach the accessory slot call.
	        var hardwareDiscoveryHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
	        var hardware = hardwareDiscoveryHelper.CreateRoot(
	            CompactDAQModuleKind.Name,
	            LocalizedStrings.CSeriesVoltageInputModule,
	            "NI9209DSUB_77F1",
	            null,
	            1);
	        builder.SetValue(hardware, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
          {
			 "NationalInstruments.InstrumentFramework.AnalogInput"
          });
	        // The explicit type argument stores the array as IReadOnlyList<string>. The 32 names,
	        // ai0 to ai31, are written in string order, so ai1 is followed by ai10 and ai19 by
	        // ai2, and that is the order stored.
	        builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(hardware, DAQmxSymbols.AIChannels, new string[] {
					"ai0",
					"ai1",
					"ai10",
					"ai11",
					"ai12",
					"ai13",
					"ai14",
					"ai15",
					"ai16",
					"ai17",
					"ai18",
					"ai19",
					"ai2",
					"ai20",
					"ai21",
					"ai22",
					"ai23",
					"ai24",
					"ai25",
					"ai26",
					"ai27",
					"ai28",
					"ai29",
					"ai3",
					"ai30",
					"ai31",
					"ai4",
					"ai5",
					"ai6",
					"ai7",
					"ai8",
					"ai9"});
	        // The enum members are cast to int, so these settings are stored as plain integers.
	        builder.SetValue(hardware,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes,
	            (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
	        builder.SetValue(hardware,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes,
	            (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
	        builder.SetValue(hardware,
	            NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration,
	            false);
	        // The connector definition name uses the "{namespace}local" form. It matches the
	        // string on every slot of the NIcDAQ9179_77F4 chassis item.
	        hardwareDiscoveryHelper.AddModuleConnector(hardware,  new NationalInstruments.SystemModel.SlotConnectorInfo(
	            "cSeries",   // Connector definition type name
	            "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")); // Connector definition name
	        // This is a direct cast. If the helper object does not also implement the accessory
	        // connector interface, it throws InvalidCastException, and Build stops after the
	        // module connector has already been added.
	        var accessoryHelper = (NationalInstruments.SystemModel.IAccessoryConnectorHighLevelHelper)hardwareDiscoveryHelper;
	        accessoryHelper.AddAccessorySlot(hardware, "Connector0", 0,
	            new[] { "37-Pin TB" }, LocalizedStrings.Connector0);
	    }
   }
}
