/*
 * Registers catalog entries for PXIe oscilloscope modules, one class per entry. Each class is
 * exported through its ExportItemToCatalogAttribute and matched to hardware by its
 * WithHardwareIdentifierMetadata and WithHardwareDetectionMetadata attributes. Every Build runs in
 * the same order: it gets the module high-level helper from the builder, creates the module root,
 * writes discovery capability values onto that root, and adds a PxiePeripheralConnector slot
 * connector. The root takes a kind name, the shared PXI_Oscilloscope label and an alias. The root
 * returned by CreateRoot is the only state a Build holds, and every later call acts on it, so
 * CreateRoot must come first. Apart from JalmeTec5113, the entries come in pairs: a public
 * driver-backed entry and a private NoDriver entry with the same kind and capabilities but its own
 * identifier string, numeric identifier, Name and alias.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Design;
using NationalInstruments.IdentityClients;
using NationalInstruments.Modeling.GraphModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDesign;
using NationalInstruments.SystemDesign.Discovery;
using NationalInstruments.SystemDesign.Properties;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Versioning;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
	/// <summary>
	/// This is the only entry built on ScopePxiModule5110Kind rather than ScopePxiModuleDAQmxKind.
	/// It is also the only one with no NoDriver counterpart and no SupportedResetModes value. Like
	/// the other public entries, it passes no AccessModifier to the export attribute.
	/// </summary>
	[ExportItemToCatalogAttribute(typeof(JalmeTec5113CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5113", 1, 4243, 31181)]
	[WithHardwareDetectionMetadata(HardwareDetection.NationalInstruments)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec5113CatalogItem : ICatalogItemExport<ScopePxiModule5110Kind>
	{
		/// <summary>
		/// This is the qualified name of the entry. Every entry uses the same namespace URI, so
		/// only the local names tell the names apart; each local name is also passed as the alias
		/// to CreateRoot.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec5113", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

		/// <summary>
		/// This suppresses the CA1502 code analysis complexity rule for Build; the same attribute
		/// sits on every Build in the file.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper creates the root and adds the connector, while capability values are
			// written through the builder itself against the root that the helper returns.
			var highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The alias "JalmeTec5113" matches the local name of Name above, as it does in every
			// entry in this file.
			var scopePxiModule = highLevel.CreateRoot(
				ScopePxiModule5110Kind.Name,
				LocalizedStrings.PXI_Oscilloscope,
				"JalmeTec5113");
			// This entry sets self-test and self-calibration values but no SupportedResetModes
			// value, unlike every DAQmx-kind entry.
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector is described by a short name and a second string in the
            // {namespace}local form that XName parsing accepts. Both strings are repeated verbatim
            // in every entry, so a change to the connector has to be made in each of them.
            highLevel.AddModuleConnector(scopePxiModule, new SlotConnectorInfo("PxiePeripheralConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}
	}

	/// <summary>
	/// This is the public driver-backed partner of JalmeTec5114NoDriver. Both build a
	/// ScopePxiModuleDAQmxKind root with identical capability values and connector. They differ in
	/// the identifier string, the last numeric identifier argument, Name, alias and catalog access
	/// modifier.
	/// </summary>
	[ExportItemToCatalogAttribute(typeof(JalmeTec5114CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5114", 1, 4243, 1996342468)]
	[WithHardwareDetectionMetadata(HardwareDetection.NationalInstruments)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec5114CatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
	{
		/// <summary>
		/// This local name is repeated as the alias in Build, and the two are kept equal in every
		/// entry.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec5114", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public void Build(ICatalogItemBuilder builder)
		{
			var highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// CreateRoot takes the kind name, the display label and the alias. Every entry passes
			// the same PXI_Oscilloscope label, so entries of the same kind differ here only in the
			// alias.
			var scopePxiModule = highLevel.CreateRoot(
				ScopePxiModuleDAQmxKind.Name,
				LocalizedStrings.PXI_Oscilloscope,
				"JalmeTec5114"); // For backward compatibility, this alias should not change
			// Every DAQmx-kind entry writes the same three values: reset modes 1, self-test modes
			// 1 and self-calibration true.
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
            highLevel.AddModuleConnector(scopePxiModule, new SlotConnectorInfo("PxiePeripheralConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}
	}


	/// <summary>
	/// This entry has the same shape as JalmeTec5114. It is exported with
	/// CatalogAccessModifier.Private and identified by the No Driver identifier string and its own
	/// numeric identifier.
	/// </summary>
	[ExportItemToCatalogAttribute(typeof(JalmeTec5114NoDriverCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5114 No Driver", 1, 4243, 30461)]
	[WithHardwareDetectionMetadata(HardwareDetection.NationalInstruments)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec5114NoDriverCatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
	{
		/// <summary>
		/// The NoDriver suffix in the local name keeps this entry's name apart from the
		/// driver-backed JalmeTec5114 entry, which shares the same kind.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec5114NoDriver", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public void Build(ICatalogItemBuilder builder)
		{
			var highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The alias matches the local name of Name, JalmeTec5114NoDriver, so this private
			// entry does not reuse the alias of its public partner.
			var scopePxiModule = highLevel.CreateRoot(
				ScopePxiModuleDAQmxKind.Name,
				LocalizedStrings.PXI_Oscilloscope,
				"JalmeTec5114NoDriver");
			// The capability values match the public JalmeTec5114 entry exactly.
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
                highLevel.AddModuleConnector(scopePxiModule, new SlotConnectorInfo("PxiePeripheralConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}
	}

	/// <summary>
	/// This is the public entry for the NI PXIe-5122 identifier string. Its private counterpart,
	/// JalmeTec5122NoDriver, follows and is built the same way.
	/// </summary>
	[ExportItemToCatalogAttribute(typeof(JalmeTec5122CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5122", 1, 4243, 1923269828)]
	[WithHardwareDetectionMetadata(HardwareDetection.NationalInstruments)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec5122CatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
	{
		/// <summary>
		/// The local name JalmeTec5122 is reused unchanged as the alias in Build.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec5122", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public void Build(ICatalogItemBuilder builder)
		{
			var highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var scopePxiModule = highLevel.CreateRoot(
				ScopePxiModuleDAQmxKind.Name,
				LocalizedStrings.PXI_Oscilloscope,
				"JalmeTec5122"); // For backward compatibility, this alias should not change
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
            highLevel.AddModuleConnector(scopePxiModule, new SlotConnectorInfo("PxiePeripheralConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}
	}


	/// <summary>
	/// Hidden no-driver counterpart of JalmeTec5122. It shares that entry's kind, capabilities and
	/// connector, and differs in device identifier, name and catalog visibility.
	/// </summary>
	[ExportItemToCatalogAttribute(typeof(JalmeTec5122NoDriverCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5122 No Driver", 1, 4243, 29346)]
	[WithHardwareDetectionMetadata(HardwareDetection.NationalInstruments)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec5122NoDriverCatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
	{
		/// <summary>
		/// This is kept equal to the alias passed to CreateRoot below, as in the other entries.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec5122NoDriver", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public void Build(ICatalogItemBuilder builder)
		{
			var highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// This uses the same kind name as JalmeTec5122; only the alias argument differs.
			var scopePxiModule = highLevel.CreateRoot(
				ScopePxiModuleDAQmxKind.Name,
				LocalizedStrings.PXI_Oscilloscope,
				"JalmeTec5122NoDriver");
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
                highLevel.AddModuleConnector(scopePxiModule, new SlotConnectorInfo("PxiePeripheralConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}
	}

	/// <summary>
	/// This is the two-channel 5160 entry. The four-channel variant is a separate class with its
	/// own identifier string and numeric identifier. Both build the same kind, capabilities and
	/// connector, so the channel count appears only in the identity attributes, Name and alias,
	/// never in the Build steps.
	/// </summary>
	[ExportItemToCatalogAttribute(typeof(JalmeTec51602CHCatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5160 2CH", 1, 4243, 1993393348)]
	[WithHardwareDetectionMetadata(HardwareDetection.NationalInstruments)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec51602CHCatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec51602CH", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public void Build(ICatalogItemBuilder builder)
		{
			var highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The alias carries the channel count, as the identifier string does.
			var scopePxiModule = highLevel.CreateRoot(
				ScopePxiModuleDAQmxKind.Name,
				LocalizedStrings.PXI_Oscilloscope,
				"JalmeTec51602CH"); // For backward compatibility, this alias should not change
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
            highLevel.AddModuleConnector(scopePxiModule, new SlotConnectorInfo("PxiePeripheralConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}
	}


	/// <summary>
	/// Hidden no-driver counterpart of the two-channel JalmeTec5160 entry. It shares that entry's
	/// kind, capabilities and connector, and differs in device identifier, name and catalog
	/// visibility.
	/// </summary>
	[ExportItemToCatalogAttribute(typeof(JalmeTec51602CHNoDriverCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5160 2CH No Driver", 1, 4243, 30416)]
	[WithHardwareDetectionMetadata(HardwareDetection.NationalInstruments)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec51602CHNoDriverCatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
	{
		/// <summary>
		/// The local name joins the channel suffix and then the NoDriver suffix, matching the alias
		/// passed below.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec51602CHNoDriver", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public void Build(ICatalogItemBuilder builder)
		{
			var highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var scopePxiModule = highLevel.CreateRoot(
				ScopePxiModuleDAQmxKind.Name,
				LocalizedStrings.PXI_Oscilloscope,
				"JalmeTec51602CHNoDriver");
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
                highLevel.AddModuleConnector(scopePxiModule, new SlotConnectorInfo("PxiePeripheralConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}
	}

	/// <summary>
	/// This is the four-channel 5160 entry. Its Build differs from the two-channel one only in the
	/// alias.
	/// </summary>
	[ExportItemToCatalogAttribute(typeof(JalmeTec51604CHCatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5160 4CH", 1, 4243, 1993458884)]
	[WithHardwareDetectionMetadata(HardwareDetection.NationalInstruments)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec51604CHCatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec51604CH", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public void Build(ICatalogItemBuilder builder)
		{
			var highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// This alias differs from JalmeTec51602CH only in the channel digit.
			var scopePxiModule = highLevel.CreateRoot(
				ScopePxiModuleDAQmxKind.Name,
				LocalizedStrings.PXI_Oscilloscope,
				"JalmeTec51604CH"); // For backward compatibility, this alias should not change
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
            highLevel.AddModuleConnector(scopePxiModule, new SlotConnectorInfo("PxiePeripheralConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}
	}


	/// <summary>
	/// Hidden no-driver counterpart of the four-channel JalmeTec5160 entry. It differs from that
	/// entry in device identifier, name and catalog visibility.
	/// </summary>
	[ExportItemToCatalogAttribute(typeof(JalmeTec51604CHNoDriverCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5160 4CH No Driver", 1, 4243, 30417)]
	[WithHardwareDetectionMetadata(HardwareDetection.NationalInstruments)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec51604CHNoDriverCatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
	{
		/// <summary>
		/// Both the local name and the alias are JalmeTec51604CHNoDriver.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec51604CHNoDriver", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public void Build(ICatalogItemBuilder builder)
		{
			var highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var scopePxiModule = highLevel.CreateRoot(
				ScopePxiModuleDAQmxKind.Name,
				LocalizedStrings.PXI_Oscilloscope,
				"JalmeTec51604CHNoDriver");
			// The capability values match those of the public four-channel entry.
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
                highLevel.AddModuleConnector(scopePxiModule, new SlotConnectorInfo("PxiePeripheralConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}
	}

	/// <summary>
	/// This is the two-channel 5162 entry. It is built exactly like the two-channel 5160 entry
	/// apart from its identifiers, Name and alias.
	/// </summary>
	[ExportItemToCatalogAttribute(typeof(JalmeTec51622CHCatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5162 2CH", 1, 4243, 1993131204)]
	[WithHardwareDetectionMetadata(HardwareDetection.NationalInstruments)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec51622CHCatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec51622CH", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public void Build(ICatalogItemBuilder builder)
		{
			var highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var scopePxiModule = highLevel.CreateRoot(
				ScopePxiModuleDAQmxKind.Name,
				LocalizedStrings.PXI_Oscilloscope,
				"JalmeTec51622CH"); // For backward compatibility, this alias should not change
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
            highLevel.AddModuleConnector(scopePxiModule, new SlotConnectorInfo("PxiePeripheralConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}
	}


	/// <summary>
	/// Hidden no-driver counterpart of the two-channel JalmeTec5162 entry. It shares that entry's
	/// kind, capabilities and connector, and differs in device identifier, name and catalog
	/// visibility.
	/// </summary>
	[ExportItemToCatalogAttribute(typeof(JalmeTec51622CHNoDriverCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5162 2CH No Driver", 1, 4243, 30412)]
	[WithHardwareDetectionMetadata(HardwareDetection.NationalInstruments)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec51622CHNoDriverCatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
	{
		/// <summary>
		/// The local name and alias follow the same channel-then-NoDriver pattern as the 5160
		/// NoDriver entries.
		/// </summary>
		public static readonly XName Name = XName.Get("JalmeTec51622CHNoDriver", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public void Build(ICatalogItemBuilder builder)
		{
			var highLevel = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			var scopePxiModule = highLevel.CreateRoot(
				ScopePxiModuleDAQmxKind.Name,
				LocalizedStrings.PXI_Oscilloscope,
				"JalmeTec51622CHNoDriver");
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(scopePxiModule, DiscoverySymbols.SupportsSelfCalibration, true);
                // As in every entry, the connector is added last, after the capability values have
                // been set on the root.
                highLevel.AddModuleConnector(scopePxiModule, new SlotConnectorInfo("PxiePeripheralConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}
	}
}
