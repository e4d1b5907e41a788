/*
 * Describes, as plain data, the MEF exports of a series of composable parts. Each static method
 * takes a ComposablePartDefinition and returns a new array of ExportDefinition objects, each made
 * by CachingStub0.CreateExportDefinition from that same part plus a contract name, a metadata set
 * and an integer passed under the "Accessors" key. The methods hold no fields and share no state,
 * so they can be called in any order and as often as needed, and each call yields a fresh array.
 * Every metadata set carries an ExportTypeIdentity entry, and in all methods but aaz it repeats
 * the contract name exactly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using NationalInstruments;
using NationalInstruments.Annotations;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;

#pragma warning disable 169
static internal partial class ExportsDefinitions0
{
	/// <summary>
	/// Describes one part exporting the INamespaceSchema contract for a single namespace name,
	/// tagged with a SchemaVersion string. aao, aar and aas export the same contract for other
	/// namespace names, so a consumer can tell these schema exports apart only by their
	/// NamespaceName and SchemaVersion metadata.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aaf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// CreationPolicy.Shared tells MEF to create one instance of this part per container and
		// hand it to every importer. Switching it to NonShared would give each import its own
		// schema object. The enum is stored boxed as object, so a reader must unbox it as
		// CreationPolicy.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/HardwareDistribution", "SchemaVersion", "6.2.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555152))};
	}
	/// <summary>
	/// Exports the SymbolsExport contract under the same NamespaceName as aaf. A lookup by that
	/// namespace name therefore finds both this export and aaf's schema export.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aag(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This metadata has no creation-policy entry, unlike the schema exports. MEF reads a
		// missing entry as CreationPolicy.Any, which leaves the sharing decision to the importer's
		// own requirement. aaj and aaq repeat this two-entry shape with other namespace names.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/HardwareDistribution", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", (System.Object)33555153))};
	}
	/// <summary>
	/// Exports HardwareIdentifierToCatalogItemMap with no metadata beyond the type identity and the
	/// creation policy, so importers can match it only by contract name.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aah(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Because the policy is Shared, every importer within one container receives the same map
		// instance, and any state it holds is seen by all of them.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.HardwareIdentifierToCatalogItemMap", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.HardwareIdentifierToCatalogItemMap", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555158))};
	}
	/// <summary>
	/// Exports a discovery-creation service whose contract name embeds a type argument in
	/// parentheses. MEF matches contract names by exact string equality, so an import must request
	/// this full string; an import of the bare IDiscoveryCreationService name would not find it.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aai(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// SupportedTags is a one-element string array cast to IEnumerable<string>, so the metadata
		// value's static type is the sequence interface rather than the array. A consumer
		// filtering by tag sees exactly one tag here, "NetworkConfiguration".
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDiscoveryCreationService(NationalInstruments.SystemManagement.INetworkConfigurationBackEnd)", "Metadata", StandardDictionaryGeneratorStub.d("SupportedTags", (System.Collections.Generic.IEnumerable<string>)new System.String[]{@"NetworkConfiguration"}, "ExportTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryCreationService(NationalInstruments.SystemManagement.INetworkConfigurationBackEnd)", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555181))};
	}
	/// <summary>
	/// Same shape as aag, but under the namespace name that aao's schema export also uses, so a
	/// lookup by that name finds both exports together.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aaj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// There is no creation-policy entry here either, so sharing is decided as described for
		// aag.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/Discovery", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", (System.Object)33555182))};
	}
	/// <summary>
	/// Exports an IProcessServiceBuilder associated with one namespace. aaw and aax export the same
	/// contract associated with a different namespace, so a consumer selects among builders by the
	/// AssociatedNamespaces entry.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aak(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// AssociatedNamespaces holds a single entry typed as IEnumerable<string>.
		// IsRestrictedToInternalNamespaces is false, boxed as object, so a reader must unbox it as
		// bool. Four name-value pairs are passed here, one more than most exports in this class.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", (System.Collections.Generic.IEnumerable<string>)new System.String[]{@"http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", (System.Object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555192))};
	}
	/// <summary>
	/// Exposes one part under three contracts, IDiscoveryManager, IDeploymentManager and
	/// IDisconnectedResourceRefresh, which is why this returned array holds three definitions where
	/// every other method in this class returns one.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aal(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// All three definitions use the same partDefinition, the same Accessors value and the
		// Shared policy. Within one container, MEF creates a shared part once however many
		// contracts it exports, so the three contracts resolve to a single instance. Adding a
		// further contract means appending another definition to this array with the same values.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDiscoveryManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryManager", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555287)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDeploymentManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDeploymentManager", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555287)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDisconnectedResourceRefresh", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDisconnectedResourceRefresh", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555287))};
	}
	/// <summary>
	/// Exports IDiscoveryBackEndFactory with the Shared policy. aan exports the same contract with
	/// identical metadata.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aam(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// With both this part and aan's in the catalog, an import of exactly one
		// IDiscoveryBackEndFactory finds two matches, and MEF fails such a single-valued import.
		// Consumers therefore need a collection import to receive both factories.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDiscoveryBackEndFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryBackEndFactory", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555298))};
	}
	/// <summary>
	/// Second export of IDiscoveryBackEndFactory alongside aam.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aan(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The definition differs from aam's only in the Accessors value, which is the sole thing
		// separating these two exports here.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDiscoveryBackEndFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryBackEndFactory", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555299))};
	}
	/// <summary>
	/// Same shape as aaf, with its own namespace name and SchemaVersion string.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aao(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This NamespaceName is the one aaj's symbols export uses, so a consumer resolving the
		// schema for aaj's namespace gets this export.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Discovery", "SchemaVersion", "5.1.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555300))};
	}
	/// <summary>
	/// Exports IDiscoveryCatalog with only the type identity and the Shared policy, so every
	/// importer in one container gets the same catalog instance.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aap(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The single definition pairs the part with its Accessors value.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDiscoveryCatalog", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryCatalog", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555301))};
	}
	/// <summary>
	/// Symbols export for the namespace that aas, aat, aau, aav, aaw and aax all refer to.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aaq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Same two-entry shape as aag and aaj, with no creation-policy entry.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SharedResourceCollection/SystemModel", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", (System.Object)33555305))};
	}
	/// <summary>
	/// Schema export for a namespace that none of the other exports here mention.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aar(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Its SchemaVersion string is the same as aas's, though the two exports name different
		// namespaces.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/GResources/SystemModel", "SchemaVersion", "4.7.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555306))};
	}
	/// <summary>
	/// Schema export for the namespace that aaq's symbols export and aaw's and aax's builders name.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aas(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// With aaq, this gives the namespace both a symbols export and a schema export, each found
		// by the same NamespaceName.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SharedResourceCollection/SystemModel", "SchemaVersion", "4.7.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555308))};
	}
	/// <summary>
	/// Publishes a catalog item whose ExpandedItemName and ExpandedKindName are the same fully
	/// qualified string, the kind that aau defines. AccessModifier is Published and ErrorMessage is
	/// null.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aat(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Keys, Types and SerializedValues run in parallel. Each holds one inner sequence of three
		// entries, and the i-th key pairs with the i-th type and the i-th serialized value.
		// Traced: the third key has type Boolean with text "True", which Boolean.Parse reads as
		// true, and the first two keys are strings. The three inner arrays must keep the same
		// length and order, or values pair with the wrong keys when matched by index.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("ExpandedItemName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection", "ExpandedKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection", "AccessModifier", (System.Object)NationalInstruments.SourceModel.CatalogAccessModifier.Published, "ErrorMessage", null, "Keys", new System.Collections.Generic.IEnumerable<System.String>[]{new System.String[]{@"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName", @"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString", @"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess"}}, "Types", new System.Collections.Generic.IEnumerable<System.Type>[]{new System.Type[]{typeof(System.String), typeof(System.String), typeof(System.Boolean)}}, "SerializedValues", new System.Collections.Generic.IEnumerable<System.String>[]{new System.String[]{@"SharedResourceCollection", @"Resources.grsc", @"True"}}, "MetadataErrorMessages", new System.String[]{@""}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (System.Object)33555309))};
	}
	/// <summary>
	/// Defines a concrete kind (IsAbstract false) whose FullyQualifiedKindName equals aat's item
	/// and kind name. This lets the catalog item and the kind be matched by that string.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aau(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// FullyQualifiedBaseKindName names the parent kind, so a consumer building the kind
		// hierarchy places this kind beneath it. The base lies in another namespace than this
		// kind, and ErrorMessage is null.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("FullyQualifiedKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software", "IsAbstract", (System.Object)false, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (System.Object)33555310))};
	}
	/// <summary>
	/// Defines an abstract kind in the same namespace as aau, with a base kind in a third
	/// namespace.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aav(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The pairs come in a different order than in aau, starting with IsAbstract. Lookups by
		// key are unaffected as long as each key appears once.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (System.Object)true, "FullyQualifiedKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResource", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (System.Object)33555311))};
	}
	/// <summary>
	/// Process-service builder for the namespace of aaq and aas, with a single associated namespace
	/// that is not restricted to internal namespaces.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aaw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Shared policy, so one builder instance serves every importer in a container.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", (System.Collections.Generic.IEnumerable<string>)new System.String[]{@"http://www.ni.com/SharedResourceCollection/SystemModel"}, "IsRestrictedToInternalNamespaces", (System.Object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555320))};
	}
	/// <summary>
	/// Identical in contract and metadata to aaw, so an import of this contract for that namespace
	/// finds two builders.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aax(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Only the Accessors value sets this definition apart from aaw's.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", (System.Collections.Generic.IEnumerable<string>)new System.String[]{@"http://www.ni.com/SharedResourceCollection/SystemModel"}, "IsRestrictedToInternalNamespaces", (System.Object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (System.Object)33555321))};
	}
	/// <summary>
	/// Exports IProvideViewModels tied to one editor type, named by its full type name.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aay(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// SupportedEditorType is held as a string rather than a Type, so this metadata does not
		// follow a rename of that class. No creation-policy entry is given.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("SupportedEditorType", "NationalInstruments.Restricted.SharedResourceCollections.Design.SharedResourceCollectionDocumentEditControl", "SupportedModels", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", (System.Object)33555324))};
	}
	/// <summary>
	/// Registers a document type for files with the .grsc extension under the
	/// ExportDocumentAndFileTypeKey contract, with display names, default file name, images,
	/// readiness levels and creation flags in one metadata dictionary. It is the only method here
	/// whose ExportTypeIdentity names a different type than its contract.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aaz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The dictionary is created with capacity 33, exactly its number of entries, so it starts
		// without a resize. A collection initializer calls Add, which throws ArgumentException on
		// a repeated key, so every key must stay unique. Each image entry is XML text whose Uri
		// attribute matches the corresponding ResourcePath entry, and the create-new images repeat
		// the small and large image strings. Double, bool and enum values are boxed as object.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", new System.Collections.Generic.Dictionary<System.String, System.Object>(33)
					{
						{ "Name", "Resource Collection" },
						{ "MenuName", "_Resource Collection" },
						{ "ModelDefinitionType", "SharedResourceCollection" },
						{ "RelativeImportance", 0.770D },
						{ "FileAssociationIcon", @"Icons\NationalInstruments.LabVIEW.Resources.ico" },
						{ "FileExtension", ".grsc" },
						{ "FileExtensionName", "" },
						{ "FileDescription", @"{1}" },
						{ "DefaultFileName", "Resources" },
						{ "Zipped", false },
						{ "RegistersFileExtension", true },
						{ "RegisterAsDefaultEditor", true },
						{ "CommandLineArguments", "openDocument {0}" },
						{ "AutoCreatesProject", false },
						{ "CanEditInProject", true },
						{ "CanEditInProjectAtReadiness", (System.Object)NationalInstruments.Core.CodeReadiness.Release },
						{ "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M6.578,15.926C4.041,15.926,0,12.579,0,8.611c0-3.402,1.003-4.63,1.82-5.605  C2.287,2.651,2.864,2.47,3.535,2.47c2.52,0,6.329,2.818,6.329,7.066c0,1.282-0.38,2.925-0.969,4.187  C8.511,14.546,7.7,15.926,6.578,15.926z M9.871,15.862c0.55-0.657,1.025-1.605,1.379-2.786c1.733-0.366,3.165-1.01,4.151-1.83  C14.403,13.559,12.349,15.287,9.871,15.862z M11.692,11.004c0.055-0.426,0.085-0.842,0.089-1.241c0-4.979-3.694-8.734-7.119-8.954  c1.042-0.48,2.184-0.734,3.344-0.734c2.106,0,4.093,0.812,5.597,2.286c1.49,1.46,2.34,3.408,2.397,5.49  C15.689,9.178,14.031,10.381,11.692,11.004z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
						{ "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M32,17.763c-0.877,7.963-7.598,14.167-15.784,14.222c2.396-0.18,4.311-3.44,5.342-7.148  C27.175,23.753,31.324,21.035,32,17.763 M20.326,18.779c0-10.146-11.297-17.184-16.627-12.986C2.134,7.659,0,10.189,0,17.02  c0,7.93,8.064,14.694,13.294,14.694C17.559,31.714,20.326,23.65,20.326,18.779 M16.009,0C12.121,0,8.558,1.389,5.787,3.696h0.009  c0.014-0.012,0.026-0.025,0.04-0.037c6.441-3.126,16.569,4.353,16.569,15.54c-0.012,1.075-0.128,2.235-0.338,3.404  c5.348-1.148,9.263-3.79,9.93-6.956C31.811,6.974,24.725,0,16.009,0z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
						{ "CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M6.578,15.926C4.041,15.926,0,12.579,0,8.611c0-3.402,1.003-4.63,1.82-5.605  C2.287,2.651,2.864,2.47,3.535,2.47c2.52,0,6.329,2.818,6.329,7.066c0,1.282-0.38,2.925-0.969,4.187  C8.511,14.546,7.7,15.926,6.578,15.926z M9.871,15.862c0.55-0.657,1.025-1.605,1.379-2.786c1.733-0.366,3.165-1.01,4.151-1.83  C14.403,13.559,12.349,15.287,9.871,15.862z M11.692,11.004c0.055-0.426,0.085-0.842,0.089-1.241c0-4.979-3.694-8.734-7.119-8.954  c1.042-0.48,2.184-0.734,3.344-0.734c2.106,0,4.093,0.812,5.597,2.286c1.49,1.46,2.34,3.408,2.397,5.49  C15.689,9.178,14.031,10.381,11.692,11.004z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
						{ "CreateNewSmallImageResourcePath", @"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml" },
						{ "CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M32,17.763c-0.877,7.963-7.598,14.167-15.784,14.222c2.396-0.18,4.311-3.44,5.342-7.148  C27.175,23.753,31.324,21.035,32,17.763 M20.326,18.779c0-10.146-11.297-17.184-16.627-12.986C2.134,7.659,0,10.189,0,17.02  c0,7.93,8.064,14.694,13.294,14.694C17.559,31.714,20.326,23.65,20.326,18.779 M16.009,0C12.121,0,8.558,1.389,5.787,3.696h0.009  c0.014-0.012,0.026-0.025,0.04-0.037c6.441-3.126,16.569,4.353,16.569,15.54c-0.012,1.075-0.128,2.235-0.338,3.404  c5.348-1.148,9.263-3.79,9.93-6.956C31.811,6.974,24.725,0,16.009,0z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
						{ "CreateNewLargeImageResourcePath", @"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml" },
						{ "PaletteImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_40x40.xml\"><![CDATA[\uFEFF<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M32,23.298c-0.658,5.973-5.699,10.626-11.838,10.667c1.797-0.135,3.233-2.58,4.007-5.361   C28.381,27.791,31.493,25.752,32,23.298 M23.244,24.061c0-7.61-8.473-12.889-12.471-9.74c-1.174,1.4-2.774,3.297-2.774,8.42   c0,5.948,6.048,11.021,9.971,11.021C21.168,33.762,23.244,27.714,23.244,24.061 M20.006,9.976c-2.917,0-5.588,1.042-7.667,2.772   h0.007c0.011-0.009,0.02-0.019,0.03-0.028c4.831-2.345,12.427,3.265,12.427,11.656c-0.009,0.806-0.096,1.676-0.253,2.553   c4.011-0.861,6.948-2.843,7.448-5.217C31.858,15.206,26.543,9.976,20.006,9.976z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
						{ "PaletteImageResourcePath", @"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_40x40.xml" },
						{ "UserCreatable", true },
						{ "UserAddable", (System.Object)NationalInstruments.Shell.UserAddableState.UserAddable },
						{ "UserCreatableAtReadiness", (System.Object)NationalInstruments.Core.CodeReadiness.Release },
						{ "CreateNewCommandParent", null },
						{ "ProvidesOverlayHelp", true },
						{ "Localizable", false },
						{ "Targetable", true },
						{ "SingleThreaded", false },
						{ "ExportTypeIdentity", @"NationalInstruments.SharedResourceCollections.Design.SharedResourceCollectionDocumentType" }
					}, "Accessors", (System.Object)33555327))};
	}
	/// <summary>
	/// Exports SourceFileDocument, the only part here with CreationPolicy.NonShared.
	/// </summary>
	static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aba(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// With NonShared, MEF creates a new SourceFileDocument for every import or GetExport
		// request instead of one per container, so each consumer gets its own document object.
		// Switching it to Shared would make all those consumers share a single instance.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.SourceFileDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument", "System.ComponentModel.Composition.CreationPolicy", (System.Object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (System.Object)33555329))};
	}
}
