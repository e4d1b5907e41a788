/*
 * Supplies the MEF export definitions for a set of composable parts, so a composition container
 * can learn the contracts and metadata each part offers. Every method takes the
 * ComposablePartDefinition it describes and returns a new array of ExportDefinition objects, one
 * per contract, each built by CachingStub0.CreateExportDefinition. Each call passes ContractName,
 * Metadata and Accessors pairs, plus MembertType set to MemberTypes.Method where the exported
 * member is a method. The methods share no state and can be called in any order; each call
 * allocates fresh arrays and dictionaries.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.Shell;
internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Exports one method member under the XML parser factory contract for the local name Project.
	/// XmlLocalName and XmlNamespace are passed as one-element string arrays, not plain strings, so
	/// whatever reads them must expect arrays. ExportTypeIdentity is written as a method shape: a
	/// return type followed by its IElementCreateInfo parameter in parentheses.
	/// </summary>
	internal static IEnumerable<ExportDefinition> td(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"Project"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/PlatformFramework"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.Project(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100686126))
		};
	}
	internal static IEnumerable<ExportDefinition> te(ComposablePartDefinition part)
	{
		// A one-slot array that is filled through the alias target at index 0. Because target and
		// exports are the same array, the write through target is what the caller receives.
		ExportDefinition[] exports = new ExportDefinition[1];
		ExportDefinition[] target = exports;
		int index = 0;
		ComposablePartDefinition definition = part;
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.Shell.IToolWindowType";
		string metadataKey = "Metadata";
		// The capacity of 12 equals the twelve Add calls below, so the dictionary never has to
		// grow. Dictionary.Add throws ArgumentException on a repeated key, so adding a key twice
		// fails here instead of overwriting the first value.
		Dictionary<string, object> dictionary = new Dictionary<string, object>(12);
		dictionary.Add("UniqueID", "{a0a0b4cf-3538-4178-9e6f-a9f961db6963}");
		dictionary.Add("Name", "工具启动器");
		// MenuName is the Name text with a trailing (_T) suffix; the two are stored as separate
		// keys, so changing one does not change the other.
		dictionary.Add("MenuName", "工具启动器(_T)");
		dictionary.Add("SmallImagePath", "Shell/Images/ToolsLauncher_16x16.png");
		// LargeImagePath and AssociatedDocumentType are stored as empty strings rather than left
		// out. Lookups for these keys therefore find the key present.
		dictionary.Add("LargeImagePath", "");
		// The three enum values (OnApplicationStartup, Pinned, Left) are boxed as their own enum
		// types. Any metadata reader must take them as those enum types, not as int.
		dictionary.Add("DefaultCreationTime", ToolWindowCreationTime.OnApplicationStartup);
		dictionary.Add("DefaultCreationMode", ToolWindowCreationMode.Pinned);
		dictionary.Add("DefaultLocation", ToolWindowLocation.Left);
		dictionary.Add("AssociatedDocumentType", "");
		// Weight is boxed here as a double (0.95). The weights in ts are floats instead.
		dictionary.Add("Weight", 0.95);
		dictionary.Add("ForceOpenPinned", false);
		dictionary.Add("ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType");
		// Here the Metadata value is the filled dictionary itself, placed between the ContractName
		// pair and the Accessors pair.
		target[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, dictionary, "Accessors", 33556676));
		return exports;
	}
	/// <summary>
	/// Exports IBrushHistory with CreationPolicy.Shared under MEF's creation-policy metadata key.
	/// That policy makes the container give every importer the same instance instead of building a
	/// new one per import.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tf(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IBrushHistory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.IBrushHistory", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556679))
		};
	}
	/// <summary>
	/// Exports one member twice: once under the ExportDefinitionFactory contract and once under the
	/// XML parser factory contract. Both entries carry the same ScreenshotImageItem model type, XML
	/// names, identity and Accessors value. If one entry is edited without the other, the two
	/// contracts will describe the same member differently.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tg(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("ModelDefinitionType", "NationalInstruments.Restricted.HtmlGuidedHelpFramework.Model.ScreenshotImageItem", "XmlLocalName", new string[]
			{
				"ScreenshotImageItem"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/PlatformFramework"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100686641)),
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("ModelDefinitionType", "NationalInstruments.Restricted.HtmlGuidedHelpFramework.Model.ScreenshotImageItem", "XmlLocalName", new string[]
			{
				"ScreenshotImageItem"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/PlatformFramework"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100686641))
		};
	}
	/// <summary>
	/// Exports one envoy service factory bound to ScreenshotImageItem. ProvidedInterface holds two
	/// entries, an empty string followed by IImmediateBindService. ImmediateBind is a one-element
	/// bool array holding true rather than a single bool.
	/// </summary>
	internal static IEnumerable<ExportDefinition> th(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]
			{
				"",
				"NationalInstruments.SourceModel.Envoys.IImmediateBindService"
			}, "BindsToModelDefinitionType", new string[]
			{
				"NationalInstruments.Restricted.HtmlGuidedHelpFramework.Model.ScreenshotImageItem"
			}, "ImmediateBind", new bool[]
			{
				true
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556682))
		};
	}
	/// <summary>
	/// Exports an HTTP request handler whose only metadata is its ExportTypeIdentity. ub builds the
	/// same contract and metadata and differs only in its Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ti(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.WebServer.IHttpRequestHandler", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.WebServer.IHttpRequestHandler"), "Accessors", 33556701))
		};
	}
	/// <summary>
	/// Exports a web server content provider named ghviewer. tk builds the same contract with the
	/// name screenshot, so ContentProviderName is the only metadata that tells the two providers
	/// apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tj(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.WebServer.IApplicationWebServerContentProvider", "Metadata", StandardDictionaryGeneratorStub.c("ContentProviderName", "ghviewer", "ExportTypeIdentity", "NationalInstruments.WebServer.IApplicationWebServerContentProvider"), "Accessors", 33556702))
		};
	}
	/// <summary>
	/// Same contract and identity as tj, with ContentProviderName set to screenshot and its own
	/// Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tk(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.WebServer.IApplicationWebServerContentProvider", "Metadata", StandardDictionaryGeneratorStub.c("ContentProviderName", "screenshot", "ExportTypeIdentity", "NationalInstruments.WebServer.IApplicationWebServerContentProvider"), "Accessors", 33556703))
		};
	}
	/// <summary>
	/// Exports push-command content that binds to the StudioWindow keyword. The keyword is passed
	/// as a one-element string array.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tl(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]
			{
				"StudioWindow"
			}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33556719))
		};
	}
	/// <summary>
	/// Exports the non-persistent index manager as a shared part, so all importers of this contract
	/// receive one instance. tn does the same for the persistent manager under a separate contract.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tm(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Search.Broker.Search.IndexManagerNonPersistent", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Search.Broker.Search.IndexManagerNonPersistent", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556724))
		};
	}
	/// <summary>
	/// Persistent counterpart of tm. It uses its own contract name, so importing one manager never
	/// yields the other.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tn(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Search.Broker.Search.IndexManagerPersistent", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Search.Broker.Search.IndexManagerPersistent", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556725))
		};
	}
	/// <summary>
	/// Exports one member under two contracts, SearchBase and ISearchMetadata, with identical
	/// Categories, DisplayNames, ClientIds, Weight and NonShared policy. Only ExportTypeIdentity
	/// follows each contract. IndexManager is the integer 1 here. tp is identical except for
	/// IndexManager 2 and its Accessors value, so that integer is the only metadata difference
	/// between the two search parts.
	/// </summary>
	internal static IEnumerable<ExportDefinition> to(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.SearchBase", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[]
			{
				"FromIndex"
			}, "DisplayNames", new string[]
			{
				"FromIndex"
			}, "IndexManager", 1, "ClientIds", new string[]
			{
				"FromIndex"
			}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.SearchBase", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33556726)),
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.ISearchMetadata", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[]
			{
				"FromIndex"
			}, "DisplayNames", new string[]
			{
				"FromIndex"
			}, "IndexManager", 1, "ClientIds", new string[]
			{
				"FromIndex"
			}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.ISearchMetadata", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33556726))
		};
	}
	/// <summary>
	/// Mirror of to with IndexManager set to 2. Both entries again share a single Accessors value,
	/// and NonShared gives each import its own instance.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tp(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.SearchBase", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[]
			{
				"FromIndex"
			}, "DisplayNames", new string[]
			{
				"FromIndex"
			}, "IndexManager", 2, "ClientIds", new string[]
			{
				"FromIndex"
			}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.SearchBase", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33556727)),
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.ISearchMetadata", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[]
			{
				"FromIndex"
			}, "DisplayNames", new string[]
			{
				"FromIndex"
			}, "IndexManager", 2, "ClientIds", new string[]
			{
				"FromIndex"
			}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.ISearchMetadata", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33556727))
		};
	}
	/// <summary>
	/// Exports ISession with CreationPolicy.NonShared, so the container builds a separate instance
	/// for each import instead of reusing one.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tq(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.ISession", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Search.ISession", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33556728))
		};
	}
	/// <summary>
	/// Exports an envoy service factory that provides IDirtyStateNotificationService for
	/// ProjectDataManager. tt and tu bind further factories to that same model type, each with its
	/// own provided interfaces.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tr(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]
			{
				"NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService"
			}, "BindsToModelDefinitionType", new string[]
			{
				"NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556731))
		};
	}
	/// <summary>
	/// Exports one member under two contracts, the project explorer initialization and
	/// IProjectInitialization, with the same Accessors value. Weight is written as 0.02f, so it is
	/// boxed as a float. Unboxing it directly as double would throw InvalidCastException, so a
	/// reader must take it as float or convert it.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ts(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.ProjectExplorer.ProjectExplorerInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.02f, "ExportTypeIdentity", "NationalInstruments.Restricted.ProjectExplorer.ProjectExplorerInitialization"), "Accessors", 33556734)),
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.02f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", 33556734))
		};
	}
	/// <summary>
	/// Envoy service factory that provides drag-and-drop support for ProjectDataManager.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tt(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]
			{
				"NationalInstruments.ProjectExplorer.IProjectDragDropSupport"
			}, "BindsToModelDefinitionType", new string[]
			{
				"NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556735))
		};
	}
	/// <summary>
	/// A single factory export that lists two provided interfaces, item info and context-menu
	/// items, for ProjectDataManager. tw repeats the same pair for ExternalFileType.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tu(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]
			{
				"NationalInstruments.ProjectExplorer.IProjectItemInfo",
				"NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems"
			}, "BindsToModelDefinitionType", new string[]
			{
				"NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556737))
		};
	}
	/// <summary>
	/// Exports the ProjectDataManager model member under both the ExportDefinitionFactory and XML
	/// parser factory contracts, using the same six metadata pairs and Accessors value in each.
	/// Among these are the ProjectExplorer XML local name, a static binding keyword and NonShared
	/// creation. Both entries must be kept identical for the two contracts to agree.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tv(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.g("ModelDefinitionType", "NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager", "StaticBindingKeywords", new string[]
			{
				"ProjectDefaultCopyPasteServiceOptOut"
			}, "XmlLocalName", new string[]
			{
				"ProjectExplorer"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/PlatformFramework"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "MembertType", MemberTypes.Method, "Accessors", 100687363)),
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.g("ModelDefinitionType", "NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager", "StaticBindingKeywords", new string[]
			{
				"ProjectDefaultCopyPasteServiceOptOut"
			}, "XmlLocalName", new string[]
			{
				"ProjectExplorer"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/PlatformFramework"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "MembertType", MemberTypes.Method, "Accessors", 100687363))
		};
	}
	/// <summary>
	/// Same two provided interfaces as tu, bound to ExternalFileType instead of ProjectDataManager.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tw(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]
			{
				"NationalInstruments.ProjectExplorer.IProjectItemInfo",
				"NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems"
			}, "BindsToModelDefinitionType", new string[]
			{
				"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556744))
		};
	}
	internal static IEnumerable<ExportDefinition> tx(ComposablePartDefinition part)
	{
		// Same one-slot alias pattern as te: the write through target at index 0 fills the
		// returned array.
		ExportDefinition[] exports = new ExportDefinition[1];
		ExportDefinition[] target = exports;
		int index = 0;
		ComposablePartDefinition definition = part;
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
		string metadataKey = "Metadata";
		// The capacity of 34 equals the thirty-four Add calls below, so no resize happens. A
		// repeated key would throw from Add.
		Dictionary<string, object> dictionary = new Dictionary<string, object>(34);
		dictionary.Add("Name", "外部文件");
		dictionary.Add("MenuName", "外部文件");
		dictionary.Add("ModelDefinitionType", "NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType");
		dictionary.Add("RelativeImportance", 0.5);
		dictionary.Add("FileAssociationIcon", "");
		dictionary.Add("FileExtension", "");
		dictionary.Add("FileExtensionName", "");
		// FileDescription holds {1} and CommandLineArguments holds openDocument {0}. Both are
		// composite-format placeholders that stay unfilled in the metadata; the code that formats
		// them supplies the arguments.
		dictionary.Add("FileDescription", "{1}");
		dictionary.Add("DynamicFileTypeSupport", true);
		// DefaultFileName is stored verbatim, including its leading question mark and colon before
		// the type name.
		dictionary.Add("DefaultFileName", "?: NationalInstruments.Restricted.ProjectExplorer.ExternalFileSupport.Design.ExternalFileDocumentType");
		dictionary.Add("Zipped", false);
		dictionary.Add("RegistersFileExtension", true);
		dictionary.Add("RegisterAsDefaultEditor", true);
		dictionary.Add("CommandLineArguments", "openDocument {0}");
		dictionary.Add("AutoCreatesProject", false);
		dictionary.Add("CanEditInProject", false);
		// CodeReadiness.Release is boxed as its enum type. It is used again for
		// UserCreatableAtReadiness further down.
		dictionary.Add("CanEditInProjectAtReadiness", CodeReadiness.Release);
		dictionary.Add("SmallImage", "");
		dictionary.Add("LargeImage", "");
		dictionary.Add("CreateNewSmallImage", "");
		// The three resource path entries and CreateNewCommandParent hold null. Dictionary<string,
		// object> accepts null values, so these keys are present and a TryGetValue on them returns
		// true with a null value.
		dictionary.Add("CreateNewSmallImageResourcePath", null);
		dictionary.Add("CreateNewLargeImage", "");
		dictionary.Add("CreateNewLargeImageResourcePath", null);
		dictionary.Add("PaletteImage", "");
		dictionary.Add("PaletteImageResourcePath", null);
		dictionary.Add("UserCreatable", false);
		// UserAddable uses the UserAddableState enum, whereas UserCreatable is a plain bool.
		// Readers must take each key as its own type.
		dictionary.Add("UserAddable", UserAddableState.NotAddable);
		dictionary.Add("UserCreatableAtReadiness", CodeReadiness.Release);
		dictionary.Add("CreateNewCommandParent", null);
		dictionary.Add("ProvidesOverlayHelp", false);
		dictionary.Add("Localizable", false);
		dictionary.Add("Targetable", true);
		dictionary.Add("SingleThreaded", false);
		// ExportTypeIdentity names the external file document type, while the contract name is the
		// document-and-file-type key. The two strings are independent entries.
		dictionary.Add("ExportTypeIdentity", "NationalInstruments.Restricted.ProjectExplorer.ExternalFileSupport.Design.ExternalFileDocumentType");
		target[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, dictionary, "Accessors", 33556746));
		return exports;
	}
	/// <summary>
	/// Exports the external file document with NonShared policy, so every import gets its own
	/// document instance.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ty(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.ProjectExplorer.ExternalFileSupport.Design.ExternalFileDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.ProjectExplorer.ExternalFileSupport.Design.ExternalFileDocument", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33556747))
		};
	}
	/// <summary>
	/// Factory providing merge script data for ExternalFileType. ud exports the same provided
	/// interface but with no BindsToModelDefinitionType key.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tz(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]
			{
				"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"
			}, "BindsToModelDefinitionType", new string[]
			{
				"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556748))
		};
	}
	/// <summary>
	/// Same shape as te for a second tool window type. It differs in its identifiers, image path
	/// and Weight, and adds an ActivateByDefault entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ua(ComposablePartDefinition part)
	{
		ExportDefinition[] exports = new ExportDefinition[1];
		ExportDefinition[] target = exports;
		int index = 0;
		ComposablePartDefinition definition = part;
		string contractNameKey = "ContractName";
		string contractName = "NationalInstruments.Shell.IToolWindowType";
		string metadataKey = "Metadata";
		// The capacity of 13 matches the thirteen Add calls, one more than te because of
		// ActivateByDefault.
		Dictionary<string, object> dictionary = new Dictionary<string, object>(13);
		dictionary.Add("UniqueID", "{93F86101-6C34-42ED-8688-9D7C421B8A81}");
		dictionary.Add("Name", "项目文件");
		dictionary.Add("MenuName", "项目文件(_F)");
		dictionary.Add("SmallImagePath", "ProjectExplorer/Images/FilesPane_16x16.png");
		dictionary.Add("LargeImagePath", "");
		dictionary.Add("DefaultCreationTime", ToolWindowCreationTime.OnApplicationStartup);
		dictionary.Add("DefaultCreationMode", ToolWindowCreationMode.Pinned);
		dictionary.Add("DefaultLocation", ToolWindowLocation.Left);
		dictionary.Add("AssociatedDocumentType", "");
		// ActivateByDefault appears only in this tool window's metadata, so readers must handle
		// its absence for other tool windows such as te.
		dictionary.Add("ActivateByDefault", true);
		// Weight is a double, 0.35, compared with 0.95 in te. Both are boxed the same way.
		dictionary.Add("Weight", 0.35);
		dictionary.Add("ForceOpenPinned", false);
		dictionary.Add("ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType");
		target[index] = CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, dictionary, "Accessors", 33556759));
		return exports;
	}
	/// <summary>
	/// Duplicate of ti's contract and metadata, distinguished only by its Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ub(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.WebServer.IHttpRequestHandler", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.WebServer.IHttpRequestHandler"), "Accessors", 33556770))
		};
	}
	/// <summary>
	/// Exports a view model factory that binds to three keywords, PaletteItem, DockedPaletteItem
	/// and ContextPaletteItem, passed together as one string array.
	/// </summary>
	internal static IEnumerable<ExportDefinition> uc(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IViewModelFactory", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]
			{
				"PaletteItem",
				"DockedPaletteItem",
				"ContextPaletteItem"
			}, "ExportTypeIdentity", "NationalInstruments.Shell.IViewModelFactory"), "Accessors", 33556782))
		};
	}
	/// <summary>
	/// Provides merge script data without a BindsToModelDefinitionType entry, unlike tz. The
	/// metadata therefore has two pairs instead of three.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ud(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.c("ProvidedInterface", new string[]
			{
				"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556789))
		};
	}
	/// <summary>
	/// Exports a shared palette loader whose PaletteIdentifier is ConnectorPanePatterns. Shared
	/// policy gives all importers one loader instance.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ue(ComposablePartDefinition part)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "ConnectorPanePatterns", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556795))
		};
	}
}
