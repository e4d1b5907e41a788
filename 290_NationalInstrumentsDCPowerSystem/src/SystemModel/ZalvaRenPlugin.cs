/*
 * Registers ten catalog items for DC power PXIe modules, plus the four kinds they can build on.
 * Attributes on each item class export it to the catalog and attach hardware identifier, detection
 * and module metadata. Each Build method makes one module through the ICatalogItemBuilder:
 * BuildPxieModule creates it under a kind name, then SetValue calls attach discovery and
 * soft-front-panel properties to the handle it returns. Two items use DCPowerPxiModuleDAQmxKind
 * and eight use DCPowerPxiModuleAtomKind, both derived from DCPowerPxiModuleKind, and four items
 * also add an "Output" accessory slot. Beyond static names, the only shared data is the
 * CatalogItemConstants list that every item passes in.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DCPower.SystemDesign.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
	/// <summary>
	/// The identifier attribute here takes a sixth argument, an int array, after its fifth number.
	/// Only this item and JalmeTec4154CatalogItem use that longer form; the other eight pass five
	/// values.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec4145CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", 
		"NI PXIe-4145",
		1,
		4243,
		1982710980,
		new int[] { 30253 })]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec4145CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
	{
		// The local part of this name equals the identifier string passed to BuildPxieModule
		// below, and all names in this file share the same namespace string.
		public static readonly XName Name = XName.Get("JalmeTec4145", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");
		public void Build(ICatalogItemBuilder builder)
		{
			// BuildPxieModule must run first because it returns the handle every later SetValue
			// call targets. The kind name passed here matches the generic argument of
			// ICatalogItemExport, as it does in every item in this file, so keep the two together
			// when changing an item's kind.
			var process = builder.BuildPxieModule(DCPowerPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Source_Measure_Unit, "JalmeTec4145");

			// Reset and self-test modes are both set to 1, the same pair of values that all ten
			// items use.
			builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			// Self-calibration support is flagged true here. JalmeTec4154CatalogItem is the one
			// item that leaves this property unset.
			builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
			// Every item passes this same shared list, so editing
			// CatalogItemConstants.SupportedSoftFrontPanels changes the soft front panels recorded
			// for all ten modules at once.
			builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}
	}

	/// <summary>
	/// Unlike the 4145 item, this one passes a single trailing number to the identifier attribute
	/// and builds on DCPowerPxiModuleAtomKind.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec4151CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments",
		"NI PXIe-4151",
		1,
		4243,
		31436)]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec4151CatalogItem : ICatalogItemExport<DCPowerPxiModuleAtomKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec4151", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			// This item and JalmeTec4154CatalogItem are the two that use
			// LocalizedStrings.PXI_Programmable_Power_Supply as their description; the other eight
			// use PXI_Source_Measure_Unit.
			var process = builder.BuildPxieModule(DCPowerPxiModuleAtomKind.Name, LocalizedStrings.PXI_Programmable_Power_Supply, "JalmeTec4151");

			builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
			builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}
	}

	/// <summary>
	/// The module metadata passes 2 as its second argument, where every other item passes 1. The
	/// identifier attribute uses the longer form with an int array, as JalmeTec4145CatalogItem
	/// does.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec4154CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments",
		"NI PXIe-4154",
		1,
		4243,
		1957807300,
		new int[] { 29873 })]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 2, 0)]
	public class JalmeTec4154CatalogItem : ICatalogItemExport<DCPowerPxiModuleDAQmxKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec4154", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var process = builder.BuildPxieModule(DCPowerPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Programmable_Power_Supply, "JalmeTec4154");

			builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			// No SupportsSelfCalibration value is set between the self-test mode and the soft
			// front panel list, so this method leaves that property unset for this module.
			builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}
	}

	/// <summary>
	/// First of the four items that add an accessory slot after the shared properties. Otherwise
	/// its Build body matches the Atom-kind items that have no slot.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec4162CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments",
		"NI PXIe-4162",
		1,
		4243,
		30975)]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec4162CatalogItem : ICatalogItemExport<DCPowerPxiModuleAtomKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec4162", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var process = builder.BuildPxieModule(DCPowerPxiModuleAtomKind.Name, LocalizedStrings.PXI_Source_Measure_Unit, "JalmeTec4162");

			builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
			builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);

			// The slot is added to the same handle after the properties are set, and the helper is
			// fetched from the builder at the point of use rather than kept. It gets the name
			// "Output", the value -1, a one-element array holding "4162 Cal-Pin", and the label
			// LocalizedStrings.Output.
			builder.GetHighLevelHelper<IModuleHighLevelHelper>().AddAccessorySlot(process, "Output", -1,
				new[] { "4162 Cal-Pin" }, LocalizedStrings.Output);
		}
	}

	[ExportItemToCatalog(typeof(JalmeTec4163CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments",
		"NI PXIe-4163",
		1,
		4243,
		30831)]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec4163CatalogItem : ICatalogItemExport<DCPowerPxiModuleAtomKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec4163", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var process = builder.BuildPxieModule(DCPowerPxiModuleAtomKind.Name, LocalizedStrings.PXI_Source_Measure_Unit, "JalmeTec4163");

			builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
			builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);

			// The array holds "4163 Cal-Pin"; JalmeTec416310pACatalogItem further down passes the
			// identical string.
			builder.GetHighLevelHelper<IModuleHighLevelHelper>().AddAccessorySlot(process, "Output", -1,
				new[] { "4163 Cal-Pin" },LocalizedStrings.Output);
		}
	}

	/// <summary>
	/// Plain Atom-kind item with only the shared properties and no accessory slot.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec4190CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments",
		"NI PXIe-4190",
		1,
		4243,
		31023)]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec4190CatalogItem : ICatalogItemExport<DCPowerPxiModuleAtomKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec4190", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var process = builder.BuildPxieModule(DCPowerPxiModuleAtomKind.Name, LocalizedStrings.PXI_Source_Measure_Unit, "JalmeTec4190");

			builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
			builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}
	}

	/// <summary>
	/// Separate catalog item with its own identifier number and a local name ending in "500kHz".
	/// Its Build body matches JalmeTec4190CatalogItem line for line.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec4190500kHzCatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments",
		"NI PXIe-4190 (500kHz)",
		1,
		4243,
		31471)]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec4190500kHzCatalogItem : ICatalogItemExport<DCPowerPxiModuleAtomKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec4190500kHz", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var process = builder.BuildPxieModule(DCPowerPxiModuleAtomKind.Name, LocalizedStrings.PXI_Source_Measure_Unit, "JalmeTec4190500kHz");

			builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
			builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}
	}

	/// <summary>
	/// Same shape as JalmeTec4190CatalogItem apart from its identifier number and names; it adds no
	/// accessory slot.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec4147CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments",
		"NI PXIe-4147",
		1,
		4243,
		31254)]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec4147CatalogItem : ICatalogItemExport<DCPowerPxiModuleAtomKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec4147", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var process = builder.BuildPxieModule(DCPowerPxiModuleAtomKind.Name, LocalizedStrings.PXI_Source_Measure_Unit, "JalmeTec4147");

			builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
			builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}
	}

	/// <summary>
	/// Counterpart of JalmeTec4162CatalogItem with its own identifier number. It reuses the "4162
	/// Cal-Pin" accessory string, so the two accessory lists match.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec416210pACatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments",
		"NI PXIe-4162 (10pA)",
		1,
		4243,
		31457)]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec416210pACatalogItem : ICatalogItemExport<DCPowerPxiModuleAtomKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec416210pA", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var process = builder.BuildPxieModule(DCPowerPxiModuleAtomKind.Name, LocalizedStrings.PXI_Source_Measure_Unit, "JalmeTec416210pA");

			builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
			builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);

			builder.GetHighLevelHelper<IModuleHighLevelHelper>().AddAccessorySlot(process, "Output", -1,
				new[] { "4162 Cal-Pin" }, LocalizedStrings.Output);
		}
	}

	[ExportItemToCatalog(typeof(JalmeTec416310pACatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments",
		"NI PXIe-4163 (10pA)",
		1,
		4243,
		31456)]
	[WithHardwareDetectionMetadata(default(HardwareDetection))]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec416310pACatalogItem : ICatalogItemExport<DCPowerPxiModuleAtomKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec416310pA", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var process = builder.BuildPxieModule(DCPowerPxiModuleAtomKind.Name, LocalizedStrings.PXI_Source_Measure_Unit, "JalmeTec416310pA");

			builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
			builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);

			// This variant reuses the base 4163 accessory string, shared with
			// JalmeTec4163CatalogItem. Keep the two lists in step.
			builder.GetHighLevelHelper<IModuleHighLevelHelper>().AddAccessorySlot(process, "Output", -1,
				new[] { "4163 Cal-Pin" },LocalizedStrings.Output);
		}
	}

	/// <summary>
	/// Base kind for the DC power modules: it derives from PxiModuleKind and adds only a static
	/// Name. The DAQmx and Atom kinds hide that Name with their own.
	/// </summary>
	[ExportKind(typeof(DCPowerPxiModuleKind))]
	[SuppressMessage("Microsoft.Design", "CA1010", MessageId = "System.Collections.Generic.IList`1", Justification = Helpers.StableByDesign)]
	[SuppressMessage("Microsoft.Design", "CA1049", MessageId = "NationalInstruments.SourceModel.Kind", Justification = Helpers.StableByDesign)]
	public class DCPowerPxiModuleKind : PxiModuleKind
	{
		/// <summary>
		/// Public parameterless constructor with an empty body; the kind keeps no instance state of
		/// its own.
		/// </summary>
		public DCPowerPxiModuleKind()
		{
		}

		public static readonly KindName Name = KindName.Get("DCPower.DCPowerPxiModule", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");
	}


	[ExportKind(typeof(DCPowerPxiModuleDAQmxKind))]
	[SuppressMessage("Microsoft.Design", "CA1010", MessageId = "System.Collections.Generic.IList`1", Justification = Helpers.StableByDesign)]
	[SuppressMessage("Microsoft.Design", "CA1049", MessageId = "NationalInstruments.SourceModel.Kind", Justification = Helpers.StableByDesign)]
	public class DCPowerPxiModuleDAQmxKind : DCPowerPxiModuleKind
	{
		public DCPowerPxiModuleDAQmxKind()
		{
		}

		/// <summary>
		/// Declared with new, so this field hides the base Name instead of overriding it.
		/// DCPowerPxiModuleDAQmxKind.Name gives "DCPower.DCPowerPxiModuleDAQmx", but code that
		/// reads Name through DCPowerPxiModuleKind gets the base kind's name, because static
		/// members bind to the type written at the call site.
		/// </summary>
		public static readonly new KindName Name =  KindName.Get("DCPower.DCPowerPxiModuleDAQmx", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");
	}


	[ExportKind(typeof(DCPowerPxiModuleAtomKind))]
	[SuppressMessage("Microsoft.Design", "CA1010", MessageId = "System.Collections.Generic.IList`1", Justification = Helpers.StableByDesign)]
	[SuppressMessage("Microsoft.Design", "CA1049", MessageId = "NationalInstruments.SourceModel.Kind", Justification = Helpers.StableByDesign)]
	public class DCPowerPxiModuleAtomKind : DCPowerPxiModuleKind
	{
		public DCPowerPxiModuleAtomKind()
		{
		}

		/// <summary>
		/// Hides the base Name in the same way as the DAQmx kind; eight of the ten catalog items
		/// pass this value to BuildPxieModule.
		/// </summary>
		public static readonly new KindName Name = KindName.Get("DCPower.DCPowerPxiModuleAtom", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");
	}


	/// <summary>
	/// Accessory kind on a separate branch: it derives from AccessoryKind, not from
	/// DCPowerPxiModuleKind, and none of the catalog items in this file build on it.
	/// </summary>
	[ExportKind(typeof(DCPowerAccessoryKind))]
	[SuppressMessage("Microsoft.Design", "CA1010", MessageId = "System.Collections.Generic.IList`1", Justification = Helpers.StableByDesign)]
	[SuppressMessage("Microsoft.Design", "CA1049", MessageId = "NationalInstruments.SourceModel.Kind", Justification = Helpers.StableByDesign)]
	public class DCPowerAccessoryKind : AccessoryKind
	{
		public DCPowerAccessoryKind()
		{
		}

		/// <summary>
		/// Local name "DCPower.DCPowerAccessory" under the namespace string used by every other
		/// name in this file.
		/// </summary>
		public static readonly KindName Name = KindName.Get("DCPower.DCPowerAccessory", "http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel");
	}
}
