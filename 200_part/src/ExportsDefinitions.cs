/// <summary>
/// This file contains a static class ExportsDefinitions that returns the cached export definitions
/// for the composable parts in an assembly.
/// </summary>
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

/// <summary>
/// Builds the MEF export definitions for the composable parts of one assembly. Each method takes
/// the part's ComposablePartDefinition and returns a new array with one export per contract the
/// part offers. Every export is made by passing the part to CachingStub0.CreateExportDefinition
/// together with alternating key and value arguments: ContractName, Metadata, Accessors, and
/// MembertType for method exports. The methods read no fields and share no state, so they can be
/// called in any order, and each call allocates new arrays and metadata values. Seven parts export
/// under the same IEnvoyServiceFactory contract, so their metadata, such as ProvidedInterface and
/// the binding keys, is what tells them apart; every metadata set also carries ExportTypeIdentity.
/// </summary>
internal static class ExportsDefinitions
{
	/// <summary>
	/// Describes three feature toggles in one export. The array-valued keys are parallel: entry i
	/// of FeatureCategory, FeatureName, FeatureTogglePreferenceName, RequiredFeatureToggles,
	/// EnabledAtReadiness and UserVisibleAtReadiness all describe the same toggle. For that reason
	/// all six arrays must keep the same length, which is three here. To add a toggle, append one
	/// value to every array at the same position, or the entries will pair up wrongly.
	/// </summary>
	internal static IEnumerable<ExportDefinition> FeatureTogglesProviderExports(ComposablePartDefinition partDefinition)
	{
		// RequiredFeatureToggles links toggles by preference name. The third toggle lists the
		// first toggle's preference name, and the first two list nothing, using empty arrays
		// rather than null. EnabledAtReadiness gives the second toggle a different value from the
		// other two. Weight is written as a double literal, so a reader that unboxes it must use
		// double.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider",
				"Metadata", StandardDictionaryGeneratorStub.i(
					"Weight", 0d,
					"FeatureCategory", new string[]
					{
						"Package Management",
						"Package Management",
						"Package Management"
					},
					"FeatureName", new string[]
					{
						"Enable Package Dependencies Document",
						"Enable Include Package Manager as Partial",
						"Enable Resolve Package Dependencies Feature"
					},
					"FeatureTogglePreferenceName", new string[]
					{
						"PackageManagement.FeatureToggle.PackageDependenciesDocument",
						"PackageManagement.FeatureToggle.IncludePackageManagerAsPartial",
						"PackageManagement.FeatureToggle.ResolvePackageDependencies"
					},
					"RequiredFeatureToggles", new IEnumerable<string>[]
					{
						new string[0],
						new string[0],
						new string[]
						{
							"PackageManagement.FeatureToggle.PackageDependenciesDocument"
						}
					},
					"EnabledAtReadiness", new int[] { 0, -1, 0 },
					"UserVisibleAtReadiness", new int[] { 2, 2, 2 },
					"ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"),
				"Accessors", 33554435))
		};
	}

	/// <summary>
	/// Exports the part under one interface contract. Its metadata is passed to b as a single pair,
	/// ExportTypeIdentity, and has no CreationPolicy key, unlike the exports in this file that
	/// state a creation policy.
	/// </summary>
	internal static IEnumerable<ExportDefinition> VelleviaCoreSessionInitializerExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Restricted.PackageManagement.IVelleviaCoreSessionInitializer",
				"Metadata", StandardDictionaryGeneratorStub.b(
					"ExportTypeIdentity", "NationalInstruments.Restricted.PackageManagement.IVelleviaCoreSessionInitializer"),
				"Accessors", 33554440))
		};
	}

	/// <summary>
	/// Exports the same part twice, once under the interface contract and once under the concrete
	/// class contract. Both entries carry matching metadata and the same Accessors value, so an
	/// import of either contract name can be satisfied by this part.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageManagerCoreApiWrapperExports(ComposablePartDefinition partDefinition)
	{
		// Both entries mark the part CreationPolicy.Shared. Under MEF's shared policy, one
		// instance of the part serves every import in a container, so importers of the interface
		// and of the class receive the same object.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Restricted.PackageManagement.IPackageManagerCoreApiWrapper",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.Restricted.PackageManagement.IPackageManagerCoreApiWrapper",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554441)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Restricted.PackageManagement.PackageManagerCoreApiWrapper",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.Restricted.PackageManagement.PackageManagerCoreApiWrapper",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554441))
		};
	}

	/// <summary>
	/// Exports the part only under its concrete class name, so importers must ask for that exact
	/// class name rather than an interface. The Shared policy means one container hands out a
	/// single instance.
	/// </summary>
	internal static IEnumerable<ExportDefinition> VelleviaPackageCacheExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Restricted.PackageManagement.VelleviaPackageCache",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.Restricted.PackageManagement.VelleviaPackageCache",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554442))
		};
	}

	/// <summary>
	/// Exports the part under an interface contract with the Shared policy, so importers depend
	/// only on the interface and all share one instance per container.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageManagerUserInterfaceExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.PackageManagement.IPackageManagerUserInterface",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.PackageManagement.IPackageManagerUserInterface",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554443))
		};
	}

	/// <summary>
	/// Uses the same shape as the cache export above: a concrete-class contract, the Shared policy,
	/// and an Accessors value that appears nowhere else in this file.
	/// </summary>
	internal static IEnumerable<ExportDefinition> RestartComputerHandlerExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Restricted.PackageManagement.RestartComputerHandler",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.Restricted.PackageManagement.RestartComputerHandler",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554444))
		};
	}

	/// <summary>
	/// Uses an interface contract with the Shared policy. The policy key string here is the name
	/// MEF itself uses for creation policy metadata, so it must be spelled exactly as written.
	/// </summary>
	internal static IEnumerable<ExportDefinition> StoreApiConfigurationExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Restricted.PackageManagement.IStoreApiConfiguration",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.Restricted.PackageManagement.IStoreApiConfiguration",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554445))
		};
	}

	/// <summary>
	/// One of the IEnvoyServiceFactory exports. It is chosen by model definition type, written in
	/// the brace form of an XML expanded name: the namespace in braces, then the local name
	/// PackageDependenciesDefinition.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageDependenciesFileServiceFactoryExports(ComposablePartDefinition partDefinition)
	{
		// ProvidedInterface has a single entry that packs two interface names into one
		// comma-separated string, so the array length is one, not two. Splitting the string into
		// two entries would change what readers of the key see.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"ProvidedInterface", new string[]
					{
						"NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService"
					},
					"BindsToModelDefinitionType", new string[]
					{
						"{http://www.ni.com/PackageManagement}PackageDependenciesDefinition"
					},
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33554447))
		};
	}

	/// <summary>
	/// Another IEnvoyServiceFactory export bound to the same model definition type. It adds
	/// ImmediateBind and MustSignalModelLoadedFromUIThread, each as a one-element bool array rather
	/// than a bare bool, which brings the metadata to five pairs passed to f.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageDependencyStateServiceFactoryExports(ComposablePartDefinition partDefinition)
	{
		// ProvidedInterface has two entries. The first joins three names with commas, writing the
		// nested class with a plus sign as reflection type names do. The second names one
		// interface on its own. PackageDependenciesTransactionObserverServiceFactoryExports
		// repeats the same five keys and value shapes.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"ProvidedInterface", new string[]
					{
						"NationalInstruments.Restricted.PackageManagement.SourceModel.PackageDependencyStateServiceFactory+PackageDependencyStateService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.Envoys.EnvoyService",
						"NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"
					},
					"BindsToModelDefinitionType", new string[]
					{
						"{http://www.ni.com/PackageManagement}PackageDependenciesDefinition"
					},
					"ImmediateBind", new bool[] { true },
					"MustSignalModelLoadedFromUIThread", new bool[] { true },
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33554449))
		};
	}

	/// <summary>
	/// Publishes the schema for the namespace used in braces by BindsToModelDefinitionType and
	/// ModelDefinitionType, and used bare by the XmlNamespace entries elsewhere in this file.
	/// NamespaceName gives it without braces. SchemaVersion is a plain string rather than a
	/// System.Version value. The Shared policy means one schema instance per container.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageManagementNamespaceSchemaExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema",
				"Metadata", StandardDictionaryGeneratorStub.e(
					"NamespaceName", "http://www.ni.com/PackageManagement",
					"SchemaVersion", "6.1.0f0",
					"ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554450))
		};
	}

	/// <summary>
	/// Describes a document and file type through a metadata dictionary built here directly, rather
	/// than through the letter-named calls used everywhere else. Its ModelDefinitionType ties the
	/// type to the same package dependencies definition that the envoy service factories bind to.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageDependenciesDocumentTypeExports(ComposablePartDefinition partDefinition)
	{
		// The capacity of 34 matches the number of entries below, so the dictionary never grows
		// while it is filled; adding a key only costs one resize. The initializer calls Add for
		// each pair, so a repeated key throws ArgumentException when the method runs, and the
		// default comparer makes keys case-sensitive. Values mix strings, bools, a double, enums
		// and nulls, and readers must unbox to the type written. The image values are XML text
		// wrapping a second XML document in CDATA, and their escaped byte order mark and CRLF line
		// breaks belong to the value.
		var metadata = new Dictionary<string, object>(34)
		{
			{ "Name", "程序包依赖关系" },
			{ "MenuName", "程序包依赖关系" },
			{ "ModelDefinitionType", "{http://www.ni.com/PackageManagement}PackageDependenciesDefinition" },
			{ "RelativeImportance", 0.8 },
			{ "FileAssociationIcon", "" },
			{ "FileExtension", ".sls" },
			{ "FileExtensionName", "?: NationalInstruments.PackageManagement.Design.PackageDependenciesDocument" },
			{ "FileDescription", "{1}" },
			{ "DynamicFileTypeSupport", false },
			{ "DefaultFileName", "程序包依赖关系" },
			{ "Zipped", false },
			{ "RegistersFileExtension", false },
			{ "RegisterAsDefaultEditor", false },
			{ "CommandLineArguments", "openDocument {0}" },
			{ "AutoCreatesProject", false },
			{ "CanEditInProject", true },
			{ "CanEditInProjectAtReadiness", NationalInstruments.Core.CodeReadiness.Release },
			{ "SmallImage",
				"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n" +
				"<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PackageManagement, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/PackageDependenciesDocument_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
				"<NineGridDictionary>\r\n" +
				"  <ColorTable/>\r\n" +
				"  <Items>\r\n" +
				"    <NineGridPathList Height=\"16\" Width=\"16\">\r\n" +
				"      <Paths>\r\n" +
				"        <NineGridPath Color=\"#FF6C6D74\" Data=\"F1 M13,0c-1.304,0-2.403,0.837-2.816,2H5.816C5.403,0.837,4.304,0,3,0C1.343,0,0,1.343,0,3   c0,1.304,0.837,2.403,2,2.816v4.367C0.837,10.597,0,11.696,0,13c0,1.657,1.343,3,3,3s3-1.343,3-3c0-1.304-0.837-2.403-2-2.816   V5.816C4.098,5.781,4.193,5.744,4.286,5.7l6.014,6.014C10.113,12.105,10,12.538,10,13c0,1.657,1.343,3,3,3s3-1.343,3-3   s-1.343-3-3-3c-0.462,0-0.895,0.113-1.286,0.3L5.7,4.286C5.744,4.193,5.781,4.098,5.816,4h4.367C10.597,5.163,11.696,6,13,6   c1.657,0,3-1.343,3-3S14.657,0,13,0L13,0z M13,4c-0.551,0-1-0.449-1-1s0.449-1,1-1s1,0.449,1,1S13.551,4,13,4L13,4z M3,4   C2.449,4,2,3.551,2,3s0.449-1,1-1s1,0.449,1,1S3.551,4,3,4L3,4z M13,14c-0.551,0-1-0.449-1-1s0.449-1,1-1s1,0.449,1,1   S13.551,14,13,14L13,14z M3,14c-0.551,0-1-0.449-1-1s0.449-1,1-1s1,0.449,1,1S3.551,14,3,14L3,14z\"/>\r\n" +
				"      </Paths>\r\n" +
				"    </NineGridPathList>\r\n" +
				"  </Items>\r\n" +
				"</NineGridDictionary>]]></CachedImage>" },
			{ "LargeImage",
				"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n" +
				"<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PackageManagement, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/PackageDependenciesDocument_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
				"<NineGridDictionary>\r\n" +
				"  <ColorTable/>\r\n" +
				"  <Items>\r\n" +
				"    <NineGridPathList Height=\"32\" Width=\"32\">\r\n" +
				"      <Paths>\r\n" +
				"        <NineGridPath Color=\"#FF6C6D74\" Data=\"F1 M26,0c-2.609,0-4.806,1.675-5.633,4h-8.735C10.806,1.675,8.609,0,6,0C2.686,0,0,2.686,0,6   c0,2.609,1.675,4.806,4,5.633v8.735C1.675,21.194,0,23.391,0,26c0,3.314,2.686,6,6,6c3.314,0,6-2.686,6-6   c0-2.609-1.675-4.806-4-5.633v-8.735c0.196-0.07,0.386-0.144,0.572-0.232L20.6,23.428C20.226,24.21,20,25.075,20,26   c0,3.314,2.686,6,6,6s6-2.686,6-6s-2.686-6-6-6c-0.925,0-1.79,0.226-2.572,0.6L11.4,8.572C11.489,8.386,11.563,8.196,11.633,8   h8.735c0.827,2.325,3.024,4,5.633,4c3.314,0,6-2.686,6-6S29.314,0,26,0L26,0z M26,8c-1.103,0-2-0.897-2-2s0.897-2,2-2s2,0.897,2,2   S27.103,8,26,8L26,8z M6,8C4.897,8,4,7.103,4,6s0.897-2,2-2s2,0.897,2,2S7.103,8,6,8L6,8z M26,28c-1.103,0-2-0.897-2-2s0.897-2,2-2   s2,0.897,2,2S27.103,28,26,28L26,28z M6,28c-1.103,0-2-0.897-2-2s0.897-2,2-2s2,0.897,2,2S7.103,28,6,28L6,28z\"/>\r\n" +
				"      </Paths>\r\n" +
				"    </NineGridPathList>\r\n" +
				"  </Items>\r\n" +
				"</NineGridDictionary>]]></CachedImage>" },
			{ "CreateNewSmallImage", "" },
			{ "CreateNewSmallImageResourcePath", null },
			{ "CreateNewLargeImage", "" },
			{ "CreateNewLargeImageResourcePath", null },
			{ "PaletteImage", "" },
			{ "PaletteImageResourcePath", null },
			{ "UserCreatable", false },
			{ "UserAddable", NationalInstruments.Shell.UserAddableState.NotAddable },
			{ "UserCreatableAtReadiness", NationalInstruments.Core.CodeReadiness.Release },
			{ "CreateNewCommandParent", null },
			{ "ProvidesOverlayHelp", true },
			{ "Localizable", true },
			{ "Targetable", false },
			{ "SingleThreaded", false },
			{ "ExportTypeIdentity", "NationalInstruments.Restricted.PackageManagement.Design.PackageDependenciesDocumentType" }
		};
		// The dictionary built above becomes the Metadata value, and a new dictionary is built on
		// every call. The contract name is a key type and differs from the document type named in
		// ExportTypeIdentity, unlike the simpler exports here, where the two names are the same.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey",
				"Metadata", metadata,
				"Accessors", 33554451))
		};
	}

	/// <summary>
	/// An envoy service factory bound to the package dependencies definition. It provides two
	/// project explorer interfaces, listed as separate ProvidedInterface entries rather than one
	/// comma-joined string.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageDependenciesProjectItemServiceFactoryExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"ProvidedInterface", new string[]
					{
						"NationalInstruments.ProjectExplorer.IProjectItemInfo",
						"NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems"
					},
					"BindsToModelDefinitionType", new string[]
					{
						"{http://www.ni.com/PackageManagement}PackageDependenciesDefinition"
					},
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33554454))
		};
	}

	/// <summary>
	/// Uses an interface contract with the Shared policy, so one factory instance per container
	/// serves all importers.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageDeploymentOptionsFactoryExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.PackageManagement.IPackageDeploymentOptionsFactory",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.PackageManagement.IPackageDeploymentOptionsFactory",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554456))
		};
	}

	/// <summary>
	/// Uses a concrete-class contract with the Shared policy. It has the same shape as
	/// StoreApiWrapperExports below, differing only in names and the Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageManagerWrapperExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.PackageManagement.PackageManagerWrapper",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.PackageManagement.PackageManagerWrapper",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554474))
		};
	}

	/// <summary>
	/// Uses the same shape as PackageManagerWrapperExports, with its own contract name and
	/// Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> StoreApiWrapperExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.PackageManagement.StoreApiWrapper",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.PackageManagement.StoreApiWrapper",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554477))
		};
	}

	/// <summary>
	/// SupportedModels holds Type objects obtained through typeof rather than type-name strings.
	/// This is the only place in the file where metadata refers to a type by Type value, so the
	/// referenced assembly must be loadable whenever this metadata is built.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ElementPackageDependencyDescriptorExports(ComposablePartDefinition partDefinition)
	{
		// Passes SupportedModels and ExportTypeIdentity to c, with no CreationPolicy key.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.PackageManagement.SourceModel.IElementPackageDependencyDescriptor",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"SupportedModels", new Type[]
					{
						typeof(NationalInstruments.SourceModel.Element)
					},
					"ExportTypeIdentity", "NationalInstruments.PackageManagement.SourceModel.IElementPackageDependencyDescriptor"),
				"Accessors", 33554481))
		};
	}

	/// <summary>
	/// A method export. The extra MembertType pair, set to MemberTypes.Method, marks the exported
	/// member as a method, and ExportTypeIdentity carries the method's parameter type in
	/// parentheses. XmlLocalName pairs an element local name with the package namespace given in
	/// XmlNamespace.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ApplicationPackageDependencyContentExports(ComposablePartDefinition partDefinition)
	{
		// Passes four pairs to e instead of three because of the added MembertType pair. Each
		// XmlParserFactoryMethod export in this file follows this pattern.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[]
					{
						"ApplicationPackageDependencyContent"
					},
					"XmlNamespace", new string[]
					{
						"http://www.ni.com/PackageManagement"
					},
					"ExportTypeIdentity", "NationalInstruments.PackageManagement.SourceModel.ApplicationPackageDependencyContent(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100663795))
		};
	}

	/// <summary>
	/// Weight is a float literal here, while the feature toggle export writes Weight as a double.
	/// The suffix fixes the boxed type, so a reader that unboxes Weight from this export must use
	/// float.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ProjectInitializationExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"Weight", 0.8f,
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"),
				"Accessors", 33554491))
		};
	}

	/// <summary>
	/// Exports one part three times: once under an attribute-named contract with the definition's
	/// assembly-qualified type name, and twice as a method export under the contract names
	/// ExportDefinitionFactory and XmlParserFactoryMethod.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageDependenciesDefinitionExports(ComposablePartDefinition partDefinition)
	{
		// The two method entries share identical metadata and Accessors values and differ only in
		// ContractName. Editing one without the other makes the two lookups disagree.
		// BindingKeyword ends with a comma that is part of the string. AssemblyQualifiedTypeName
		// embeds the assembly identity, so it must be updated whenever that assembly's name,
		// version or key changes.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"BindingKeyword", new string[]
					{
						"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/PackageManagement,"
					},
					"AssemblyQualifiedTypeName", new string[]
					{
						"NationalInstruments.PackageManagement.SourceModel.PackageDependenciesDefinition, NationalInstruments.PackageManagement, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
					},
					"ExportTypeIdentity", "NationalInstruments.PackageManagement.SourceModel.PackageDependenciesDefinition"),
				"Accessors", 33554492)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "ExportDefinitionFactory",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"ModelDefinitionType", "{http://www.ni.com/PackageManagement}PackageDependenciesDefinition",
					"StaticBindingKeywords", new string[]
					{
						"ProjectDefaultDragDropServiceOptOut",
						"ProjectDefaultCopyPasteServiceOptOut"
					},
					"XmlLocalName", new string[]
					{
						"PackageDependenciesDefinition"
					},
					"XmlNamespace", new string[]
					{
						"http://www.ni.com/PackageManagement"
					},
					"ExportTypeIdentity", "NationalInstruments.PackageManagement.SourceModel.PackageDependenciesDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100663814)),
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"ModelDefinitionType", "{http://www.ni.com/PackageManagement}PackageDependenciesDefinition",
					"StaticBindingKeywords", new string[]
					{
						"ProjectDefaultDragDropServiceOptOut",
						"ProjectDefaultCopyPasteServiceOptOut"
					},
					"XmlLocalName", new string[]
					{
						"PackageDependenciesDefinition"
					},
					"XmlNamespace", new string[]
					{
						"http://www.ni.com/PackageManagement"
					},
					"ExportTypeIdentity", "NationalInstruments.PackageManagement.SourceModel.PackageDependenciesDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100663814))
		};
	}

	/// <summary>
	/// Unlike the factories bound by model definition type, this one is chosen through
	/// BindsToKeywords with the PackageDependenciesScope keyword.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateItemsInScopeRulesServiceFactoryExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"ProvidedInterface", new string[]
					{
						"NationalInstruments.SourceModel.Envoys.ICreateItemsInScopeRules"
					},
					"BindsToKeywords", new string[]
					{
						"PackageDependenciesScope"
					},
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33554494))
		};
	}

	/// <summary>
	/// Binds through the same PackageDependenciesScope keyword as
	/// CreateItemsInScopeRulesServiceFactoryExports, but provides a target-info service instead.
	/// </summary>
	internal static IEnumerable<ExportDefinition> TargetInfoEnvoyExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"ProvidedInterface", new string[]
					{
						"NationalInstruments.SourceModel.Envoys.ITargetInfoService"
					},
					"BindsToKeywords", new string[]
					{
						"PackageDependenciesScope"
					},
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33554495))
		};
	}

	/// <summary>
	/// Exports the concrete catalog class with the Shared policy, so every importer in a container
	/// receives the same catalog instance.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageDependencyDescriptorCatalogExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.PackageManagement.SourceModel.PackageDependencyDescriptorCatalog",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.PackageManagement.SourceModel.PackageDependencyDescriptorCatalog",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
				"Accessors", 33554497))
		};
	}

	/// <summary>
	/// An envoy factory bound to the definition type. ProvidedInterface lists a resolve service and
	/// a lock-document interface as two entries.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageDependencyResolveServiceExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"ProvidedInterface", new string[]
					{
						"NationalInstruments.PackageManagement.SourceModel.IPackageDependencyResolveService",
						"NationalInstruments.SourceModel.Envoys.ILockDocument"
					},
					"BindsToModelDefinitionType", new string[]
					{
						"{http://www.ni.com/PackageManagement}PackageDependenciesDefinition"
					},
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33554503))
		};
	}

	/// <summary>
	/// A parser factory method for another element in the package namespace, with the same
	/// four-pair shape and MembertType as ApplicationPackageDependencyContentExports.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageDependencyContentExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[]
					{
						"PackageDependencyContent"
					},
					"XmlNamespace", new string[]
					{
						"http://www.ni.com/PackageManagement"
					},
					"ExportTypeIdentity", "NationalInstruments.PackageManagement.SourceModel.PackageDependencyContent(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100663887))
		};
	}

	/// <summary>
	/// Uses the same shape again for the version condition element. XmlLocalName matches the method
	/// name that precedes the parenthesis in ExportTypeIdentity, as in the other parser exports.
	/// </summary>
	internal static IEnumerable<ExportDefinition> VersionConditionContentExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e(
				"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
				"Metadata", StandardDictionaryGeneratorStub.d(
					"XmlLocalName", new string[]
					{
						"VersionConditionContent"
					},
					"XmlNamespace", new string[]
					{
						"http://www.ni.com/PackageManagement"
					},
					"ExportTypeIdentity", "NationalInstruments.PackageManagement.SourceModel.VersionConditionContent(NationalInstruments.SourceModel.IElementCreateInfo)"),
				"MembertType", MemberTypes.Method,
				"Accessors", 100663925))
		};
	}

	/// <summary>
	/// Exports under a shell interface, with only ExportTypeIdentity in the metadata, passed to b
	/// as a single pair and with no creation policy.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PushCommandsExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Shell.IPushCommandContent",
				"Metadata", StandardDictionaryGeneratorStub.b(
					"ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"),
				"Accessors", 33554511))
		};
	}

	/// <summary>
	/// An envoy factory bound to the definition type, with ImmediateBind and
	/// MustSignalModelLoadedFromUIThread both set to true. It mirrors
	/// PackageDependencyStateServiceFactoryExports key for key.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageDependenciesTransactionObserverServiceFactoryExports(ComposablePartDefinition partDefinition)
	{
		// The first ProvidedInterface entry joins the nested observer class name and the
		// EnvoyService base with a comma. The second entry names the bind-on-loaded interface
		// separately.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
				"Metadata", StandardDictionaryGeneratorStub.f(
					"ProvidedInterface", new string[]
					{
						"NationalInstruments.PackageManagement.Design.PackageDependenciesTransactionObserverServiceFactory+PackageDependenciesDefinitionTransactionObserver,NationalInstruments.SourceModel.Envoys.EnvoyService",
						"NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"
					},
					"BindsToModelDefinitionType", new string[]
					{
						"{http://www.ni.com/PackageManagement}PackageDependenciesDefinition"
					},
					"ImmediateBind", new bool[] { true },
					"MustSignalModelLoadedFromUIThread", new bool[] { true },
					"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
				"Accessors", 33554512))
		};
	}

	/// <summary>
	/// The only export in this file marked CreationPolicy.NonShared. Under that policy, MEF creates
	/// a new part instance for each import rather than one per container, so each importer gets its
	/// own document object.
	/// </summary>
	internal static IEnumerable<ExportDefinition> PackageDependenciesDocumentExports(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.PackageManagement.Design.PackageDependenciesDocument",
				"Metadata", StandardDictionaryGeneratorStub.c(
					"ExportTypeIdentity", "NationalInstruments.PackageManagement.Design.PackageDependenciesDocument",
					"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared),
				"Accessors", 33554528))
		};
	}
}
