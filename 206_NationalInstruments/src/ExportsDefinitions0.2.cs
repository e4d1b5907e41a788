/*
 * Describes composition exports as data. Each internal static method takes a
 * ComposablePartDefinition and returns a new array of one or two export definitions, each built by
 * CachingStub0.CreateExportDefinition for that part. Every call pairs the part with key-value
 * arguments giving a "ContractName", a nested "Metadata" set and an "Accessors" integer; nf and nh
 * also add "MembertType". The methods keep no fields, and each call builds fresh arrays. Their
 * metadata covers XML parser factories, a namespace schema, shared services, feature toggles,
 * contextual help, web server content providers and envoy service factories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml;
using NationalInstruments.DynamicProperties;



	internal static partial class ExportsDefinitions0
	{
		/// <summary>
		/// Returns two exports for the same part, one under the XmlParserFactoryMethod contract and
		/// one under "ExportDefinitionFactory". Their metadata and Accessors value are identical,
		/// so a change to the element name, namespace or identity has to be made in both to keep
		/// them in step.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nf(ComposablePartDefinition partDefinition) 
		{
			// XmlLocalName and XmlNamespace are one-element string arrays, while
			// ModelDefinitionType is a plain string. ExportTypeIdentity here is a
			// constructor-style signature taking IElementCreateInfo, not the contract name as in
			// most methods of this file. Only nf and nh pass a "MembertType" pair, set to
			// MemberTypes.Method, and their outer calls go through e with four pairs where the
			// other methods use d with three.
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]{"TDMSGroupDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/Data"}, "ModelDefinitionType", "TDMSGroupDefinition", "ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.TDMSGroupProjectItemDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100667327)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]{"TDMSGroupDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/Data"}, "ModelDefinitionType", "TDMSGroupDefinition", "ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.TDMSGroupProjectItemDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100667327))}; 
		}

		/// <summary>
		/// Exports an INamespaceSchema for one XML namespace. Its metadata gives the namespace
		/// string, a schema version string, the identity and CreationPolicy.Shared, which is stored
		/// under a key spelled as the full CreationPolicy type name.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ng(ComposablePartDefinition partDefinition) 
		{
			// Unlike nf and nh, the ExportTypeIdentity here is the same string as the contract
			// name, and no MembertType pair is passed.
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/Data", "SchemaVersion", "6.2.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554681))}; 
		}

		/// <summary>
		/// Mirrors nf for the TDMSRootDefinition element: the same two contracts, one Accessors
		/// value shared by both exports, and a root item definition signature in place of the group
		/// one. The two methods differ only in these strings and that number.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nh(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]{"TDMSRootDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/Data"}, "ModelDefinitionType", "TDMSRootDefinition", "ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.TDMSRootProjectItemDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100667344)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]{"TDMSRootDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/Data"}, "ModelDefinitionType", "TDMSRootDefinition", "ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.TDMSRootProjectItemDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100667344))}; 
		}

		/// <summary>
		/// Exports IStoreServiceConfiguration with two metadata pairs, the type identity and a
		/// Shared creation policy. ni, nj, nk, nl, nm, oe and oh all follow this shape and differ
		/// only in the type name and Accessors value.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ni(ComposablePartDefinition partDefinition) 
		{
			// Across this file, calls to b, c, d, e and i pass one, two, three, four and eight
			// key-value pairs respectively, so the letter at each call site tracks how many pairs
			// follow. ni's metadata has two pairs and goes through c.
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IStoreServiceConfiguration", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.IStoreServiceConfiguration", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554712))}; 
		}

		/// <summary>
		/// Same shape as ni, with IEventSourceProvider as both contract and identity.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nj(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IEventSourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554728))}; 
		}

		/// <summary>
		/// Same shape as ni, with ConnectorPanePatternManager as both contract and identity.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nk(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.ConnectorPanePatternManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.ConnectorPanePatternManager", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554732))}; 
		}

		/// <summary>
		/// Same shape as ni, with IconTemplateProvider as both contract and identity.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nl(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IconTemplateProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.IconTemplateProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554737))}; 
		}

		/// <summary>
		/// Same shape as ni, with PaletteController as both contract and identity.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nm(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.PaletteController", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.PaletteController", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554740))}; 
		}

		/// <summary>
		/// Exports a single IFeatureTogglesProvider whose metadata describes many toggles as
		/// parallel arrays. FeatureCategory, FeatureName, FeatureTogglePreferenceName,
		/// RequiredFeatureToggles and EnabledAtReadiness each hold 26 entries, and entry k of every
		/// array belongs to the same toggle. Adding, removing or reordering a toggle therefore has
		/// to touch every array at the same index, or names and settings attach to the wrong
		/// preference.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nn(ComposablePartDefinition partDefinition) 
		{
			// Example: index 5 has preference
			// AutomaticallySynchronizeLinkedContextsOnActiveDocumentChange, category "Editor" and
			// the name about synchronizing linked contexts when switching documents. It is the
			// only entry with a non-empty RequiredFeatureToggles array, which lists
			// ManualLinkedContextSynchronization, itself entry 8. Entries 0, 6, 10, 11 and 20 to
			// 22 carry a preference name but a null category and name. EnabledAtReadiness holds
			// only 0 or -1, every UserVisibleAtReadiness entry is 2, and Weight is 0.
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.i("Weight", 0d, "FeatureCategory", new string[]{null, "Editor", "Editor", "Editor", "Editor", "Editor", null, "Transactions", "Transactions", "Transactions", null, null, "Localization", "Localization", "Project", "Files Pane", "Block Diagram", "Palette Editor", "Caching", "Caching", null, null, null, "Envoys", "Web Server", "Data Pane"}, "FeatureName", new string[]{null, "Collapse palette categories when palette grows too wide.", "Use new designer palette. Close and reopen project to apply setting.", "Use new context palette. Close and reopen project to apply setting.", "Hide Tool windows when the user floats a document.", "Automatically synchronize linked context changes when switching documents.", null, "Multi-Threaded Transactions", "Manual Synchronization of Linked Contexts", "Read Lock Up", null, null, "Enable Additional Localization Features", "Always Show Localized Document Strings", "Create new and unsaved project with non-empty storage path", "Add items from addons directory directly to file explorer", "Drag items from addons directory to a diagram", "Enable editing palette weight value", "Enable checksum cache validation", "Skip validation of shipping addon caches", null, null, null, "Force load linked envoys. Keep links loaded until all links are ready to unload.", "Enable Open Web Server", "Save data pane data to a separate file (instead of in the .lvproject)"}, "FeatureTogglePreferenceName", new string[]{"PlatformFramework.FeatureToggle.EvaluationBanner", "PlatformFramework.FeatureToggle.CollapseThePaletteWhenTooWide", "PlatformFramework.FeatureToggle.NewPalette", "PlatformFramework.FeatureToggle.NewContextPalette", "PlatformFramework.FeatureToggle.HideToolWindowsOnDocumentFloat", "PlatformFramework.FeatureToggle.AutomaticallySynchronizeLinkedContextsOnActiveDocumentChange", "PlatformFramework.FeatureToggle.DefaultQuickDropDictionary", "PlatformFramework.FeatureToggle.MultithreadedTransactions", "PlatformFramework.FeatureToggle.ManualLinkedContextSynchronization", "PlatformFramework.FeatureToggle.ReadLockUp", "PlatformFramework.FeatureToggle.DisableLooseFilesOnTargetRestrictionForTestsThatNeedToBeFixed", "PlatformFramework.FeatureToggle.DisableUIThreadWriteLockHammer", "PlatformFramework.FeatureToggle.LocalizationFeaturesEnabled", "PlatformFramework.FeatureToggle.AlwaysShowLocalizedDocumentStrings", "PlatformFramework.FeatureToggle.CreateNewProjectWithNonEmptyStoragePath", "PlatformFramework.FeatureToggle.UserAddByReferenceAddons", "PlatformFramework.FeatureToggle.DragFromDiskToDiagram", "PlatformFramework.FeatureToggle.EditPaletteItemWeight", "PlatformFramework.FeatureToggle.ChecksumCacheValidation", "PlatformFramework.FeatureToggle.SkipShippingAddonCacheValidation", "PlatformFramework.FeatureToggle.RunResolveHandlersOnlyOnResolveFailed", "PlatformFramework.FeatureToggle.RunResolveHandlersOnAnyThread", "PlatformFramework.FeatureToggle.UnattachedLoad", "PlatformFramework.FeatureToggle.LoadLinkedEnvoysWhenInitialized", "PlatformFramework.FeatureToggle.OpenWebServer", "PlatformFramework.FeatureToggle.SaveDataPaneDataToSeparateFile"}, "RequiredFeatureToggles", new IEnumerable<string>[]{new string[0], new string[0], new string[0], new string[0], new string[0], new string[]{"PlatformFramework.FeatureToggle.ManualLinkedContextSynchronization"}, new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0]}, "EnabledAtReadiness", new int[]{0, -1, 0, -1, 0, 0, 0, -1, 0, 0, -1, -1, -1, -1, -1, 0, 0, -1, 0, -1, -1, -1, -1, 0, -1, 0}, "UserVisibleAtReadiness", new int[]{2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2}, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", 33554752))}; 
		}

		/// <summary>
		/// Registers an IDynamicComposition for the ".chm" file extension. It names
		/// ChmHelpDynamicComposition as DynamicCompositionType and sets IsOwner to false;
		/// FileExtensions is an array even though it holds one entry.
		/// </summary>
		internal static IEnumerable<ExportDefinition> no(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.IDynamicComposition", "Metadata", StandardDictionaryGeneratorStub.e("FileExtensions", new string[]{".chm"}, "DynamicCompositionType", "NationalInstruments.ContextualHelp.ChmHelpDynamicComposition", "IsOwner", false, "ExportTypeIdentity", "NationalInstruments.Composition.IDynamicComposition"), "Accessors", 33554754))}; 
		}

		/// <summary>
		/// Same layout as no, for ".helpindex" files and ContextHelpCompositionManager. The two
		/// differ only in extension, type name and Accessors value.
		/// </summary>
		internal static IEnumerable<ExportDefinition> np(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.IDynamicComposition", "Metadata", StandardDictionaryGeneratorStub.e("FileExtensions", new string[]{".helpindex"}, "DynamicCompositionType", "NationalInstruments.ContextualHelp.ContextHelpCompositionManager", "IsOwner", false, "ExportTypeIdentity", "NationalInstruments.Composition.IDynamicComposition"), "Accessors", 33554755))}; 
		}

		/// <summary>
		/// Metadata holds only ExportTypeIdentity, the single pair passed to b. nq, nr, ns, nt, nw,
		/// oc and od share this minimal form and, unlike ni, set no creation policy.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nq(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.ContextHelpWindowManager", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ContextualHelp.ContextHelpWindowManager"), "Accessors", 33554769))}; 
		}

		/// <summary>
		/// Minimal form, with IShellWindowInitializer as contract and identity.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nr(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IShellWindowInitializer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IShellWindowInitializer"), "Accessors", 33554772))}; 
		}

		/// <summary>
		/// Minimal form, with IContextHelpContentProvider as contract and identity.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ns(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.IContextHelpContentProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ContextualHelp.IContextHelpContentProvider"), "Accessors", 33554774))}; 
		}

		/// <summary>
		/// Minimal form, with HelpIndexPathLookup as contract and identity.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nt(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.HelpIndexPathLookup", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ContextualHelp.HelpIndexPathLookup"), "Accessors", 33554777))}; 
		}

		/// <summary>
		/// Exports under the ExposeExportedPropertySymbolsAttribute contract while giving
		/// UserCreatedDocumentation as ExportTypeIdentity, so contract and identity differ here.
		/// BindingKeyword and AssemblyQualifiedTypeName are one-element string arrays. The type
		/// name is a full assembly-qualified string, so renaming that type or its assembly means
		/// editing this string too.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nu(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", "Metadata", StandardDictionaryGeneratorStub.d("BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/PlatformFramework,"}, "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ContextualHelp.UserCreatedDocumentation, NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, "ExportTypeIdentity", "NationalInstruments.ContextualHelp.UserCreatedDocumentation"), "Accessors", 33554785))}; 
		}

		/// <summary>
		/// One of five IApplicationWebServerContentProvider exports in this file, told apart by
		/// ContentProviderName: "ucdeditor" here, "contexthelp" in oa, "services/helpredirect" in
		/// ob, "ApplicationContent" in of and "browsersupport" in og. Any new provider needs a name
		/// distinct from these.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nv(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.WebServer.IApplicationWebServerContentProvider", "Metadata", StandardDictionaryGeneratorStub.c("ContentProviderName", "ucdeditor", "ExportTypeIdentity", "NationalInstruments.WebServer.IApplicationWebServerContentProvider"), "Accessors", 33554787))}; 
		}

		/// <summary>
		/// Same contract and metadata as od; only the Accessors value tells the two
		/// IPushCommandContent exports apart.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nw(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554789))}; 
		}

		/// <summary>
		/// One of two IHelpContentConverter exports, distinguished by TargetType. TargetType is
		/// given as a type-name string: "System.String" here and "System.Xml.XmlNode" in ny.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nx(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.IHelpContentConverter", "Metadata", StandardDictionaryGeneratorStub.c("TargetType", "System.String", "ExportTypeIdentity", "NationalInstruments.ContextualHelp.IHelpContentConverter"), "Accessors", 33554803))}; 
		}

		/// <summary>
		/// Same layout as nx, with TargetType naming XmlNode instead of String.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ny(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.IHelpContentConverter", "Metadata", StandardDictionaryGeneratorStub.c("TargetType", "System.Xml.XmlNode", "ExportTypeIdentity", "NationalInstruments.ContextualHelp.IHelpContentConverter"), "Accessors", 33554804))}; 
		}

		/// <summary>
		/// Exports IHelpDataSource with a ContentType string as its only metadata besides the
		/// identity.
		/// </summary>
		internal static IEnumerable<ExportDefinition> nz(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.IHelpDataSource", "Metadata", StandardDictionaryGeneratorStub.c("ContentType", "NIHelpXml", "ExportTypeIdentity", "NationalInstruments.ContextualHelp.IHelpDataSource"), "Accessors", 33554805))}; 
		}

		/// <summary>
		/// Content provider named "contexthelp"; same two-pair layout as nv, with no creation
		/// policy.
		/// </summary>
		internal static IEnumerable<ExportDefinition> oa(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.WebServer.IApplicationWebServerContentProvider", "Metadata", StandardDictionaryGeneratorStub.c("ContentProviderName", "contexthelp", "ExportTypeIdentity", "NationalInstruments.WebServer.IApplicationWebServerContentProvider"), "Accessors", 33554806))}; 
		}

		/// <summary>
		/// Content provider named "services/helpredirect"; the name contains a slash, unlike the
		/// other provider names here.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ob(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.WebServer.IApplicationWebServerContentProvider", "Metadata", StandardDictionaryGeneratorStub.c("ContentProviderName", "services/helpredirect", "ExportTypeIdentity", "NationalInstruments.WebServer.IApplicationWebServerContentProvider"), "Accessors", 33554807))}; 
		}

		/// <summary>
		/// Minimal form, with ContextHelpFramework as contract and identity.
		/// </summary>
		internal static IEnumerable<ExportDefinition> oc(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.ContextHelpFramework", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ContextualHelp.ContextHelpFramework"), "Accessors", 33554824))}; 
		}

		/// <summary>
		/// Identical metadata to nw, with a different Accessors value.
		/// </summary>
		internal static IEnumerable<ExportDefinition> od(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554839))}; 
		}

		/// <summary>
		/// Same shape as ni, with EvaluationBannerState as contract and identity and a Shared
		/// creation policy.
		/// </summary>
		internal static IEnumerable<ExportDefinition> oe(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Licensing.EvaluationBannerState", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Licensing.EvaluationBannerState", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554847))}; 
		}

		/// <summary>
		/// Returns two exports that share one Accessors value, one under
		/// IApplicationWebServerContentProvider and one under IInApplicationWebServer. Both carry
		/// ContentProviderName "ApplicationContent" and CreationPolicy.Shared, and each export's
		/// ExportTypeIdentity matches its own contract. This is the only content provider export
		/// here that sets a creation policy.
		/// </summary>
		internal static IEnumerable<ExportDefinition> of(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.WebServer.IApplicationWebServerContentProvider", "Metadata", StandardDictionaryGeneratorStub.d("ContentProviderName", "ApplicationContent", "ExportTypeIdentity", "NationalInstruments.WebServer.IApplicationWebServerContentProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554874)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IInApplicationWebServer", "Metadata", StandardDictionaryGeneratorStub.d("ContentProviderName", "ApplicationContent", "ExportTypeIdentity", "NationalInstruments.Core.IInApplicationWebServer", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554874))}; 
		}

		/// <summary>
		/// Content provider named "browsersupport"; same two-pair layout as nv.
		/// </summary>
		internal static IEnumerable<ExportDefinition> og(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.WebServer.IApplicationWebServerContentProvider", "Metadata", StandardDictionaryGeneratorStub.c("ContentProviderName", "browsersupport", "ExportTypeIdentity", "NationalInstruments.WebServer.IApplicationWebServerContentProvider"), "Accessors", 33554875))}; 
		}

		/// <summary>
		/// Same shape as ni, exporting ApplicationWebServer with a Shared creation policy.
		/// </summary>
		internal static IEnumerable<ExportDefinition> oh(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.WebServer.ApplicationWebServer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.WebServer.ApplicationWebServer", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554877))}; 
		}

		/// <summary>
		/// First of five IEnvoyServiceFactory exports, oi through om, each listing the interfaces
		/// it provides in ProvidedInterface. This one provides IProjectItemInfo and
		/// IProjectItemProvideContextMenuItems, and lists "ProjectItemInfoDefaultService" under
		/// BindsToKeywords.
		/// </summary>
		internal static IEnumerable<ExportDefinition> oi(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.ProjectExplorer.IProjectItemInfo", "NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems"}, "BindsToKeywords", new string[]{"ProjectItemInfoDefaultService"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554962))}; 
		}

		/// <summary>
		/// Provides IProjectCopyPasteSupport and lists an opt-out keyword under ExcludedIfKeywords
		/// instead of BindsToKeywords. ok has the same layout for drag-and-drop.
		/// </summary>
		internal static IEnumerable<ExportDefinition> oj(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.ProjectExplorer.IProjectCopyPasteSupport"}, "ExcludedIfKeywords", new string[]{"ProjectDefaultCopyPasteServiceOptOut"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554965))}; 
		}

		/// <summary>
		/// Same layout as oj, providing IProjectDragDropSupport with its own opt-out keyword.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ok(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.ProjectExplorer.IProjectDragDropSupport"}, "ExcludedIfKeywords", new string[]{"ProjectDefaultDragDropServiceOptOut"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554968))}; 
		}

		/// <summary>
		/// Also provides IProjectItemInfo, like oi, but with BindsToKeywords "UserNonVisible" and a
		/// Weight of 1, the only Weight in this file besides nn's 0. Its four metadata pairs go
		/// through e.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ol(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.ProjectExplorer.IProjectItemInfo"}, "BindsToKeywords", new string[]{"UserNonVisible"}, "Weight", 1d, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554985))}; 
		}

		/// <summary>
		/// Carries only ProvidedInterface and the identity, with no keyword or weight pairs, so its
		/// metadata goes through c.
		/// </summary>
		internal static IEnumerable<ExportDefinition> om(ComposablePartDefinition partDefinition) 
		{
			return new []{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.c("ProvidedInterface", new string[]{"NationalInstruments.ProjectExplorer.IProjectItemOverlaySupport"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554988))}; 
		}
	}
