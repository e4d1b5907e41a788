/*
 * Registers ten PXIe oscilloscope module entries in a system-model catalog, with one class per
 * model. Attributes export each class and attach it to the PXIe peripheral connector item and to a
 * hardware identifier. When the catalog calls Build, the class gets a module helper from the
 * builder and creates a root node under the oscilloscope module kind. It then sets
 * soft-front-panel and discovery values on that root and adds one PXIe slot connector. Apart from
 * their own type names, the classes differ only in their identifier value, model string and Name
 * field, and they share no state.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.TelveRex.SystemDesigner.SystemModel
{
	/// <summary>
	/// The type passed to ExportItemToCatalog is the class itself. When this block is copied for a
	/// new model, that type, the identifier attribute, the model string in Build and the Name field
	/// must all be changed together, because nothing in the code keeps them in step.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5170R_8CHCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x7791)]
	public class JalmeTec5170R_8CHCatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
	{
		/// <summary>
		/// CreateRoot has to run first, because every SetValue call and the connector call after it
		/// take the node it returns. Build returns nothing, so its only effect is what the builder
		/// and helper record against moduleRoot.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper is fetched from the builder on each call rather than held in a field, so
			// the class has no instance state and one instance can build more than once.
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
			// The model string matches the local part of Name at the end of the class. The
			// localized oscilloscope label, the null and the trailing 1 are the same in every
			// class here, so the model string is the only CreateRoot argument that varies between
			// models.
			var moduleRoot = moduleHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5170R_8CH", null, 1);
			
			// The array literal is inferred as string[] and is created anew on each Build call.
			// Its single entry is plain text, so a typo in it is not caught at compile time.
			builder.SetValue(moduleRoot, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{"NationalInstruments.InstrumentFramework.Scope"});
			// The reset-mode and self-test-mode values are both the integer 1, and every class in
			// this file passes the same values.
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration support is set to true for every model here, and no class sets it
			// to false.
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			
			// The explicit XName conversion parses the "{namespace}localName" string into a
			// namespace and a local name. This namespace differs from the one used for Name. Each
			// module gets exactly one connector, labelled "PXIe".
			moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}

		/// <summary>
		/// XName.Get atomizes names, so any XName later built from the same namespace and local
		/// name is the same instance and compares equal to this field.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec5170R_8CH", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
	}

	/// <summary>
	/// The identifier passed to WithHardwareIdentifierMetadata here differs from the one in the
	/// class above. All ten classes pass distinct values as the third argument.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5171R_8CHCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x7793)]
	public class JalmeTec5171R_8CHCatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
			// If this string is edited without also editing Name at the end of the class, the two
			// no longer agree, and no check anywhere compares them.
			var moduleRoot = moduleHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5171R_8CH", null, 1);
			
			builder.SetValue(moduleRoot, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{"NationalInstruments.InstrumentFramework.Scope"});
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			
			// The connector string is repeated as a literal in each class rather than taken from a
			// shared field, so a change to it has to be made in all ten places.
			moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}

		/// <summary>
		/// The namespace string is the same literal in every class, so the local name alone
		/// separates the Name values.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec5171R_8CH", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
	}

	/// <summary>
	/// This identifier and the one on the _8CH_325T class below are different, even though both
	/// model strings end in _325T.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5172_4CH_325TCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x7794)]
	public class JalmeTec5172_4CH_325TCatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
			// Because the suffix _4CH_325T is part of the model string, the next class creates a
			// separate root with its own string.
			var moduleRoot = moduleHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5172_4CH_325T", null, 1);
			
			builder.SetValue(moduleRoot, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{"NationalInstruments.InstrumentFramework.Scope"});
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			
			moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}

		/// <summary>
		/// Name values have to stay unique across these classes, because atomized XNames that share
		/// a namespace and local name cannot be told apart.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec5172_4CH_325T", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
	}

	/// <summary>
	/// This class follows the same pattern as the others. Its identifier value is the only one in
	/// the file that breaks the ascending run of the four-digit values above it.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5172_8CH_325TCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x7851)]
	public class JalmeTec5172_8CH_325TCatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
			// The _8CH_325T and _8CH_410T strings differ only in their last segment, so a
			// copy-and-paste slip between these two classes would go unnoticed.
			var moduleRoot = moduleHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5172_8CH_325T", null, 1);
			
			builder.SetValue(moduleRoot, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{"NationalInstruments.InstrumentFramework.Scope"});
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			
			moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}

		public static readonly XName Name = XName.Get("JalmeTec5172_8CH_325T", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
	}

	/// <summary>
	/// The identifier here sits between those of the 5171R and 5172_4CH classes, although the class
	/// appears later in the file.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5172_8CH_410TCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x7795)]
	public class JalmeTec5172_8CH_410TCatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
			// The model string repeats the class name without its CatalogItem suffix, as it does
			// in every class in this file.
			var moduleRoot = moduleHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5172_8CH_410T", null, 1);
			
			builder.SetValue(moduleRoot, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{"NationalInstruments.InstrumentFramework.Scope"});
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			
			moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}

		public static readonly XName Name = XName.Get("JalmeTec5172_8CH_410T", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
	}

	/// <summary>
	/// This identifier and those on the three classes that follow it are eight hex digits long,
	/// while the earlier ones are four. The attribute receives both kinds the same way.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5185_1MCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x7619C4C4)]
	public class JalmeTec5185_1MCatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
			// The _1M suffix is the only difference from the model string of the next class.
			// Removing it would give two classes the same model string.
			var moduleRoot = moduleHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5185_1M", null, 1);
			
			builder.SetValue(moduleRoot, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{"NationalInstruments.InstrumentFramework.Scope"});
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			
			moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}

		/// <summary>
		/// Besides the model string, this Name value and the identifier are what keep this class
		/// separate from the next one.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec5185_1M", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
	}

	/// <summary>
	/// This entry and JalmeTec5185_1MCatalogItem have separate identifiers and separate Name values,
	/// so the catalog lists them as two items.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5185CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x7468C4C4)]
	public class JalmeTec5185CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
	{
		/// <summary>
		/// Apart from the model string, this Build body is the same as the one in the class above.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
			// Together with Name and the identifier, this string is all that separates this entry
			// from the _1M variant above.
			var moduleRoot = moduleHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5185", null, 1);
			
			builder.SetValue(moduleRoot, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{"NationalInstruments.InstrumentFramework.Scope"});
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			
			moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}

		public static readonly XName Name = XName.Get("JalmeTec5185", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
	}

	/// <summary>
	/// This entry and JalmeTec5186CatalogItem are kept apart only by the identifier and model name.
	/// The rest of Build is identical between them.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5186_1MCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x761AC4C4)]
	public class JalmeTec5186_1MCatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
	{
		/// <summary>
		/// Apart from the model string, the body of this Build is the same as in every other class
		/// in this file.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
			// The _1M suffix here has the same role as in the 5185_1M class, and it separates this
			// root from the one built by the next class.
			var moduleRoot = moduleHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5186_1M", null, 1);
			
			builder.SetValue(moduleRoot, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{"NationalInstruments.InstrumentFramework.Scope"});
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			
			moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}

		public static readonly XName Name = XName.Get("JalmeTec5186_1M", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
	}

	/// <summary>
	/// This identifier differs from the 5186_1M one only in its upper four hex digits.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5186CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x7469C4C4)]
	public class JalmeTec5186CatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
			// If this class's model string were duplicated in another class, two roots would be
			// created with the same text.
			var moduleRoot = moduleHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5186", null, 1);
			
			builder.SetValue(moduleRoot, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{"NationalInstruments.InstrumentFramework.Scope"});
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			
			moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}

		public static readonly XName Name = XName.Get("JalmeTec5186", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
	}

	/// <summary>
	/// The last class has the same attributes as the others, and only its identifier value differs.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5622_DDCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareIdentifierMetadata(1, 0x1093, 0x7548C4C4)]
	public class JalmeTec5622_DDCatalogItem : ICatalogItemExport<OscilloscopePXIModuleKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			
			// The model string carries the _DD suffix exactly as it appears in the class name.
			var moduleRoot = moduleHelper.CreateRoot(OscilloscopePXIModuleKind.Name, LocalizedStrings.Oscilloscope, "JalmeTec5622_DD", null, 1);
			
			builder.SetValue(moduleRoot, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{"NationalInstruments.InstrumentFramework.Scope"});
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(moduleRoot, NationalInstruments.SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			
			// As in every class, exactly one PXIe connector is added, and no other connector kinds
			// are declared.
			moduleHelper.AddModuleConnector(moduleRoot, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}

		/// <summary>
		/// This is the last of the ten Name values, and it shares the namespace literal used by all
		/// the others.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec5622_DD", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
	}
}
