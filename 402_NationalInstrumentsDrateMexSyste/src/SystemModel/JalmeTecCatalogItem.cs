using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemModel
{
	/// <summary>
	/// Represents the device catalog item for the JalmeTec-5450.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5450CatalogItem), AccessModifier = CatalogAccessModifier.SystemDesigner)]
	[WithHardwareIdentifierMetadata(1, 4243, 1942275268)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class JalmeTec5450CatalogItem : ICatalogItemExport<FGenPXIModuleKind>
	{
		/// <summary>Contains the initialization deivce name.</summary>
		public static readonly XName Name = XName.Get("JalmeTec5450", "http://www.ni.com/DrateMex.SystemDesigner/SystemModel");

		/// <inheritdoc />
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper is asked for through the builder by its interface type. It creates the
			// device root and attaches the slot connector, while plain property values go through
			// builder.SetValue on that root.
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The model string passed here is the same text as the local name of this class's Name
			// field. Nothing ties the two together, so a rename has to change both by hand.
			var deviceRoot = helper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "JalmeTec5450", null, 1);

			// The soft front panel list is a string array, so more panel identifiers can be added
			// to it. Every entry in this file lists only the function generator panel.
			builder.SetValue(deviceRoot, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
			// The reset and self-test modes are given as the integer 1 and are never derived.
			// Every entry in this file uses the same values.
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			// This marks the module as able to calibrate itself. Every entry in this file sets it
			// to true.
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			// The slot connector is given as an expanded XML name, a namespace in braces followed
			// by the local name. It names a hybrid connector, as does the WithModuleMetadata
			// attribute on this class, so change the two together if the slot type changes.
			helper.AddModuleConnector(deviceRoot, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}

	/// <summary>
	/// Represents the device catalog item for the JalmeTec-5451.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5451CatalogItem), AccessModifier = CatalogAccessModifier.SystemDesigner)]
	[WithHardwareIdentifierMetadata(1, 4243, 1921893572)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class JalmeTec5451CatalogItem : ICatalogItemExport<FGenPXIModuleKind>
	{
		/// <summary>Contains the initialization deivce name.</summary>
		public static readonly XName Name = XName.Get("JalmeTec5451", "http://www.ni.com/DrateMex.SystemDesigner/SystemModel");

		/// <inheritdoc />
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// This follows the same pattern as the JalmeTec5450 entry. Only the model string and the
			// last hardware identifier number differ, and the model string repeats the local name
			// of Name.
			var deviceRoot = helper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "JalmeTec5451", null, 1);

			builder.SetValue(deviceRoot, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			// The same hybrid slot connector is used for every module in this file.
			helper.AddModuleConnector(deviceRoot, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}

	/// <summary>
	/// Represents the device catalog item for the JalmeTec-5433.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5433_1CHCatalogItem), AccessModifier = CatalogAccessModifier.SystemDesigner)]
	[WithHardwareIdentifierMetadata(1, 4243, 30937)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class JalmeTec5433_1CHCatalogItem : ICatalogItemExport<FGenPXIModuleKind>
	{
		/// <summary>Contains the initialization deivce name.</summary>
		public static readonly XName Name = XName.Get("JalmeTec5433_1CH", "http://www.ni.com/DrateMex.SystemDesigner/SystemModel");

		/// <inheritdoc />
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The one-channel and two-channel JalmeTec5433 variants are separate catalog items. They
			// differ only in this model string and in the last number of their hardware identifier
			// metadata.
			var deviceRoot = helper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "JalmeTec5433_1CH", null, 1);

			builder.SetValue(deviceRoot, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			// The one-channel JalmeTec5433 variant uses the same hybrid slot connector as the other
			// entries.
			helper.AddModuleConnector(deviceRoot, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}

	/// <summary>
	/// Represents the device catalog item for the JalmeTec-5433.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5433_2CHCatalogItem), AccessModifier = CatalogAccessModifier.SystemDesigner)]
	[WithHardwareIdentifierMetadata(1, 4243, 30938)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class JalmeTec5433_2CHCatalogItem : ICatalogItemExport<FGenPXIModuleKind>
	{
		/// <summary>Contains the initialization deivce name.</summary>
		public static readonly XName Name = XName.Get("JalmeTec5433_2CH", "http://www.ni.com/DrateMex.SystemDesigner/SystemModel");

		/// <inheritdoc />
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// This model string carries the _2CH suffix to match the local name of Name. Without
			// the suffix, this item would share a name with the one-channel entry.
			var deviceRoot = helper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "JalmeTec5433_2CH", null, 1);

			builder.SetValue(deviceRoot, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			// The two-channel JalmeTec5433 variant also uses the hybrid slot connector, in line with
			// its module metadata attribute.
			helper.AddModuleConnector(deviceRoot, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}

	/// <summary>
	/// Represents the device catalog item for the JalmeTec-5423.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5423_1CHCatalogItem), AccessModifier = CatalogAccessModifier.SystemDesigner)]
	[WithHardwareIdentifierMetadata(1, 4243, 30935)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class JalmeTec5423_1CHCatalogItem : ICatalogItemExport<FGenPXIModuleKind>
	{
		/// <summary>Contains the initialization deivce name.</summary>
		public static readonly XName Name = XName.Get("JalmeTec5423_1CH", "http://www.ni.com/DrateMex.SystemDesigner/SystemModel");

		/// <inheritdoc />
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The JalmeTec5423 one-channel variant keeps the _1CH suffix here so that it stays
			// distinct from its two-channel counterpart.
			var deviceRoot = helper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "JalmeTec5423_1CH", null, 1);

			builder.SetValue(deviceRoot, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			helper.AddModuleConnector(deviceRoot, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}

	/// <summary>
	/// Represents the device catalog item for the JalmeTec-5423.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5423_2CHCatalogItem), AccessModifier = CatalogAccessModifier.SystemDesigner)]
	[WithHardwareIdentifierMetadata(1, 4243, 30936)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class JalmeTec5423_2CHCatalogItem : ICatalogItemExport<FGenPXIModuleKind>
	{
		/// <summary>Contains the initialization deivce name.</summary>
		public static readonly XName Name = XName.Get("JalmeTec5423_2CH", "http://www.ni.com/DrateMex.SystemDesigner/SystemModel");

		/// <inheritdoc />
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The JalmeTec5423 two-channel variant uses the _2CH suffix, matching the local name of
			// Name and its own hardware identifier.
			var deviceRoot = helper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "JalmeTec5423_2CH", null, 1);

			builder.SetValue(deviceRoot, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			helper.AddModuleConnector(deviceRoot, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}

	/// <summary>
	/// Represents the device catalog item for the JalmeTec-5413.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5413_1CHCatalogItem), AccessModifier = CatalogAccessModifier.SystemDesigner)]
	[WithHardwareIdentifierMetadata(1, 4243, 30933)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class JalmeTec5413_1CHCatalogItem : ICatalogItemExport<FGenPXIModuleKind>
	{
		/// <summary>Contains the initialization deivce name.</summary>
		public static readonly XName Name = XName.Get("JalmeTec5413_1CH", "http://www.ni.com/DrateMex.SystemDesigner/SystemModel");

		/// <inheritdoc />
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The JalmeTec5413 one-channel variant uses the _1CH suffix, matching the local name of
			// Name.
			var deviceRoot = helper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "JalmeTec5413_1CH", null, 1);

			builder.SetValue(deviceRoot, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			helper.AddModuleConnector(deviceRoot, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}

	/// <summary>
	/// Represents the device catalog item for the JalmeTec-5413.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5413_2CHCatalogItem), AccessModifier = CatalogAccessModifier.SystemDesigner)]
	[WithHardwareIdentifierMetadata(1, 4243, 30934)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class JalmeTec5413_2CHCatalogItem : ICatalogItemExport<FGenPXIModuleKind>
	{
		/// <summary>Contains the initialization deivce name.</summary>
		public static readonly XName Name = XName.Get("JalmeTec5413_2CH", "http://www.ni.com/DrateMex.SystemDesigner/SystemModel");

		/// <inheritdoc />
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The JalmeTec5413 two-channel variant uses the _2CH suffix, matching the local name of
			// Name.
			var deviceRoot = helper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "JalmeTec5413_2CH", null, 1);

			builder.SetValue(deviceRoot, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			helper.AddModuleConnector(deviceRoot, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}

    /// <summary>
	/// Represents the device catalog item for the NI PXI-5421.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPXI5421CatalogItem), AccessModifier = CatalogAccessModifier.SystemDesigner)]
	[WithHardwareIdentifierMetadata(1, 4243, 28683)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class NIPXI5421CatalogItem : ICatalogItemExport<FGenPXIModuleKind>
	{
		/// <summary>Contains the initialization deivce name.</summary>
		public static readonly XName Name = XName.Get("NIPXI5421", "http://www.ni.com/DrateMex.SystemDesigner/SystemModel");

		/// <inheritdoc />
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The model string has no "e" after PXI, matching the local name of Name for this PXI
			// module. Apart from that name and the hardware identifier, it is built the same way
			// as the PXIe entries.
			var deviceRoot = helper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "NIPXI5421", null, 1);

			builder.SetValue(deviceRoot, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			// The NIPXI5421 entry uses the same hybrid slot connector as the PXIe modules, as its
			// WithModuleMetadata attribute states.
			helper.AddModuleConnector(deviceRoot, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}

	/// <summary>
	/// Represents the device catalog item for the NI PXI-5422.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPXI5422CatalogItem), AccessModifier = CatalogAccessModifier.SystemDesigner)]
	[WithHardwareIdentifierMetadata(1, 4243, 28943)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class NIPXI5422CatalogItem : ICatalogItemExport<FGenPXIModuleKind>
	{
		/// <summary>Contains the initialization deivce name.</summary>
		public static readonly XName Name = XName.Get("NIPXI5422", "http://www.ni.com/DrateMex.SystemDesigner/SystemModel");

		/// <inheritdoc />
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The model string matches the local name of Name. As in every entry here, it is
			// passed with a null fourth argument and a final argument of 1.
			var deviceRoot = helper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "NIPXI5422", null, 1);

			builder.SetValue(deviceRoot, SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue(deviceRoot, SystemManagement.DiscoverySymbols.SupportsSelfCalibration, true);
			// The NIPXI5422 entry uses the hybrid slot connector, which agrees with the connector
			// type in its module metadata attribute.
			helper.AddModuleConnector(deviceRoot, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}
}
