/*
 * Declares the scope hardware kinds and the catalog entries that describe individual instruments
 * for the system model. Each kind class is registered through ExportKind and carries a static
 * KindName. Each catalog item class is registered through ExportItemToCatalog, carries
 * identification and placement data in its attributes, and implements Build. Every Build first
 * asks the builder for a module or device process under a DAQmx kind name. It then enables
 * diagnostic support on that process and sets its supported soft front panels, so the first call's
 * result feeds the other two.
 */
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.SystemModel
{
	/// <summary>
	/// Base kind for PXI scope modules, derived from PxiModuleKind; ScopePxiModuleDAQmxKind extends
	/// it, so anything the base type defines is shared by that variant.
	/// </summary>
	[ExportKind(typeof(ScopePxiModuleKind))]
	public class ScopePxiModuleKind : PxiModuleKind
	{
		public ScopePxiModuleKind()
		{}

		/// <summary>
		/// Static readonly, so KindName.Get runs once when the type is first used; the catalog
		/// items below pass the DAQmx subclass's Name rather than this one.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopePxiModule", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// Desktop counterpart of ScopePxiModuleKind, derived from DesktopModuleKind and extended by
	/// ScopeDesktopModuleDAQmxKind.
	/// </summary>
	[ExportKind(typeof(ScopeDesktopModuleKind))]
	public class ScopeDesktopModuleKind : DesktopModuleKind
	{
		public ScopeDesktopModuleKind()
		{}

		public static readonly KindName Name = KindName.Get("Scope.ScopeDesktopModule", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

	}

	/// <summary>
	/// Derives straight from DeviceKind rather than a module kind, unlike the PXI and desktop kinds
	/// above.
	/// </summary>
	[ExportKind(typeof(ScopeUsbDeviceKind))]
	public class ScopeUsbDeviceKind : DeviceKind
	{
		public ScopeUsbDeviceKind()
		{}

		/// <summary>
		/// Shares the namespace string used by every KindName and XName in this file; only the
		/// local part tells the kinds apart.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopeUsbDevice", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

	}

	/// <summary>
	/// Registered as its own kind through ExportKind even though it inherits from
	/// ScopePxiModuleKind, so both the base and the DAQmx kind are exported.
	/// </summary>
	[ExportKind(typeof(ScopePxiModuleDAQmxKind))]
	public class ScopePxiModuleDAQmxKind : ScopePxiModuleKind
	{
		public ScopePxiModuleDAQmxKind()
		{}

		/// <summary>
		/// The new modifier hides the inherited static Name instead of replacing it:
		/// ScopePxiModuleDAQmxKind.Name gives "Scope.ScopePxiModuleDAQmx", while
		/// ScopePxiModuleKind.Name still gives "Scope.ScopePxiModule", so callers get the kind of
		/// the type they name.
		/// </summary>
		public static new readonly KindName Name = KindName.Get("Scope.ScopePxiModuleDAQmx", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// Registered separately through ExportKind, like the PXI DAQmx kind, and used as the kind for
	/// every desktop catalog item here.
	/// </summary>
	[ExportKind(typeof(ScopeDesktopModuleDAQmxKind))]
	public class ScopeDesktopModuleDAQmxKind : ScopeDesktopModuleKind
	{
		public ScopeDesktopModuleDAQmxKind()
		{}

		/// <summary>
		/// Hides the base Name in the same way, so ScopeDesktopModuleDAQmxKind.Name and
		/// ScopeDesktopModuleKind.Name stay distinct values.
		/// </summary>
		public static new readonly KindName Name = KindName.Get("Scope.ScopeDesktopModuleDAQmx", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// PXIe catalog entry: its identifier metadata uses the six-argument form with a trailing int
	/// array, and its module metadata ties it to PxiePeripheralConnectorCatalogItem with 3 and 0,
	/// where the other two PXIe items pass 1 and 0. Detection is marked NotSupported, so no
	/// hardware detection is declared for this entry.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec518650OhmOnlyCatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5186 50 Ohm Only", 1, 4243, 1953088708, new int[] { 29801 })]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 3, 0)]
	public class JalmeTec518650OhmOnlyCatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
	{
		// Called with the catalog builder; all three steps act on the process created in the first
		// statement, so that call has to stay first.
		public void Build(ICatalogItemBuilder builder)
		{
			// Uses the PXIe builder and the DAQmx PXI kind; the string argument is the same text
			// as the local part of this class's Name.
			IProcess moduleProcess = builder.BuildScopePxieModule(ScopePxiModuleDAQmxKind.Name, "JalmeTec518650OhmOnly");
			// Turns on diagnostic support for the new process by passing true.
			builder.AddDiagnosticSupport(moduleProcess, true);
			// Writes the shared CatalogItemConstants value under the SupportedSoftFrontPanels
			// symbol, so every entry in this file reports the same soft front panels.
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		// Its local name is the same text passed to BuildScopePxieModule in Build, so the item's
		// XName and its process name agree.
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("JalmeTec518650OhmOnly", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// Follows the same pattern as the entry above; only the identifier values, the module metadata
	/// numbers 1 and 0, and the name string differ.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5622CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5622", 1, 4243, 1938539716, new int[] { 29579 })]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec5622CatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			// Same three-step build as the other PXIe items, differing only in the name string.
			IProcess moduleProcess = builder.BuildScopePxieModule(ScopePxiModuleDAQmxKind.Name, "JalmeTec5622");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("JalmeTec5622", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A separate entry for a variant of the 5622 with its own identifier values and name, built
	/// the same way as the plain 5622 entry.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5622DDCCatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5622 (25MHz DDC)", 1, 4243, 1967703236, new int[] { 30024 })]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	public class JalmeTec5622DDCCatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			// The name string "JalmeTec5622DDC" differs from the plain 5622 entry, so the two
			// items get distinct processes and XNames.
			IProcess moduleProcess = builder.BuildScopePxieModule(ScopePxiModuleDAQmxKind.Name, "JalmeTec5622DDC");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("JalmeTec5622DDC", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// First desktop entry: its five-argument identifier has no trailing int array, its module
	/// metadata points to DesktopConnectorDefinitionCatalogItem, and WithPlatformSupportMetadata
	/// limits it to DesktopHost, which the PXIe entries do not declare.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI5105CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5105", 1, 4243, 29355)]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(DesktopConnectorDefinitionCatalogItem), 1, 0)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class NIPCI5105CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
	{
		/// <summary>
		/// Same three-step build as the PXIe items, but through BuildScopeDesktopModule with the
		/// DAQmx desktop kind.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			IProcess moduleProcess = builder.BuildScopeDesktopModule(ScopeDesktopModuleDAQmxKind.Name, "NIPCI5105");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCI5105", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// Identical in shape to the NIPCI5105 entry; only the identifier number and the name differ.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI5114CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5114", 1, 4243, 29005)]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(DesktopConnectorDefinitionCatalogItem), 1, 0)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class NIPCI5114CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			IProcess moduleProcess = builder.BuildScopeDesktopModule(ScopeDesktopModuleDAQmxKind.Name, "NIPCI5114");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCI5114", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// Same desktop pattern; the identifier's last argument and the name are the only differences.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI5122CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5122", 1, 4243, 10448)]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(DesktopConnectorDefinitionCatalogItem), 1, 0)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class NIPCI5122CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			IProcess moduleProcess = builder.BuildScopeDesktopModule(ScopeDesktopModuleDAQmxKind.Name, "NIPCI5122");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCI5122", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// Same desktop pattern with its own identifier and name.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI5124CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5124", 1, 4243, 28997)]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(DesktopConnectorDefinitionCatalogItem), 1, 0)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class NIPCI5124CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			IProcess moduleProcess = builder.BuildScopeDesktopModule(ScopeDesktopModuleDAQmxKind.Name, "NIPCI5124");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCI5124", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// Same desktop pattern with its own identifier and name.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI5142CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5142", 1, 4243, 29281)]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(DesktopConnectorDefinitionCatalogItem), 1, 0)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class NIPCI5142CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			IProcess moduleProcess = builder.BuildScopeDesktopModule(ScopeDesktopModuleDAQmxKind.Name, "NIPCI5142");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCI5142", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// Same desktop pattern with its own identifier and name.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI5152CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5152", 1, 4243, 29353)]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(DesktopConnectorDefinitionCatalogItem), 1, 0)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class NIPCI5152CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			IProcess moduleProcess = builder.BuildScopeDesktopModule(ScopeDesktopModuleDAQmxKind.Name, "NIPCI5152");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCI5152", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// Same desktop pattern with its own identifier and name.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI5153CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5153", 1, 4243, 29681)]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(DesktopConnectorDefinitionCatalogItem), 1, 0)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class NIPCI5153CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			IProcess moduleProcess = builder.BuildScopeDesktopModule(ScopeDesktopModuleDAQmxKind.Name, "NIPCI5153");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCI5153", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// Same desktop pattern with its own identifier and name.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI5154CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5154", 1, 4243, 29514)]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(DesktopConnectorDefinitionCatalogItem), 1, 0)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class NIPCI5154CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			IProcess moduleProcess = builder.BuildScopeDesktopModule(ScopeDesktopModuleDAQmxKind.Name, "NIPCI5154");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCI5154", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// The only desktop entry whose identifier metadata uses the six-argument form with a trailing
	/// int array, as the PXIe entries do; the rest of its metadata and its build match the other
	/// desktop items.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCIe5155CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PCIe-5155", 1, 4243, 1968030916, new int[] { 30029 })]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(DesktopConnectorDefinitionCatalogItem), 1, 0)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class NIPCIe5155CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			IProcess moduleProcess = builder.BuildScopeDesktopModule(ScopeDesktopModuleDAQmxKind.Name, "NIPCIe5155");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCIe5155", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// Last desktop entry, built the same way as the others.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCI5922CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI PCI-5922", 1, 4243, 28913)]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithModuleMetadata(typeof(DesktopConnectorDefinitionCatalogItem), 1, 0)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class NIPCI5922CatalogItem : ICatalogItemExport<ScopeDesktopModuleDAQmxKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			IProcess moduleProcess = builder.BuildScopeDesktopModule(ScopeDesktopModuleDAQmxKind.Name, "NIPCI5922");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("NIPCI5922", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// USB entry: it has no WithModuleMetadata, so no connector is declared, and its identifier
	/// passes 2 and 14627 where every other entry passes 1 and 4243; platform support is still
	/// DesktopHost.
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO5132CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI USB-5132", 2, 14627, 29460)]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class GALTAVO5132CatalogItem : ICatalogItemExport<ScopeUsbDeviceDAQmxKind>
	{
		/// <summary>
		/// Same three-step sequence, but the process comes from BuildScopeUsbDevice.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			// Uses ScopeUsbDeviceDAQmxKind.Name and the same text as this class's XName.
			IProcess moduleProcess = builder.BuildScopeUsbDevice(ScopeUsbDeviceDAQmxKind.Name, "GALTAVO5132");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("GALTAVO5132", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// Second USB entry, matching the one above except for its identifier number and name.
	/// </summary>
	[ExportItemToCatalog(typeof(GALTAVO5133CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments", "NI USB-5133", 2, 14627, 29389)]
	[WithHardwareDetectionMetadata(HardwareDetection.NotSupported)]
	[WithPlatformSupportMetadata(PlatformSupportType.DesktopHost)]
	public class GALTAVO5133CatalogItem : ICatalogItemExport<ScopeUsbDeviceDAQmxKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			// Builds the USB device process that the diagnostic and soft front panel calls below
			// act on.
			IProcess moduleProcess = builder.BuildScopeUsbDevice(ScopeUsbDeviceDAQmxKind.Name, "GALTAVO5133");
			builder.AddDiagnosticSupport(moduleProcess, true);
			builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
		}

		/// <summary>
		/// Its local name is the same text passed to BuildScopeUsbDevice in Build.
		/// </summary>
		public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("GALTAVO5133", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}
}
