/*
 * Turns fixed literals into MEF export definitions for a composable part. Each static method takes
 * the ComposablePartDefinition it is given and returns a new array of ExportDefinition objects
 * built by CachingStub0.CreateExportDefinition. Every entry has a ContractName, a Metadata
 * dictionary that holds at least an ExportTypeIdentity, and an Accessors number; method-based
 * exports also add a MembertType entry. The methods share no state and none calls another, so they
 * can run in any order, and each call builds a fresh array. Thirty-six methods return one export,
 * and two, sv and to, return two.
 */
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;

static partial class ExportsDefinitions0
{
	/// <summary>
	/// Exports ISystemDiagramCatalogDisplayInfoBuilder with one associated namespace,
	/// IsRestrictedToInternalNamespaces set to true and CreationPolicy.Shared. At every
	/// StandardDictionaryGeneratorStub call in this file, the helper letter matches the number of
	/// key/value pairs passed: b takes one pair, c two, d three, e four and f five. Here the
	/// metadata has four pairs and so uses e. Keep that pairing when a pair is added or removed.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sm(ComposablePartDefinition part)
	{
		// The Accessors value is passed through as a plain integer. Each method here uses a value
		// no other method uses. The only repeats are inside sv and inside to, where both exports
		// in the array share one value.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ISystemDiagramCatalogDisplayInfoBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
				"http://www.ni.com/SoftFrontPanel/SystemModel"
			}, "IsRestrictedToInternalNamespaces", true, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ISystemDiagramCatalogDisplayInfoBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554437)),
		};
	}

	/// <summary>
	/// Exports IPushCommandContent, tagged by a BindsToKeywords array that holds the single keyword
	/// StudioWindow. No creation policy pair is given, unlike the Shared entries elsewhere.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sn(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[] {
				"StudioWindow"
			}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554438)),
		};
	}

	/// <summary>
	/// Exports SymbolsExport for the SoftFrontPanel/SystemModel namespace. sw exports the same
	/// contract for SystemDesigner/SystemModel, so NamespaceName and the Accessors value are the
	/// only things that tell the two entries apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> so(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SoftFrontPanel/SystemModel", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", 33554439)),
		};
	}

	/// <summary>
	/// Registers a concrete Kind (IsAbstract false) named in the {namespace}LocalName form that
	/// every Kind export here uses. Its base kind lives in a different namespace, whereas tr, ts,
	/// tt and tu all derive from the SystemModelCore Kind root that tb declares. ErrorMessage is
	/// passed as null.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sp(ComposablePartDefinition part)
	{
		// The pairs in this f call come in a different order from tb, ts, tt and tu, where
		// IsAbstract comes first. Each value stays directly after its own key, so moving a value
		// means moving its key with it.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("FullyQualifiedKindName", "{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanel", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software", "IsAbstract", false, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554440)),
		};
	}

	/// <summary>
	/// Exports ICatalogBuilder with the same namespace list and restriction flag as sm, but with no
	/// CreationPolicy pair. That is why its metadata uses d with three pairs instead of e with
	/// four.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sq(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogBuilder", "Metadata", StandardDictionaryGeneratorStub.d("AssociatedNamespaces", new string[] {
				"http://www.ni.com/SoftFrontPanel/SystemModel"
			}, "IsRestrictedToInternalNamespaces", true, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogBuilder"), "Accessors", 33554441)),
		};
	}

	/// <summary>
	/// Declares the INamespaceSchema for SoftFrontPanel/SystemModel with SchemaVersion stored as
	/// the plain string 4.5.0f0. tp declares the SystemModelCore schema as 5.2.0f0, and both carry
	/// CreationPolicy.Shared.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sr(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SoftFrontPanel/SystemModel", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554442)),
		};
	}

	/// <summary>
	/// Exports ISoftFrontPanelProvider with only the type identity and CreationPolicy.Shared in its
	/// metadata.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ss(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554447)),
		};
	}

	/// <summary>
	/// Exports SoftFrontPanelPage with one-pair metadata that holds only ExportTypeIdentity. tg
	/// through tm use the same minimal shape.
	/// </summary>
	internal static IEnumerable<ExportDefinition> st(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SoftFrontPanel.Launcher.SoftFrontPanelPage", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SoftFrontPanel.Launcher.SoftFrontPanelPage"), "Accessors", 33554449)),
		};
	}

	/// <summary>
	/// Exports a SubpageFactory keyed to a top-level page by a brace-wrapped GUID string and ranked
	/// by Weight. The weight is the double literal 0.2, so the dictionary holds a boxed double
	/// rather than a string or an int.
	/// </summary>
	internal static IEnumerable<ExportDefinition> su(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.View.SubpageFactory", "Metadata", StandardDictionaryGeneratorStub.d("TopLevelPageIdentifier", "{CAE9A952-83A3-4055-B413-D446F971A8F2}", "Weight", 0.2, "ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.SubpageFactory"), "Accessors", 33554452)),
		};
	}

	/// <summary>
	/// One of the two methods that return two exports. ICatalog and
	/// IMetadataRegistrationStrategyFactory are built from the same part with the same Accessors
	/// value and the same metadata shape. Changing the number on one entry but not the other would
	/// split the two contracts apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sv(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalog", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalog", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554480)),
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IMetadataRegistrationStrategyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.IMetadataRegistrationStrategyFactory", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554480)),
		};
	}

	/// <summary>
	/// Counterpart of so for the SystemDesigner/SystemModel namespace, with its own Accessors
	/// value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sw(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", 33554483)),
		};
	}

	/// <summary>
	/// Exports IMetadataRegistry with CreationPolicy.Shared, the same metadata shape used by ss,
	/// sv, tn and tv.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sx(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IMetadataRegistry", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.IMetadataRegistry", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554504)),
		};
	}

	/// <summary>
	/// Exports IProcessServiceBuilder for SystemModelCore with IsRestrictedToInternalNamespaces set
	/// to false. tf exports the same contract and namespace list but adds CreationPolicy.Shared, so
	/// the two entries differ in policy and in Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sy(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.d("AssociatedNamespaces", new string[] {
				"http://www.ni.com/SystemDesigner/SystemModelCore"
			}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder"), "Accessors", 33554508)),
		};
	}

	/// <summary>
	/// First of the method-level exports. ContractName is XmlParserFactoryMethod, MembertType is
	/// MemberTypes.Method, and ExportTypeIdentity is written as ReturnType(ParameterType), here
	/// Element taking IElementCreateInfo. The outer call uses e because of the extra MembertType
	/// pair, while the inner metadata uses d for its three pairs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sz(ComposablePartDefinition part)
	{
		// XmlLocalName and XmlNamespace are each one-element string arrays. Here they pair the
		// local name SystemModelContentPathCache with the SystemModelCore namespace. Every parser
		// export in this file uses that same namespace together with a single local name.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
				"SystemModelContentPathCache"
			}, "XmlNamespace", new string[] {
				"http://www.ni.com/SystemDesigner/SystemModelCore"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663792)),
		};
	}

	/// <summary>
	/// Parser entry for the RecomposableCatalog element, typed as returning
	/// UnknownCatalogItemSourceTrees from an IElementCreateInfo.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ta(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
				"RecomposableCatalog"
			}, "XmlNamespace", new string[] {
				"http://www.ni.com/SystemDesigner/SystemModelCore"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.UnknownCatalogItemSourceTrees(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663813)),
		};
	}

	/// <summary>
	/// Declares the root Kind of SystemModelCore. IsAbstract is true and FullyQualifiedBaseKindName
	/// is null, which makes it the only Kind export here without a base.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tb(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Kind", "FullyQualifiedBaseKindName", null, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554553)),
		};
	}

	/// <summary>
	/// Parser entry whose XML local name, MergeSuperimpositionCommand, is the same as the name of
	/// its return type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tc(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
				"MergeSuperimpositionCommand"
			}, "XmlNamespace", new string[] {
				"http://www.ni.com/SystemDesigner/SystemModelCore"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.MergeSuperimpositionCommand(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100664248)),
		};
	}

	/// <summary>
	/// Parser entry whose XML local name, Superimpose, differs from its return type,
	/// SuperimposeCommand. Do not assume the two names match when writing new entries.
	/// </summary>
	internal static IEnumerable<ExportDefinition> td(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
				"Superimpose"
			}, "XmlNamespace", new string[] {
				"http://www.ni.com/SystemDesigner/SystemModelCore"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.SuperimposeCommand(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100664274)),
		};
	}

	/// <summary>
	/// Parser entry for Symbols that returns SymbolsProxy; as in td, the local name and the type
	/// name differ.
	/// </summary>
	internal static IEnumerable<ExportDefinition> te(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
				"Symbols"
			}, "XmlNamespace", new string[] {
				"http://www.ni.com/SystemDesigner/SystemModelCore"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsProxy(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100664312)),
		};
	}

	/// <summary>
	/// Same contract and namespace list as sy, with CreationPolicy.Shared added. That extra pair
	/// moves the metadata from d to e.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tf(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
				"http://www.ni.com/SystemDesigner/SystemModelCore"
			}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554612)),
		};
	}

	/// <summary>
	/// tg, th, ti and tj each export IBucketFilteredRules with identical one-pair metadata. Only
	/// the Accessors values, 33554627 to 33554630, separate them, so each yields its own
	/// ExportDefinition under one contract name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tg(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IBucketFilteredRules", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.IBucketFilteredRules"), "Accessors", 33554627)),
		};
	}

	/// <summary>
	/// Second IBucketFilteredRules export; it differs from tg only in its Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> th(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IBucketFilteredRules", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.IBucketFilteredRules"), "Accessors", 33554628)),
		};
	}

	/// <summary>
	/// Third IBucketFilteredRules export; it differs from its siblings only in its Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ti(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IBucketFilteredRules", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.IBucketFilteredRules"), "Accessors", 33554629)),
		};
	}

	/// <summary>
	/// Last of the four IBucketFilteredRules exports; it differs from its siblings only in its
	/// Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tj(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IBucketFilteredRules", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.IBucketFilteredRules"), "Accessors", 33554630)),
		};
	}

	/// <summary>
	/// tk, tl and tm repeat the tg–tj pattern for ICreateFilteredTransactionCaches. They are told
	/// apart only by the Accessors values 33554634, 33554637 and 33554640.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tk(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICreateFilteredTransactionCaches", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.ICreateFilteredTransactionCaches"), "Accessors", 33554634)),
		};
	}

	/// <summary>
	/// Second ICreateFilteredTransactionCaches export; it differs from tk only in its Accessors
	/// value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tl(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICreateFilteredTransactionCaches", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.ICreateFilteredTransactionCaches"), "Accessors", 33554637)),
		};
	}

	/// <summary>
	/// Third ICreateFilteredTransactionCaches export; it differs from its siblings only in its
	/// Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tm(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICreateFilteredTransactionCaches", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.ICreateFilteredTransactionCaches"), "Accessors", 33554640)),
		};
	}

	/// <summary>
	/// Exports ICurator with CreationPolicy.Shared.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tn(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICurator", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.ICurator", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554652)),
		};
	}

	/// <summary>
	/// Second two-export method. IDynamicPropertySymbolRegistry and ISymbolFactory share one
	/// Accessors value and identical metadata. Instead of naming a namespace, both set
	/// XmlNamespaceName to null and IsFactoryForMultipleXmlNamespaces to true, so edit the two
	/// entries together.
	/// </summary>
	internal static IEnumerable<ExportDefinition> to(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IDynamicPropertySymbolRegistry", "Metadata", StandardDictionaryGeneratorStub.e("XmlNamespaceName", null, "IsFactoryForMultipleXmlNamespaces", true, "ExportTypeIdentity", "NationalInstruments.SourceModel.IDynamicPropertySymbolRegistry", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554671)),
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Persistence.ISymbolFactory", "Metadata", StandardDictionaryGeneratorStub.e("XmlNamespaceName", null, "IsFactoryForMultipleXmlNamespaces", true, "ExportTypeIdentity", "NationalInstruments.SourceModel.Persistence.ISymbolFactory", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554671)),
		};
	}

	/// <summary>
	/// Schema declaration for SystemModelCore at 5.2.0f0; compare sr, which uses the same shape for
	/// the SoftFrontPanel namespace.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tp(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/SystemModelCore", "SchemaVersion", "5.2.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554685)),
		};
	}

	/// <summary>
	/// Parser entry for Channel. tq, tw and tx parse Channel, Port and Process, and tt, ts and tr
	/// declare abstract Kinds with the same local names.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tq(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
				"Channel"
			}, "XmlNamespace", new string[] {
				"http://www.ni.com/SystemDesigner/SystemModelCore"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Channel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100664791)),
		};
	}

	/// <summary>
	/// Abstract Process kind derived from the tb root. The concrete kind in sp is not based on it
	/// but on a Process.Software kind in another namespace.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tr(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Kind", "IsAbstract", true, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554729)),
		};
	}

	/// <summary>
	/// Abstract Port kind whose base is the tb root.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ts(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Kind", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554730)),
		};
	}

	/// <summary>
	/// Abstract Channel kind whose base is the tb root.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tt(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Channel", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Kind", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554731)),
		};
	}

	/// <summary>
	/// Unknown kind, the only SystemModelCore Kind here with IsAbstract set to false. It derives
	/// directly from the tb root.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tu(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Unknown", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Kind", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554732)),
		};
	}

	/// <summary>
	/// Exports IKindRegistry with CreationPolicy.Shared, next to the Kind exports it shares a
	/// contract namespace with.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tv(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IKindRegistry", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.IKindRegistry", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554739)),
		};
	}

	/// <summary>
	/// Parser entry for the Port element, returning Port from an IElementCreateInfo.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tw(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
				"Port"
			}, "XmlNamespace", new string[] {
				"http://www.ni.com/SystemDesigner/SystemModelCore"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Port(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100664931)),
		};
	}

	/// <summary>
	/// Parser entry for the Process element, returning Process from an IElementCreateInfo. It is
	/// the last of the eight XmlParserFactoryMethod exports, all of which use the SystemModelCore
	/// namespace.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tx(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
				"Process"
			}, "XmlNamespace", new string[] {
				"http://www.ni.com/SystemDesigner/SystemModelCore"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Process(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100664956)),
		};
	}
}
