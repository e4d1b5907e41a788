/*
 * Registers nine hardware types for a catalog: six accessories and three modules, each a class
 * with export, license, hardware-identifier and detection attributes and a Build method that the
 * catalog calls with an ICatalogItemBuilder. Every Build follows the same path: it asks the
 * builder for a high-level helper, has that helper create a root item under the shared accessory
 * or module kind name, and then writes properties onto that root through builder.SetValue, so the
 * root must exist before any value is set. Accessories stop after three discovery values. Modules
 * also record soft front panels and channel or line names, add a slot connector, and hand the root
 * to a helper built on the same builder, which may add FPGA content. Each class's static Name uses
 * the same XML namespace URI, and its local name is the same string that Build passes to
 * CreateRoot.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Defines a DAQ accessory.
	/// </summary>
	[global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NI9986F_7819CatalogItem), AccessModifier = global::NationalInstruments.SourceModel.CatalogAccessModifier.Package)]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(13, 4243, 30745)]
	// Defines the mechanism used to detect the presence of a hardware item.
	[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.AttemptToDetect)]
	// Identifies the exported catalog item as an accessory.
	[global::NationalInstruments.SystemModel.WithAccessoryMetadataAttribute(new string[] { "Front-mount Dsub Half Bridge" })]
	public class NI9986F_7819CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind>, global::NationalInstruments.SourceModel.ICatalogItemExport
	{
		/// <summary>
		/// The name of this hardware type.
		/// </summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NI9986F_7819", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		
		// Called by the catalog with the builder for this item. It gets the accessory helper,
		// creates the root under DAQAccessoryKind.Name with the localized accessory display name
		// and the hardware type string, and then writes zero reset and self-test modes and no
		// self-calibration onto that root. The helper is requested as IAccessoryHighLevelHelper
		// but cast to IHardwareHighLevelHelper, so CreateRoot is resolved against that interface
		// and takes four arguments, the last passed as null. Nothing is returned: the result
		// exists only in what the builder records.
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// Get the inputs from the build system.
			var accessoryHelper = ((global::NationalInstruments.SystemModel.IHardwareHighLevelHelper)builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IAccessoryHighLevelHelper>());

			// Build the accessory.
			var root = accessoryHelper.CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.DAQAccessory, "NI9986F_7819", null);
			
			// DAQ accessories
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 0);
			// Both mode values are written after CreateRoot because every SetValue call targets
			// the root it returned. Each of the six accessories in this file writes 0 here, while
			// the three modules below write 1.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 0);
			// SupportsSelfCalibration is false for every item in this file, accessories and
			// modules alike. Among these three discovery settings, only the reset and self-test
			// values differ between the two groups.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

	/// <summary>
	/// Defines a DAQ accessory.
	/// </summary>
	[global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NI9987F_781ACatalogItem), AccessModifier = global::NationalInstruments.SourceModel.CatalogAccessModifier.Package)]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(13, 4243, 30746)]
	// Defines the mechanism used to detect the presence of a hardware item.
	[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.AttemptToDetect)]
	// Identifies the exported catalog item as an accessory.
	[global::NationalInstruments.SystemModel.WithAccessoryMetadataAttribute(new string[] { "Front-mount Dsub 60V Attenuator" })]
	public class NI9987F_781ACatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind>, global::NationalInstruments.SourceModel.ICatalogItemExport
	{
		/// <summary>
		/// The name of this hardware type.
		/// </summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NI9987F_781A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		
		// Follows the same sequence as the other accessory Build methods and differs only in the
		// hardware type string. That string matches the local name of Name, "NI9987F_781A", as it
		// does in every class here. Editing one without the other leaves the class's Name and the
		// root it builds out of step.
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// Get the inputs from the build system.
			var accessoryHelper = ((global::NationalInstruments.SystemModel.IHardwareHighLevelHelper)builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IAccessoryHighLevelHelper>());

			// Build the accessory.
			var root = accessoryHelper.CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.DAQAccessory, "NI9987F_781A", null);
			
			// DAQ accessories
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 0);
			// Uses the same integer 0 for self-test modes as the reset value above, matching every
			// accessory in this file.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 0);
			// Last write on the root. The accessory has no channels, connectors or FPGA content,
			// so Build ends here.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

	/// <summary>
	/// Defines a DAQ accessory.
	/// </summary>
	[global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NITB9212MiniTC_781BCatalogItem), AccessModifier = global::NationalInstruments.SourceModel.CatalogAccessModifier.Package)]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(13, 4243, 30747)]
	// Defines the mechanism used to detect the presence of a hardware item.
	[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.AttemptToDetect)]
	// Identifies the exported catalog item as an accessory.
	[global::NationalInstruments.SystemModel.WithAccessoryMetadataAttribute(new string[] { "48-Pin Din Isothermal Mini TC for NI 9212" })]
	public class NITB9212MiniTC_781BCatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind>, global::NationalInstruments.SourceModel.ICatalogItemExport
	{
		/// <summary>
		/// The name of this hardware type.
		/// </summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NITB9212MiniTC_781B", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		
		// The hardware type string mirrors Name's local name. The accessory metadata above lists a
		// single description string, and the detection attribute is AttemptToDetect, as for the
		// two accessories before it. The body is the same three-value accessory build.
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// Get the inputs from the build system.
			var accessoryHelper = ((global::NationalInstruments.SystemModel.IHardwareHighLevelHelper)builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IAccessoryHighLevelHelper>());

			// Build the accessory.
			var root = accessoryHelper.CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.DAQAccessory, "NITB9212MiniTC_781B", null);
			
			// DAQ accessories
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 0);
			// Self-test modes are set to 0 on the root created just above, in the same order as
			// the other accessories.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 0);
			// Self-calibration is false, so this accessory is recorded with no calibration support
			// alongside its zero modes.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

	/// <summary>
	/// Defines a DAQ accessory.
	/// </summary>
	[global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NITB4340_782ACatalogItem), AccessModifier = global::NationalInstruments.SourceModel.CatalogAccessModifier.Package)]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(13, 4243, 30762)]
	// Defines the mechanism used to detect the presence of a hardware item.
	[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.NotSupported)]
	// Identifies the exported catalog item as an accessory.
	[global::NationalInstruments.SystemModel.WithAccessoryMetadataAttribute(new string[] { "PXIe SC 4-chan AC LVDT" })]
	public class NITB4340_782ACatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind>, global::NationalInstruments.SourceModel.ICatalogItemExport
	{
		/// <summary>
		/// The name of this hardware type.
		/// </summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NITB4340_782A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		
		// From this class on, the accessories declare HardwareDetection.NotSupported instead of
		// AttemptToDetect. Build does not read that attribute, so its steps and the three
		// discovery values stay unchanged.
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// Get the inputs from the build system.
			var accessoryHelper = ((global::NationalInstruments.SystemModel.IHardwareHighLevelHelper)builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IAccessoryHighLevelHelper>());

			// Build the accessory.
			var root = accessoryHelper.CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.DAQAccessory, "NITB4340_782A", null);
			
			// DAQ accessories
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 0);
			// Written on the root returned by CreateRoot. Setting a value before CreateRoot ran
			// would have no root to target.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 0);
			// Same false self-calibration flag as every other item in the file.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

	/// <summary>
	/// Defines a DAQ accessory.
	/// </summary>
	[global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NITB4300C_782DCatalogItem), AccessModifier = global::NationalInstruments.SourceModel.CatalogAccessModifier.Package)]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(13, 4243, 30765)]
	// Defines the mechanism used to detect the presence of a hardware item.
	[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.NotSupported)]
	// Identifies the exported catalog item as an accessory.
	[global::NationalInstruments.SystemModel.WithAccessoryMetadataAttribute(new string[] { "PXIe SC 8-chan isolated current" })]
	public class NITB4300C_782DCatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind>, global::NationalInstruments.SourceModel.ICatalogItemExport
	{
		/// <summary>
		/// The name of this hardware type.
		/// </summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NITB4300C_782D", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		
		// Builds an accessory under DAQAccessoryKind.Name using the type string "NITB4300C_782D",
		// which equals Name's local name. Like the previous accessory, it is declared NotSupported
		// for detection, and its body matches the other five accessory builds step for step.
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// Get the inputs from the build system.
			var accessoryHelper = ((global::NationalInstruments.SystemModel.IHardwareHighLevelHelper)builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IAccessoryHighLevelHelper>());

			// Build the accessory.
			var root = accessoryHelper.CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.DAQAccessory, "NITB4300C_782D", null);
			
			// DAQ accessories
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 0);
			// Zero self-test modes, paired with the zero reset modes written on the line before.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 0);
			// Ends the build with self-calibration disabled, and no further content is added to
			// the root.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}

	/// <summary>
	/// Defines a DAQ accessory.
	/// </summary>
	[global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NITB4302C_782ECatalogItem), AccessModifier = global::NationalInstruments.SourceModel.CatalogAccessModifier.Package)]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(13, 4243, 30766)]
	// Defines the mechanism used to detect the presence of a hardware item.
	[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.NotSupported)]
	// Identifies the exported catalog item as an accessory.
	[global::NationalInstruments.SystemModel.WithAccessoryMetadataAttribute(new string[] { "PXIe SC 32-chan AI Current" })]
	public class NITB4302C_782ECatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind>, global::NationalInstruments.SourceModel.ICatalogItemExport
	{
		/// <summary>
		/// The name of this hardware type.
		/// </summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NITB4302C_782E", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		
		// Last accessory in the file. It creates the root with "NITB4302C_782E", matching Name,
		// and writes the same three discovery values in the same order as the others.
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// Get the inputs from the build system.
			var accessoryHelper = ((global::NationalInstruments.SystemModel.IHardwareHighLevelHelper)builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IAccessoryHighLevelHelper>());

			// Build the accessory.
			var root = accessoryHelper.CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQAccessoryKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.DAQAccessory, "NITB4302C_782E", null);
			
			// DAQ accessories
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 0);
			// Self-test modes set to 0, as for every accessory here.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 0);
			// False self-calibration completes the accessory root.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}
}

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Defines a module that targets the Compact DAQ chassis.
	/// </summary>
	[global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NI9232BNC_7868CatalogItem), AccessModifier = global::NationalInstruments.SourceModel.CatalogAccessModifier.Package)]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(9, 4243, 30824)]
	// Defines the mechanism used to detect the presence of a hardware item.
	[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.NotSupported)]
	// Identifies the exported catalog item as a module.
	[global::NationalInstruments.SystemModel.WithModuleMetadataAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9232BNC_7868CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQModuleKind>, global::NationalInstruments.SourceModel.ICatalogItemExport
	{
		/// <summary>
		/// The name of this hardware type.
		/// </summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NI9232BNC_7868", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		
		// Called by the catalog with the builder. It requests IModuleHighLevelHelper directly,
		// without a cast, and its CreateRoot takes a fifth argument, here 1, after the null. The
		// root then receives the soft front panel list, three analog input channel names, the
		// discovery values and a slot connector. Finally it is passed, along with a helper built
		// on the same builder, for FPGA content. Each step writes onto the root returned by
		// CreateRoot, so CreateRoot has to run first.
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// Get the inputs from the build system.
			var moduleHelper = builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IModuleHighLevelHelper>();

			// Build the module.
			var root = moduleHelper.CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQModuleKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesSoundAndVibrationInputModule, "NI9232BNC_7868", null, 1);
			
			// NxG modules
			builder.SetValue(root, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			
			// DAQ modules
			builder.SetValue(root, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2" });
			
			// Modules record 1 for SupportedResetModes, unlike the 0 written for accessories. The
			// value is passed as a plain integer.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			// Self-test modes use the same value, 1, as reset modes, and all three modules do the
			// same.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration stays false for modules as well as accessories.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
			// The connector is named "cSeries" and points at the XName CompactDAQDefinition, built
			// with the same namespace URI as every Name field in this file. An XName built with a
			// different URI does not compare equal to one built with this URI, even when the local
			// names match.
			moduleHelper.AddModuleConnector(root, new global::NationalInstruments.SystemModel.SlotConnectorInfo("cSeries", global::System.Xml.Linq.XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
				// The FPGA helper is created from the builder passed to Build, so any content it
				// adds goes through the same builder as the values set above. It is constructed
				// only after the connector is added.
				var helper = new global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CSeriesFpgaSdHelper(builder);
				// Passes the root, the identifier "NI_9232" and the same localized string used as
				// the display name in CreateRoot. Whether anything is added is decided inside
				// ConditionalAddFpgaContent.
				helper.ConditionalAddFpgaContent(root, "NI_9232", global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesSoundAndVibrationInputModule);
		}
	}

	/// <summary>
	/// Defines a module that targets the Compact DAQ chassis.
	/// </summary>
	[global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NI9230BNC_7869CatalogItem), AccessModifier = global::NationalInstruments.SourceModel.CatalogAccessModifier.Package)]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(9, 4243, 30825)]
	// Defines the mechanism used to detect the presence of a hardware item.
	[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.NotSupported)]
	// Identifies the exported catalog item as a module.
	[global::NationalInstruments.SystemModel.WithModuleMetadataAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9230BNC_7869CatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQModuleKind>, global::NationalInstruments.SourceModel.ICatalogItemExport
	{
		/// <summary>
		/// The name of this hardware type.
		/// </summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NI9230BNC_7869", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		
		// Has the same shape as the NI9232BNC_7868 Build, with the same three analog input
		// channels, the same soft front panel and the same localized display string. Only the
		// hardware type string and the identifier passed to the FPGA helper differ.
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// Get the inputs from the build system.
			var moduleHelper = builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IModuleHighLevelHelper>();

			// Build the module.
			var root = moduleHelper.CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQModuleKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesSoundAndVibrationInputModule, "NI9230BNC_7869", null, 1);
			
			// NxG modules
			builder.SetValue(root, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			
			// DAQ modules
			builder.SetValue(root, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2" });
			
			// Reset modes are 1, matching the other modules rather than the accessories.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			// Self-test modes are also 1.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			// No self-calibration, the same as every item in the file.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
			// Adds the same "cSeries" connector to CompactDAQDefinition as the other modules. It
			// comes after the discovery values and before the FPGA helper, the order all three
			// modules use.
			moduleHelper.AddModuleConnector(root, new global::NationalInstruments.SystemModel.SlotConnectorInfo("cSeries", global::System.Xml.Linq.XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
				// A new helper is built for this call from the same builder, so no helper state is
				// shared between modules.
				var helper = new global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CSeriesFpgaSdHelper(builder);
				// The identifier "NI_9230" and the sound-and-vibration display string are handed
				// to the helper, which decides whether FPGA content is added to this root.
				helper.ConditionalAddFpgaContent(root, "NI_9230", global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesSoundAndVibrationInputModule);
		}
	}

	/// <summary>
	/// Defines a module that targets the Compact DAQ chassis.
	/// </summary>
	[global::System.ComponentModel.Composition.PartMetadataAttribute("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[global::NationalInstruments.SourceModel.ExportItemToCatalogAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NI9436_786DCatalogItem), AccessModifier = global::NationalInstruments.SourceModel.CatalogAccessModifier.Package)]
	[global::NationalInstruments.SystemModel.WithHardwareIdentifierMetadataAttribute(9, 4243, 30829)]
	// Defines the mechanism used to detect the presence of a hardware item.
	[global::NationalInstruments.SystemManagement.WithHardwareDetectionMetadataAttribute(global::NationalInstruments.SystemManagement.HardwareDetection.NotSupported)]
	// Identifies the exported catalog item as a module.
	[global::NationalInstruments.SystemModel.WithModuleMetadataAttribute(typeof(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQDefinitionCatalogItem), 1, 0)]
	public class NI9436_786DCatalogItem : global::NationalInstruments.SourceModel.ICatalogItemExport<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQModuleKind>, global::NationalInstruments.SourceModel.ICatalogItemExport
	{
		/// <summary>
		/// The name of this hardware type.
		/// </summary>
		public static readonly global::System.Xml.Linq.XName Name = global::System.Xml.Linq.XName.Get("NI9436_786D", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		
		// Uses the digital module display string and, instead of analog channels, records four
		// counter input channels, eight digital input lines and one digital input port. The
		// discovery values, the cSeries connector and the FPGA helper call follow in the same
		// order as in the other modules.
		public void Build(global::NationalInstruments.SourceModel.ICatalogItemBuilder builder)
		{
			// Get the inputs from the build system.
			var moduleHelper = builder.GetHighLevelHelper<global::NationalInstruments.SystemModel.IModuleHighLevelHelper>();

			// Build the module.
			var root = moduleHelper.CreateRoot(global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQModuleKind.Name, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesDigitalModule, "NI9436_786D", null, 1);
			
			// NxG modules
			builder.SetValue(root, global::NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.DigitalInput" });
			
			// DAQ modules
			builder.SetValue(root, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.CIChannels, new[] { "ctr0", "ctr1", "ctr2", "ctr3" });
			// Eight line names, line0 through line7, all under port0. The counter channels ctr0 to
			// ctr3 were written just before on the same root.
			builder.SetValue(root, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
			// DIPorts holds only port0, the prefix shared by all eight names written to DILines.
			builder.SetValue(root, global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DIPorts, new[] { "port0" });
			
			// Reset modes are 1, as for the two sound-and-vibration modules.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			// Self-test modes are 1, so all three modules share identical discovery values.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration is false here too.
			builder.SetValue(root, global::NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, false);
			// The connector has the same name and target XName as in the other modules, so all
			// three attach through the same "cSeries" connector definition.
			moduleHelper.AddModuleConnector(root, new global::NationalInstruments.SystemModel.SlotConnectorInfo("cSeries", global::System.Xml.Linq.XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));
				// Built from this Build call's builder, so the FPGA content lands in the same item
				// being built.
				var helper = new global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CSeriesFpgaSdHelper(builder);
				// Passes "NI_9436" and the digital module string, the same string given to
				// CreateRoot above, and leaves the decision to add content to the helper.
				helper.ConditionalAddFpgaContent(root, "NI_9436", global::NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.CSeriesDigitalModule);
		}
	}
}
