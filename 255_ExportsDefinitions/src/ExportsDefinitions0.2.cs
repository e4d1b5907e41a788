/*
 * Describes the exports a composition container can find for one part. Each method takes the part
 * definition and returns a one-element array. That array holds the export built by
 * CachingStub0.CreateExportDefinition from the part and a list of alternating key and value
 * arguments. The exports cover four contracts: a symbols export, Kind registrations for
 * decorations, connectors and ports, catalog items for cables, connectors and interfaces, and one
 * GPIB helper. No method reads or writes shared state, so they can be called in any order, and
 * every call builds a fresh array. The connector catalog items name in ExpandedKindName the
 * connector kinds that the Kind methods of this same class register.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// Exports the part under the SymbolsExport contract. Its metadata goes through
	/// StandardDictionaryGeneratorStub.c and carries only a namespace name and the export type
	/// identity, with no kind, base kind or catalog fields.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sr(ComposablePartDefinition part) {
		// The outer argument list alternates keys and values: ContractName, then Metadata as a
		// nested call, then Accessors. Every method in this class keeps that shape, and in each
		// one ExportTypeIdentity repeats the ContractName string, so changing one without the
		// other leaves the two disagreeing. Accessors values are passed through as written; each
		// method here uses a different one, in ascending order, so a copied method needs its own.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport",
			"Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel",
				"ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"),
			"Accessors", 33554540))
		};
	}
	
	/// <summary>
	/// Registers a concrete Kind (IsAbstract is false) for a documentation node whose base is the
	/// decoration kind. ErrorMessage is null here, as in every Kind and catalog entry in this
	/// class.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ss(ComposablePartDefinition part) {
		// Kind metadata goes through StandardDictionaryGeneratorStub.f with five key and value
		// pairs: IsAbstract, FullyQualifiedKindName, FullyQualifiedBaseKindName, ErrorMessage and
		// ExportTypeIdentity. Each full name puts a braced namespace ahead of a dotted local name,
		// in the expanded-name form, so the same local name under another namespace is a different
		// string.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind",
			"Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false,
				"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}Process.DocumentationNode",
				"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Decoration",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
			"Accessors", 33554542))
		};
	}
	
	/// <summary>
	/// Same shape as ss, for a hardware-arrow kind that also derives from the decoration kind; only
	/// the kind name and the Accessors value differ.
	/// </summary>
	internal static IEnumerable<ExportDefinition> st(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind",
			"Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false,
				"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}Process.SystemHardwareArrow",
				"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Decoration",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
			"Accessors", 33554543))
		};
	}
	
	/// <summary>
	/// First of six cable catalog items, su through sz, which differ only in item name, kind name,
	/// alias text and Accessors value. Each publishes a Channel kind with the Published access
	/// modifier.
	/// </summary>
	internal static IEnumerable<ExportDefinition> su(ComposablePartDefinition part) {
		// Catalog metadata with extra properties goes through StandardDictionaryGeneratorStub.j
		// rather than f and adds four arrays: Keys, Types, SerializedValues and
		// MetadataErrorMessages. Each outer array here has one element and each inner array one
		// entry. That lines up the single AliasName key with typeof(string) and the text Ethernet
		// Cable, so adding a key means extending Keys, Types and SerializedValues in step.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}EthernetCable",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.EthernetCable",
				"ErrorMessage", null,
				"Keys", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/SystemModel}CableMetadata.AliasName" } },
				"Types", new IEnumerable<System.Type>[] { new System.Type[] {
						typeof(string) } },
				"SerializedValues", new IEnumerable<string>[] { new string[] {
						"Ethernet Cable" } },
				"MetadataErrorMessages", new string[] { "" },
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554544))
		};
	}
	
	/// <summary>
	/// USB cable catalog item, identical to su except for the item and kind names, the alias text
	/// USB Cable and its Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sv(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbCable",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.UsbCable",
				"ErrorMessage", null,
				"Keys", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/SystemModel}CableMetadata.AliasName" } },
				"Types", new IEnumerable<System.Type>[] { new System.Type[] {
						typeof(string) } },
				"SerializedValues", new IEnumerable<string>[] { new string[] {
						"USB Cable" } },
				"MetadataErrorMessages", new string[] { "" },
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554545))
		};
	}
	
	/// <summary>
	/// Serial cable catalog item with the same single AliasName property as the other cable items;
	/// only its names, alias text and Accessors value differ.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sw(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}SerialCable",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.SerialCable",
				"ErrorMessage", null,
				"Keys", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/SystemModel}CableMetadata.AliasName" } },
				"Types", new IEnumerable<System.Type>[] { new System.Type[] {
						typeof(string) } },
				"SerializedValues", new IEnumerable<string>[] { new string[] {
						"Serial Cable" } },
				"MetadataErrorMessages", new string[] { "" },
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554546))
		};
	}
	
	/// <summary>
	/// GPIB cable catalog item, built exactly like su apart from the GPIB names, the alias text and
	/// its own Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sx(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}GpibCable",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.GpibCable",
				"ErrorMessage", null,
				"Keys", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/SystemModel}CableMetadata.AliasName" } },
				"Types", new IEnumerable<System.Type>[] { new System.Type[] {
						typeof(string) } },
				"SerializedValues", new IEnumerable<string>[] { new string[] {
						"GPIB Cable" } },
				"MetadataErrorMessages", new string[] { "" },
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554547))
		};
	}
	
	/// <summary>
	/// MXIe cable catalog item; its alias text keeps the mixed-case spelling MXIe, and the rest
	/// follows the pattern of su.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sy(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieCable",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.MxieCable",
				"ErrorMessage", null,
				"Keys", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/SystemModel}CableMetadata.AliasName" } },
				"Types", new IEnumerable<System.Type>[] { new System.Type[] {
						typeof(string) } },
				"SerializedValues", new IEnumerable<string>[] { new string[] {
						"MXIe Cable" } },
				"MetadataErrorMessages", new string[] { "" },
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554548))
		};
	}
	
	/// <summary>
	/// Last of the cable items. As in the others, its SerializedValues entry is the literal display
	/// string, matching the string type declared at the same position in Types.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sz(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}ThunderboltCable",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.ThunderboltCable",
				"ErrorMessage", null,
				"Keys", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/SystemModel}CableMetadata.AliasName" } },
				"Types", new IEnumerable<System.Type>[] { new System.Type[] {
						typeof(string) } },
				"SerializedValues", new IEnumerable<string>[] { new string[] {
						"Thunderbolt Cable" } },
				"MetadataErrorMessages", new string[] { "" },
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554549))
		};
	}
	
	/// <summary>
	/// Exports the part under a GPIB interface helper contract instead of a kind or catalog
	/// contract. Its metadata, built through c, holds the export type identity and the MEF
	/// CreationPolicy key set to NonShared. In MEF that means each request for this export gets a
	/// new instance rather than one shared copy.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ta(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.IGpibInterfaceHighLevelHelper",
			"Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.IGpibInterfaceHighLevelHelper",
				"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared),
			"Accessors", 33554552))
		};
	}
	
	/// <summary>
	/// First of seven connector kinds, tb through th. The Ethernet connector derives directly from
	/// the Connector base kind, as all but tf do.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tb(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind",
			"Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false,
				"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.EthernetConnector",
				"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Connector",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
			"Accessors", 33554555))
		};
	}
	
	/// <summary>
	/// Serial connector kind, concrete and derived straight from the Connector base kind; the
	/// catalog item in tl points at this kind name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tc(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind",
			"Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false,
				"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.SerialConnector",
				"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Connector",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
			"Accessors", 33554556))
		};
	}
	
	/// <summary>
	/// USB connector kind; ti refers to this exact full name in its ExpandedKindName, so renaming
	/// it here means changing ti too.
	/// </summary>
	internal static IEnumerable<ExportDefinition> td(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind",
			"Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false,
				"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.UsbConnector",
				"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Connector",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
			"Accessors", 33554557))
		};
	}
	
	/// <summary>
	/// MXIe connector kind. tf names this kind as its base, so renaming it requires updating tf's
	/// FullyQualifiedBaseKindName to match.
	/// </summary>
	internal static IEnumerable<ExportDefinition> te(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind",
			"Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false,
				"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.MxieConnector",
				"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Connector",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
			"Accessors", 33554558))
		};
	}
	
	/// <summary>
	/// Reconfigurable MXIe connector kind. Unlike the other connectors it derives from the MXIe
	/// connector kind of te rather than from Connector directly, giving the chain Connector, then
	/// MxieConnector, then this kind.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tf(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind",
			"Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false,
				"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.ReconfigurableMxieConnector",
				"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.MxieConnector",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
			"Accessors", 33554559))
		};
	}
	
	/// <summary>
	/// GPIB connector kind, derived from the Connector base kind; tn's catalog item expands to this
	/// name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tg(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind",
			"Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false,
				"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.GpibConnector",
				"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Connector",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
			"Accessors", 33554560))
		};
	}
	
	/// <summary>
	/// Thunderbolt connector kind, the last connector registered here; tp's catalog item expands to
	/// it.
	/// </summary>
	internal static IEnumerable<ExportDefinition> th(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind",
			"Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false,
				"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.ThunderboltConnector",
				"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Connector",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
			"Accessors", 33554561))
		};
	}
	
	/// <summary>
	/// Catalog item for the USB connector. Its ExpandedKindName is the kind td registers. Its one
	/// extra property, ConnectorPortKind, stores as a string the full name of the matching USB
	/// connector port kind.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ti(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.UsbConnector",
				"ErrorMessage", null,
				"Keys", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/SystemModel}ConnectorMetadata.ConnectorPortKind" } },
				"Types", new IEnumerable<System.Type>[] { new System.Type[] {
						typeof(string) } },
				"SerializedValues", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.UsbConnectorPort" } },
				"MetadataErrorMessages", new string[] { "" },
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554562))
		};
	}
	
	/// <summary>
	/// Ethernet connector catalog item, tied to the kind from tb. Its ConnectorPortKind value names
	/// the Ethernet connector port kind in the same string form as ti.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tj(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}EthernetConnector",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.EthernetConnector",
				"ErrorMessage", null,
				"Keys", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/SystemModel}ConnectorMetadata.ConnectorPortKind" } },
				"Types", new IEnumerable<System.Type>[] { new System.Type[] {
						typeof(string) } },
				"SerializedValues", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.EthernetConnectorPort" } },
				"MetadataErrorMessages", new string[] { "" },
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554563))
		};
	}
	
	/// <summary>
	/// Catalog item with no extra properties, so it uses f and leaves out the four property arrays.
	/// Its item name NetworkAdapter differs from its kind name NetworkInterface, unlike the cable
	/// and connector items, where both end in the same word.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tk(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}NetworkAdapter",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.NetworkInterface",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554564))
		};
	}
	
	/// <summary>
	/// Serial connector catalog item, tied to the kind from tc. Its single port-kind property names
	/// the serial connector port kind.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tl(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}SerialConnector",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.SerialConnector",
				"ErrorMessage", null,
				"Keys", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/SystemModel}ConnectorMetadata.ConnectorPortKind" } },
				"Types", new IEnumerable<System.Type>[] { new System.Type[] {
						typeof(string) } },
				"SerializedValues", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.SerialConnectorPort" } },
				"MetadataErrorMessages", new string[] { "" },
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554565))
		};
	}
	
	/// <summary>
	/// Serial interface catalog item; like tk it has no property arrays and is built through f,
	/// with the item and kind names sharing the word SerialInterface.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tm(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}SerialInterface",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.SerialInterface",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554566))
		};
	}
	
	/// <summary>
	/// GPIB connector catalog item, tied to the kind from tg. Its ConnectorPortKind value is the
	/// full GPIB connector port kind name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tn(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}GpibConnector",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.GpibConnector",
				"ErrorMessage", null,
				"Keys", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/SystemModel}ConnectorMetadata.ConnectorPortKind" } },
				"Types", new IEnumerable<System.Type>[] { new System.Type[] {
						typeof(string) } },
				"SerializedValues", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.GpibConnectorPort" } },
				"MetadataErrorMessages", new string[] { "" },
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554567))
		};
	}
	
	/// <summary>
	/// GPIB interface catalog item in the short f form, with no Keys, Types or SerializedValues.
	/// </summary>
	internal static IEnumerable<ExportDefinition> to(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}GpibInterface",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.GpibInterface",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554568))
		};
	}
	
	/// <summary>
	/// Thunderbolt connector catalog item, tied to the kind from th. Its port-kind property follows
	/// the same one-key, one-string layout as ti.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tp(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
			"Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
				"ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}ThunderboltConnector",
				"ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.ThunderboltConnector",
				"ErrorMessage", null,
				"Keys", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/SystemModel}ConnectorMetadata.ConnectorPortKind" } },
				"Types", new IEnumerable<System.Type>[] { new System.Type[] {
						typeof(string) } },
				"SerializedValues", new IEnumerable<string>[] { new string[] {
						"{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.ThunderboltConnectorPort" } },
				"MetadataErrorMessages", new string[] { "" },
				"ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
			"Accessors", 33554569))
		};
	}
	
	/// <summary>
	/// First of three port kinds. Trigger output derives straight from the core Port kind, whose
	/// namespace differs from the one the connector kinds use for their base.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tq(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind",
			"Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false,
				"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.TriggerOut",
				"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
			"Accessors", 33554571))
		};
	}
	
	/// <summary>
	/// Trigger input kind with the same core Port base as tq; only the kind name and the Accessors
	/// value differ.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tr(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind",
			"Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false,
				"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.TriggerInput",
				"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
			"Accessors", 33554572))
		};
	}
	
	/// <summary>
	/// Tristate trigger kind. Its base is a digital input-and-output tristate port kind, not the
	/// core Port kind that tq and tr use.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ts(ComposablePartDefinition part) {
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind",
			"Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false,
				"FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.TriggerInputAndOutputIntTristate",
				"FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Port.DigitalInputAndOutputIntTristate",
				"ErrorMessage", null,
				"ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
			"Accessors", 33554573))
		};
	}
}
