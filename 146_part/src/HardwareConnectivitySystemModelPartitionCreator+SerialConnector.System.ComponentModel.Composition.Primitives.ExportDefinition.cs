/*
 * Builds Managed Extensibility Framework export definitions for composable parts, with one static
 * method for each part. Each GetExportDefinitionsN method takes the part definition that owns the
 * exports and returns a new array of ExportDefinition objects. Each element comes from
 * CachingStub0.CreateExportDefinition, given that part definition and an argument list of
 * alternating keys and values: ContractName, Metadata (an explicit Dictionary or a nested
 * StandardDictionaryGeneratorStub call), optionally MembertType, and an Accessors integer. The
 * methods share no state and need no call order, because every call builds fresh objects from
 * literals. GetExportDefinitions12, 16 and 18 return two definitions; the others return one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;



internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns the catalog display metadata for the serial connector under the
	/// ICatalogItemDisplayInfo contract, as a one-element array. A new array, dictionary and
	/// definition are built on every call, so nothing returned is shared between callers.
	/// partDefinition is passed straight to CreateExportDefinition and is not checked in this
	/// method.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions0(ComposablePartDefinition partDefinition)
	{
		// The Dictionary is created with capacity 25, which matches its 25 entries exactly, so one
		// more key only costs a resize. A repeated key would make the collection initializer's Add
		// throw ArgumentException each time this method runs. Keys use the default ordinal
		// comparer, so spelling and case must match whatever reads the metadata. Null values such
		// as ErrorMessage and the resource keys are stored as real entries: the key is present and
		// holds null rather than being absent.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", new Dictionary<string, object>(25){
					{"DisplayNameResourceKey", "HardwareConnectivitySystemModelConstants_SerialConnectorDisplayName"},
					{"IconViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector16x16.xml"},
					{"PartsViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector16x16.xml"},
					{"SmallIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector16x16.xml"},
					{"PaletteIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector40x40.xml"},
					{"Weight", 0.2},
					{"ErrorMessage", null},
					{"DisplayName", "Ports série"},
					{"ShortName", "Ports série"},
					{"Synonyms", new string[0]},
					{"Tooltip", "Ports série"},
					{"FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"},
					{"TooltipResourceKey", null},
					{"ShortNameResourceKey", null},
					{"SynonymResourceKeys", null},
					{"FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}SerialConnector"},
					{"LargeIconPath", ""},
					{"ModelDefinitionTypeLocalName", null},
					{"ModelDefinitionTypeNamespace", null},
					{"ContextHelpDomain", null},
					{"ContextHelpId", null},
					{"ContextHelpMoc", null},
					{"ContextHelpDifferentiator", null},
					{"ExampleIdentifier", null},
					{"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"}}, "Accessors", (Int32)(33555635)))};
	}

	/// <summary>
	/// Follows the same shape as GetExportDefinitions0 but for the GPIB connector. Only the
	/// resource key, icon paths, display strings, FullyQualifiedCatalogItemName and the Accessors
	/// integer differ, so all 25 keys must stay in step across the three connector methods.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions1(ComposablePartDefinition partDefinition)
	{
		// Weight is written as 0.2, so it is boxed as a double. Unboxing needs the exact type, so
		// a reader that casts it to double would fail if an integer literal such as 0 were written
		// instead. Synonyms is an empty string array rather than null, while SynonymResourceKeys
		// is null; readers see two different cases.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", new Dictionary<string, object>(25){
					{"DisplayNameResourceKey", "HardwareConnectivitySystemModelConstants_GpibConnectorDisplayName"},
					{"IconViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector16x16.xml"},
					{"PartsViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector16x16.xml"},
					{"SmallIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector16x16.xml"},
					{"PaletteIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector40x40.xml"},
					{"Weight", 0.2},
					{"ErrorMessage", null},
					{"DisplayName", "GPIB"},
					{"ShortName", "GPIB"},
					{"Synonyms", new string[0]},
					{"Tooltip", "GPIB"},
					{"FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"},
					{"TooltipResourceKey", null},
					{"ShortNameResourceKey", null},
					{"SynonymResourceKeys", null},
					{"FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}GpibConnector"},
					{"LargeIconPath", ""},
					{"ModelDefinitionTypeLocalName", null},
					{"ModelDefinitionTypeNamespace", null},
					{"ContextHelpDomain", null},
					{"ContextHelpId", null},
					{"ContextHelpMoc", null},
					{"ContextHelpDifferentiator", null},
					{"ExampleIdentifier", null},
					{"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"}}, "Accessors", (Int32)(33555636)))};
	}

	/// <summary>
	/// Returns the Thunderbolt connector display metadata, with the same 25 keys as
	/// GetExportDefinitions0. FullyQualifiedCatalogItemName ends in ThunderboltConnector, while the
	/// icon files and resource key use Thunderbolt alone, so neither can be derived from the other
	/// by a fixed pattern.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions2(ComposablePartDefinition partDefinition)
	{
		// All three connector methods use the same FullyQualifiedParentName and the same Weight
		// 0.2. A change to either value has to be repeated in each of them to keep the connectors
		// grouped and ordered alike.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", new Dictionary<string, object>(25){
					{"DisplayNameResourceKey", "HardwareConnectivitySystemModelConstants_ThunderboltDisplayName"},
					{"IconViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt16x16.xml"},
					{"PartsViewIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt16x16.xml"},
					{"SmallIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt16x16.xml"},
					{"PaletteIconPath", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt40x40.xml"},
					{"Weight", 0.2},
					{"ErrorMessage", null},
					{"DisplayName", "Thunderbolt"},
					{"ShortName", "Thunderbolt"},
					{"Synonyms", new string[0]},
					{"Tooltip", "Thunderbolt"},
					{"FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"},
					{"TooltipResourceKey", null},
					{"ShortNameResourceKey", null},
					{"SynonymResourceKeys", null},
					{"FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}ThunderboltConnector"},
					{"LargeIconPath", ""},
					{"ModelDefinitionTypeLocalName", null},
					{"ModelDefinitionTypeNamespace", null},
					{"ContextHelpDomain", null},
					{"ContextHelpId", null},
					{"ContextHelpMoc", null},
					{"ContextHelpDifferentiator", null},
					{"ExampleIdentifier", null},
					{"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"}}, "Accessors", (Int32)(33555637)))};
	}

	/// <summary>
	/// Exports an IProcessServiceBuilder tied to one namespace. Because the metadata says
	/// CreationPolicy Shared, MEF matches it only to imports whose required policy is Shared or
	/// Any, and the container keeps a single instance for all of them.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions3(ComposablePartDefinition partDefinition)
	{
		// AssociatedNamespaces is a string array even with one element, the same type as the
		// three-element value in GetExportDefinitions7. IsRestrictedToInternalNamespaces holds the
		// boxed bool false.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (Int32)(33555638)))};
	}

	/// <summary>
	/// Another shared IProcessServiceBuilder export. It differs from GetExportDefinitions3 only in
	/// its associated namespace and its Accessors integer.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions4(ComposablePartDefinition partDefinition)
	{
		// MEF compares an import's required type identity with the ExportTypeIdentity entry.
		// Altering that string would stop IProcessServiceBuilder imports from matching this
		// export, even with ContractName unchanged.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModelCore"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (Int32)(33555640)))};
	}

	/// <summary>
	/// Exports SystemManagementDocument as its own contract type with the NonShared policy. Each
	/// satisfied import gets its own new instance, and an import that demands Shared will not
	/// match.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions5(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.SystemDiagram.Design.SystemManagementDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.SystemDiagram.Design.SystemManagementDocument", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (Int32)(33555646)))};
	}

	/// <summary>
	/// Exports an IEnvoyServiceFactory whose metadata names the interface it provides and the model
	/// definition type it binds to, each as a one-element string array. No creation-policy entry is
	/// given, so MEF treats the export's policy as Any and it can satisfy imports of either policy.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions6(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.ProjectExplorer.IProjectItemInfo"}, "BindsToModelDefinitionType", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (Int32)(33555647)))};
	}

	/// <summary>
	/// Shared IProcessServiceBuilder tied to three namespaces at once, all listed in a single array
	/// rather than as separate exports.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions7(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (Int32)(33555648)))};
	}

	/// <summary>
	/// Shared IProcessServiceBuilder for the SystemModel namespace. Its metadata is identical to
	/// GetExportDefinitions9, so the Accessors integer is the only value here that tells the two
	/// apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions8(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (Int32)(33555651)))};
	}

	/// <summary>
	/// Has the same contract and metadata as GetExportDefinitions8; only the Accessors integer
	/// differs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions9(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (Int32)(33555668)))};
	}

	/// <summary>
	/// Exports an IContextHelpContentProvider whose only metadata entry is ExportTypeIdentity, so
	/// no creation policy is stated and MEF treats it as Any.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions10(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.IContextHelpContentProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ContextualHelp.IContextHelpContentProvider"), "Accessors", (Int32)(33555675)))};
	}

	/// <summary>
	/// Exports an IPushCommandContent whose BindsToKeywords array holds one string. It is the same
	/// model definition type name used as BindsToModelDefinitionType in GetExportDefinitions6.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions11(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (Int32)(33555678)))};
	}

	/// <summary>
	/// Returns two exports from one part: an IDiscoveryPalette type export and a method export
	/// under the XmlParserFactoryMethod contract.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions12(ComposablePartDefinition partDefinition)
	{
		// The second definition adds MembertType set to MemberTypes.Method, which marks a method
		// export rather than a type export. Its ExportTypeIdentity uses MEF's method-signature
		// form, a return type followed by the parameter type in parentheses, so an import must
		// request exactly that signature. XmlLocalName and XmlNamespace are paired one-element
		// arrays naming an XML element by local name and namespace.
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.Design.IDiscoveryPalette", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SystemDiagram.Design.IDiscoveryPalette"), "Accessors", (Int32)(33555701))), 
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DiscoveredItem"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", (Int32)(100672279)))};
	}

	/// <summary>
	/// Shared IPaletteLoader for the SystemDiagram palette identifier. ExcludedIfKeywords holds two
	/// keywords as a string array.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions13(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "SystemDiagram", "ExcludedIfKeywords", new string[]{"Modes", "Replace"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (Int32)(33555703)))};
	}

	/// <summary>
	/// Describes the SystemDiagram palette type. Weight is written as 0.0 so that it boxes as a
	/// double like every other Weight entry; a bare 0 would box as an int. UserCreatable holds the
	/// boxed bool false.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions14(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteType", "Metadata", StandardDictionaryGeneratorStub.h("PaletteIdentifier", "SystemDiagram", "PaletteTypeIdentifier", "SystemDiagramPaletteType", "PaletteName", "Palette SystemDesigner", "Weight", 0.0, "UserCreatable", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (Int32)(33555704)))};
	}

	/// <summary>
	/// Shared IPaletteLoader whose PaletteIdentifier is the empty string instead of SystemDiagram
	/// as in GetExportDefinitions13. It also has no ExcludedIfKeywords entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions15(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (Int32)(33555705)))};
	}

	/// <summary>
	/// Returns two IProvideViewModels definitions built from identical arguments, both NonShared,
	/// tied to the SystemDiagramEditControl diagram type. Here PresentationTypes is a single
	/// string, not an array.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions16(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl", "PresentationTypes", "NationalInstruments.Restricted.SystemDiagram.SourceModel", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (Int32)(33555714))), 
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl", "PresentationTypes", "NationalInstruments.Restricted.SystemDiagram.SourceModel", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (Int32)(33555714)))};
	}

	/// <summary>
	/// Second IContextHelpContentProvider export; its metadata matches GetExportDefinitions10 apart
	/// from the Accessors integer.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions17(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.IContextHelpContentProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ContextualHelp.IContextHelpContentProvider"), "Accessors", (Int32)(33555719)))};
	}

	/// <summary>
	/// Returns two IProvidePresentationResources definitions with equal arguments, each pairing a
	/// root diagram type with a dictionary type. PresentationTypes is stored with a null value, so
	/// the key exists but reading it yields null.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions18(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvidePresentationResources", "Metadata", StandardDictionaryGeneratorStub.e("RootDiagramType", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramCanvas", "DictionaryType", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl", "PresentationTypes", null, "ExportTypeIdentity", "NationalInstruments.Shell.IProvidePresentationResources"), "Accessors", (Int32)(33555731))), 
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvidePresentationResources", "Metadata", StandardDictionaryGeneratorStub.e("RootDiagramType", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramCanvas", "DictionaryType", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl", "PresentationTypes", null, "ExportTypeIdentity", "NationalInstruments.Shell.IProvidePresentationResources"), "Accessors", (Int32)(33555731)))};
	}

	/// <summary>
	/// Exports an IStringResourceProvider whose ResourceDictionary metadata names one resource
	/// dictionary by string. This export carries no creation-policy entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions19(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "SystemDiagramSourceModelErrors", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (Int32)(33555735)))};
	}

	/// <summary>
	/// ILeafFactory export tied to one page by the GUID string in PageIdentifier, with Weight 0.5
	/// boxed as a double.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions20(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.View.ILeafFactory", "Metadata", StandardDictionaryGeneratorStub.d("PageIdentifier", "{7B34A7FE-79F3-4ADD-AD7E-D434DBE33850}", "Weight", 0.5, "ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.ILeafFactory"), "Accessors", (Int32)(33555740)))};
	}

	/// <summary>
	/// Same as GetExportDefinitions20 except for the PageIdentifier GUID and the Accessors integer.
	/// Both pages share Weight 0.5, so their relative order is not set by Weight.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions21(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.View.ILeafFactory", "Metadata", StandardDictionaryGeneratorStub.d("PageIdentifier", "{7B498882-3276-4C51-A84A-D835178F080B}", "Weight", 0.5, "ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.ILeafFactory"), "Accessors", (Int32)(33555741)))};
	}

	/// <summary>
	/// First of three SymbolsExport definitions that share the same NamespaceName. The three differ
	/// only in their Accessors integer.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions22(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/SystemDiagram", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", (Int32)(33555759)))};
	}

	/// <summary>
	/// Second SymbolsExport with the same NamespaceName as GetExportDefinitions22; only the
	/// Accessors integer changes.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions23(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/SystemDiagram", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", (Int32)(33555770)))};
	}

	/// <summary>
	/// Third SymbolsExport for the same namespace as GetExportDefinitions22 and 23; only the
	/// Accessors integer differs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions24(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/SystemDiagram", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", (Int32)(33555771)))};
	}

	/// <summary>
	/// Exports SystemDiagramFeatureVisibilityEnabled as its own contract type with the Shared
	/// policy. One instance is reused by every import that accepts sharing.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions25(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.SystemDiagramFeatureVisibilityEnabled", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.SystemDiagramFeatureVisibilityEnabled", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (Int32)(33555801)))};
	}

	/// <summary>
	/// Shared IProcessServiceBuilder whose metadata repeats GetExportDefinitions3 exactly, except
	/// for the Accessors integer.
	/// </summary>
	internal static IEnumerable<ExportDefinition> GetExportDefinitions26(ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[]{
			CachingStub0.CreateExportDefinition(
				partDefinition, 
				StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (Int32)(33555803)))};
	}
}
