/*
 * Builds MEF ExportDefinition objects from fixed contract names and metadata, one static method
 * per exporting part. Each method passes its ComposablePartDefinition, along with a key/value list
 * holding ContractName, Metadata, Accessors and sometimes MembertType, to
 * CachingStub0.CreateExportDefinition. No method reads shared state or calls another, so they can
 * run in any order, and each call allocates new arrays and dictionaries. The methods are linked
 * only by repeated strings: the kind name in an reappears in ak and am, the model definition type
 * in ap reappears in ax, bb and bd, and the binding keywords in ap and ar reappear in be, bi and
 * bg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;

/// <summary>
/// Has no fields and only internal static methods, each returning a new array of export
/// definitions. The StandardDictionaryGeneratorStub arguments alternate string keys and values, and
/// the calls here pass one pair to b, two to c, three to d, four to e, five to f and nine to j.
/// Every metadata list, helper-built or literal, ends with an ExportTypeIdentity pair. That value
/// matches the contract name in most methods, but not in ap, aq, ar, au, aw and bb.
/// </summary>
internal static class ExportsDefinitions0
{
	/// <summary>
	/// The parameter is named with a verbatim identifier because as is a C# keyword; here and in
	/// every other method it is passed unchanged to each CreateExportDefinition call.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aj(ComposablePartDefinition @as)
	{
		// The only method that spells out the array type; the others use new [] and infer
		// ExportDefinition from what CreateExportDefinition returns.
		return new ExportDefinition[]
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Matlab.AssemblyLicense", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.AssemblyLicense"), "Accessors", 33554434))};
	}

	/// <summary>
	/// Catalog display info for the derived kind named in an, given a parent name meaning it stays
	/// out of the palette.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ak(ComposablePartDefinition @as)
	{
		// Uses a literal dictionary with capacity 24, which equals its 24 entries, so adding a key
		// past that makes it grow. Synonyms is an empty string array rather than null, unlike the
		// resource-key entries. Weight is boxed as a double, and FullyQualifiedCatalogItemName
		// must stay equal to the kind name in an and am.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", new Dictionary<string, object>(24) {{"ErrorMessage", null}, {"DisplayName", null}, {"ShortName", null}, {"Synonyms", new string[0]}, {"Tooltip", null}, {"FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"}, {"DisplayNameResourceKey", null}, {"TooltipResourceKey", null}, {"ShortNameResourceKey", null}, {"SynonymResourceKeys", null}, {"FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Matlab/SystemModel}Process.MatlabInterface"}, {"IconViewIconPath", null}, {"LargeIconPath", null}, {"PaletteIconPath", null}, {"PartsViewIconPath", null}, {"SmallIconPath", null}, {"Weight", (double)0.5}, {"ModelDefinitionTypeString", "MatlabDefinition"}, {"ContextHelpDomain", null}, {"ContextHelpId", null}, {"ContextHelpMoc", null}, {"ContextHelpDifferentiator", null}, {"ExampleIdentifier", null}, {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"}}, "Accessors", 33554436))};
	}

	/// <summary>
	/// Process service builder export, limited by AssociatedNamespaces to the system-model
	/// namespace that ao also registers.
	/// </summary>
	internal static IEnumerable<ExportDefinition> al(ComposablePartDefinition @as)
	{
		// The CreationPolicy key is the metadata name MEF reads for a part's creation policy, and
		// Shared asks for one instance reused by every importer in a container.
		// IsRestrictedToInternalNamespaces is set to false.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new []
			{"http://www.ni.com/SystemDesigner/Matlab/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554437))};
	}

	/// <summary>
	/// Catalog item export for the kind in an, marked UserAddableItem, with ExpandedItemName and
	/// ExpandedKindName both set to that kind name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> am(ComposablePartDefinition @as)
	{
		// Keys, Types and SerializedValues are parallel arrays of groups that line up by position.
		// Here there is one group of four, so the fourth key, AlwaysCreateProcess, pairs with
		// typeof(bool) and the text "False", and the first key pairs with string and the same
		// local name that ap parses. MetadataErrorMessages has one entry, one per group, so adding
		// a group means adding an entry to all four arrays.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", CatalogAccessModifier.UserAddableItem, "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Matlab/SystemModel}Process.MatlabInterface", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Matlab/SystemModel}Process.MatlabInterface", "ErrorMessage", null, "Keys", new IEnumerable<string>[]
			{new []
				{"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeNamespaceName", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess"}}, "Types", new IEnumerable<Type>[]
			{new []
				{typeof (string), typeof (string), typeof (string), typeof (bool)}}, "SerializedValues", new IEnumerable<string>[]
			{new []
				{"MatlabDefinition", "http://www.ni.com/Matlab", "MatlabFunction.mli", "False"}}, "MetadataErrorMessages", new []
			{""}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554439))};
	}

	/// <summary>
	/// Kind export declaring a concrete kind, since IsAbstract is false, derived from the software
	/// process kind given as FullyQualifiedBaseKindName.
	/// </summary>
	internal static IEnumerable<ExportDefinition> an(ComposablePartDefinition @as)
	{
		// Five pairs go to f. ErrorMessage is null here, as it is in ak and am.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Matlab/SystemModel}Process.MatlabInterface", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554440))};
	}

	/// <summary>
	/// Namespace schema export for the system-model namespace that the kind names in an, ak and am
	/// are qualified with.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ao(ComposablePartDefinition @as)
	{
		// Uses the same Shared creation-policy pair as al, av, ay and az.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Matlab/SystemModel", "SchemaVersion", "5.3.1f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554441))};
	}

	/// <summary>
	/// Returns two definitions, one under the XmlParserFactoryMethod contract and one under
	/// ExportDefinitionFactory. Their metadata and Accessors are identical, so a change to one must
	/// be copied to the other.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ap(ComposablePartDefinition @as)
	{
		// Marked with MembertType Method, unlike the type-level exports. ExportTypeIdentity reads
		// as a member signature taking IElementCreateInfo rather than a type name. XmlLocalName,
		// XmlNamespace and StaticBindingKeywords are one-element arrays. The keyword matches
		// BindsToKeywords in be and bi, and the ModelDefinitionType matches ax, bb and bd.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new []
			{"MatlabDefinition"}, "XmlNamespace", new []
			{"http://www.ni.com/Matlab"}, "ModelDefinitionType", "{http://www.ni.com/Matlab}MatlabDefinition", "StaticBindingKeywords", new []
			{"{http://www.ni.com/Matlab}Matlab.Moc"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663316)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new []
			{"MatlabDefinition"}, "XmlNamespace", new []
			{"http://www.ni.com/Matlab"}, "ModelDefinitionType", "{http://www.ni.com/Matlab}MatlabDefinition", "StaticBindingKeywords", new []
			{"{http://www.ni.com/Matlab}Matlab.Moc"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663316))};
	}

	/// <summary>
	/// Parser factory for the diagram-parameter element under a single contract, with no second
	/// ExportDefinitionFactory entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aq(ComposablePartDefinition @as)
	{
		// Its metadata has only three pairs, with no ModelDefinitionType or StaticBindingKeywords,
		// which is why d is called here rather than f as in ap.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new []
			{"MatlabDiagramParameter"}, "XmlNamespace", new []
			{"http://www.ni.com/Matlab"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabDiagramParameter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663322))};
	}

	/// <summary>
	/// Built the same way as ap but for the entry-point element: two definitions with identical
	/// metadata and Accessors under the two contracts.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ar(ComposablePartDefinition @as)
	{
		// The StaticBindingKeywords entry matches BindsToKeywords in bg, and the
		// ModelDefinitionType matches BindsToModelDefinitionType in at and bc.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new []
			{"MatlabEntryPoint"}, "XmlNamespace", new []
			{"http://www.ni.com/Matlab"}, "ModelDefinitionType", "{http://www.ni.com/Matlab}MatlabEntryPoint", "StaticBindingKeywords", new []
			{"{http://www.ni.com/Matlab}MatlabEntryPoint.Moc"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabEntryPoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663330)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new []
			{"MatlabEntryPoint"}, "XmlNamespace", new []
			{"http://www.ni.com/Matlab"}, "ModelDefinitionType", "{http://www.ni.com/Matlab}MatlabEntryPoint", "StaticBindingKeywords", new []
			{"{http://www.ni.com/Matlab}MatlabEntryPoint.Moc"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabEntryPoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663330))};
	}

	/// <summary>
	/// Envoy service factory bound by model definition type to the entry-point element defined in
	/// ar.
	/// </summary>
	internal static IEnumerable<ExportDefinition> at(ComposablePartDefinition @as)
	{
		// ProvidedInterface has three entries while each other array has one. An entry can itself
		// be a comma-joined list of type names, as the first one shows. ImmediateBind and
		// MustSignalModelLoadedFromUIThread are both true, and this is the only method here that
		// sets the second.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new []
			{"NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToModelDefinitionType", new []
			{"{http://www.ni.com/Matlab}MatlabEntryPoint"}, "ImmediateBind", new []
			{true}, "MustSignalModelLoadedFromUIThread", new []
			{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554445))};
	}

	/// <summary>
	/// Parser factory for the error diagram-parameter element, shaped like aq with three metadata
	/// pairs and a single contract.
	/// </summary>
	internal static IEnumerable<ExportDefinition> au(ComposablePartDefinition @as)
	{
		// Only XmlLocalName, ExportTypeIdentity and Accessors differ from aq; the XmlNamespace
		// array is the same.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new []
			{"MatlabErrorDiagramParameter"}, "XmlNamespace", new []
			{"http://www.ni.com/Matlab"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabErrorDiagramParameter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663344))};
	}

	/// <summary>
	/// Namespace schema export for the namespace used by the XmlNamespace entries in ap, aq, ar, au
	/// and aw.
	/// </summary>
	internal static IEnumerable<ExportDefinition> av(ComposablePartDefinition @as)
	{
		// Shares SchemaVersion with ao, while ay and az carry a different version string.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/Matlab", "SchemaVersion", "5.3.1f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554447))};
	}

	/// <summary>
	/// Parser factory for the parameter element, again shaped like aq.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aw(ComposablePartDefinition @as)
	{
		// The ExportTypeIdentity names the same IElementCreateInfo parameter as the other parser
		// factories, which keeps all five consistent.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new []
			{"MatlabParameter"}, "XmlNamespace", new []
			{"http://www.ni.com/Matlab"}, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabParameter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663352))};
	}

	/// <summary>
	/// Envoy service factory bound to the definition element, providing two project-explorer
	/// interfaces.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ax(ComposablePartDefinition @as)
	{
		// It sets no ImmediateBind pair, so its metadata has three pairs and goes through d, where
		// at, with extra flags, uses f.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new []
			{"NationalInstruments.ProjectExplorer.IProjectItemInfo", "NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems"}, "BindsToModelDefinitionType", new []
			{"{http://www.ni.com/Matlab}MatlabDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554450))};
	}

	/// <summary>
	/// Namespace schema export for a script namespace, separate from the two registered by ao and
	/// av.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ay(ComposablePartDefinition @as)
	{
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/MScript", "SchemaVersion", "4.5.0f1", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554453))};
	}

	/// <summary>
	/// Namespace schema export for a second script namespace with the same SchemaVersion as ay.
	/// </summary>
	internal static IEnumerable<ExportDefinition> az(ComposablePartDefinition @as)
	{
		// Differs from ay only in NamespaceName and Accessors.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDiagram/MScript/SystemModel", "SchemaVersion", "4.5.0f1", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554454))};
	}

	/// <summary>
	/// Assembly resources export naming the assembly whose resources it provides.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ba(ComposablePartDefinition @as)
	{
		// ProvidedResourcesPrefix is string.Empty rather than null.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IAssemblyResources", "Metadata", StandardDictionaryGeneratorStub.d("AssemblyName", "NationalInstruments.Matlab", "ProvidedResourcesPrefix", string.Empty, "ExportTypeIdentity", "NationalInstruments.Core.IAssemblyResources"), "Accessors", 33554458))};
	}

	/// <summary>
	/// Document and file type export for the definition element. Its ExportTypeIdentity names a
	/// document type class, not the ExportDocumentAndFileTypeKey contract.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bb(ComposablePartDefinition @as)
	{
		// Literal dictionary with capacity 33, equal to its 33 entries. Name and MenuName hold the
		// same display text, and the file extension and ModelDefinitionType here must stay in line
		// with am, ap, ax and bd. SmallImage and CreateNewSmallImage hold identical text, as do
		// LargeImage and CreateNewLargeImage, and each embeds the pack URI also stored in the
		// matching ResourcePath entry, so changing an icon means changing three entries.
		// FileDescription and CommandLineArguments keep their brace placeholders unfilled, and
		// both readiness keys are CodeReadiness.Never.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", new Dictionary<string, object>(33) {{"Name", "Interface pour MATLAB®"}, {"MenuName", "Interface pour MATLAB®"}, {"ModelDefinitionType", "{http://www.ni.com/Matlab}MatlabDefinition"}, {"RelativeImportance", (double)0.89}, {"FileAssociationIcon", "Resources/gmath.ico"}, {"FileExtension", ".mli"}, {"FileExtensionName", string.Empty}, {"FileDescription", "{1}"}, {"DynamicFileTypeSupport", false}, {"DefaultFileName", "Interface"}, {"Zipped", false}, {"RegistersFileExtension", true}, {"RegisterAsDefaultEditor", true}, {"CommandLineArguments", "openDocument {0}"}, {"AutoCreatesProject", false}, {"CanEditInProject", true}, {"CanEditInProjectAtReadiness", CodeReadiness.Never}, {"SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Matlab, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MathLibrary_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAADGSURBVDhPY8zMK/7PQAFggtJkA2IMeADEiUDsCMULgBgOCBkA0mw4fVIvSBOIDQIPoTQYEDJgIlDzB2A4OQDZ94F4PxDXgyRggJABF6A0yACsAJcBIOceAGKYASAA4n+AMBEAVzQ2Ap3eAGXDAVAtyAsorsGXDg4ADQGFOkgjzrSCLwzAoQ7UrADm4QD4DIBFF9kGbIDS/lAaK0A3oBGIQf5WBPr/AtD5AkB2AkgCF0A3QB5KKwA1gzSeB2KQITjBQOdGBgYAb1kzD5iUFhsAAAAASUVORK5CYII=]]></CachedImage>"}, {"LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Matlab, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MathLibrary_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAFGSURBVFhH7ZbRbcJAEESPVJASKCEdBDqAChI++QmKUkBCAQjID58JFcQdQAmkA0qgA5hn70mWcewLsWSh3EijXZvjdu5mT+fO+Onl6FrEjcXW0LqAWgtW77OOpRehbv7rsYCV5Gmv/4zYhPEURAuigCggCohfRL8R8Cn2jeSNIFRAojthpHgr9sQuL5tAqIClxQ/xVUREIwgVsLPIDnjwbpilpeB37KpEnYAt17F44MGu5im58CzOs9RhzyJL06Jb8U5kpyr7JeQYIqKvcY/KsQDsRYpu0ifnEEhhb40XVhx3hhAL0tUL+cZj4jywZiKh7AI94lHbrCECvi3eWwTFiRG51C69KbJij6LQM1QJwGu40MQUzHe+F+ALUJSVQ8QkIliLD1lajioBNBIciGUe4jONCL5ExgHGknMK+D+98yP++13g3AlyB1o+ubSKlAAAAABJRU5ErkJggg==]]></CachedImage>"}, {"CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Matlab, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MathLibrary_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAADGSURBVDhPY8zMK/7PQAFggtJkA2IMeADEiUDsCMULgBgOCBkA0mw4fVIvSBOIDQIPoTQYEDJgIlDzB2A4OQDZ94F4PxDXgyRggJABF6A0yACsAJcBIOceAGKYASAA4n+AMBEAVzQ2Ap3eAGXDAVAtyAsorsGXDg4ADQGFOkgjzrSCLwzAoQ7UrADm4QD4DIBFF9kGbIDS/lAaK0A3oBGIQf5WBPr/AtD5AkB2AkgCF0A3QB5KKwA1gzSeB2KQITjBQOdGBgYAb1kzD5iUFhsAAAAASUVORK5CYII=]]></CachedImage>"}, {"CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.Matlab, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MathLibrary_16x16.png"}, {"CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Matlab, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MathLibrary_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAFGSURBVFhH7ZbRbcJAEESPVJASKCEdBDqAChI++QmKUkBCAQjID58JFcQdQAmkA0qgA5hn70mWcewLsWSh3EijXZvjdu5mT+fO+Onl6FrEjcXW0LqAWgtW77OOpRehbv7rsYCV5Gmv/4zYhPEURAuigCggCohfRL8R8Cn2jeSNIFRAojthpHgr9sQuL5tAqIClxQ/xVUREIwgVsLPIDnjwbpilpeB37KpEnYAt17F44MGu5im58CzOs9RhzyJL06Jb8U5kpyr7JeQYIqKvcY/KsQDsRYpu0ifnEEhhb40XVhx3hhAL0tUL+cZj4jywZiKh7AI94lHbrCECvi3eWwTFiRG51C69KbJij6LQM1QJwGu40MQUzHe+F+ALUJSVQ8QkIliLD1lajioBNBIciGUe4jONCL5ExgHGknMK+D+98yP++13g3AlyB1o+ubSKlAAAAABJRU5ErkJggg==]]></CachedImage>"}, {"CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.Matlab, Version=5.2.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MathLibrary_32x32.png"}, {"PaletteImage", string.Empty}, {"PaletteImageResourcePath", null}, {"UserCreatable", true}, {"UserAddable", UserAddableState.UserAddable}, {"UserCreatableAtReadiness", CodeReadiness.Never}, {"CreateNewCommandParent", null}, {"ProvidesOverlayHelp", false}, {"Localizable", false}, {"Targetable", true}, {"ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.Design.MatlabDocumentType"}}, "Accessors", 33554460))};
	}

	/// <summary>
	/// Envoy service factory providing merge-script data, bound to the entry-point element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bc(ComposablePartDefinition @as)
	{
		// Unlike at, it sets no ImmediateBind, so it has only three metadata pairs.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new []
			{"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"}, "BindsToModelDefinitionType", new []
			{"{http://www.ni.com/Matlab}MatlabEntryPoint"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554462))};
	}

	/// <summary>
	/// Envoy service factory bound to the definition element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bd(ComposablePartDefinition @as)
	{
		// Its single ProvidedInterface entry is a comma-joined pair of type names in one string,
		// not two array entries.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new []
			{"NationalInstruments.MocCommon.SourceModel.ComponentItemPaletteContentGenerator,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "BindsToModelDefinitionType", new []
			{"{http://www.ni.com/Matlab}MatlabDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554465))};
	}

	/// <summary>
	/// Envoy service factory bound by keyword instead of model definition type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> be(ComposablePartDefinition @as)
	{
		// The BindsToKeywords value equals the StaticBindingKeywords entry in ap, which is how
		// this factory and the parser export share an identifier.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new []
			{"NationalInstruments.ComponentEditor.Design.IProjectBasedPaletteService"}, "BindsToKeywords", new []
			{"{http://www.ni.com/Matlab}Matlab.Moc"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554471))};
	}

	/// <summary>
	/// View model provider keyed by a DiagramType naming an editor view type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bf(ComposablePartDefinition @as)
	{
		// PresentationTypes is string.Empty rather than null or an array.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.ExternalCode.Design.SharedLibraryDocumentEditorView", "PresentationTypes", string.Empty, "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", 33554473))};
	}

	/// <summary>
	/// Compiler-related envoy service factory bound by the entry-point keyword from ar. It is
	/// identical to bi except for BindsToKeywords and Accessors.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bg(ComposablePartDefinition @as)
	{
		// ProvidedInterface has two entries. The first is one long comma-joined list of six type
		// names, and the second is a separate single name, so splitting or merging them changes
		// the array's length.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new []
			{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new []
			{"{http://www.ni.com/Matlab}MatlabEntryPoint.Moc"}, "ImmediateBind", new []
			{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554480))};
	}

	/// <summary>
	/// Compiler error text provider pointing at a resource dictionary by name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bh(ComposablePartDefinition @as)
	{
		// Two metadata pairs go to c, the only c call in this class.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.IProvideCompilerErrorText", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "MatlabMessages", "ExportTypeIdentity", "NationalInstruments.Compiler.IProvideCompilerErrorText"), "Accessors", 33554485))};
	}

	/// <summary>
	/// Same metadata shape as bg but bound by the definition keyword from ap, so editing the
	/// interface list in one should be matched in the other.
	/// </summary>
	internal static IEnumerable<ExportDefinition> bi(ComposablePartDefinition @as)
	{
		// ImmediateBind is true here as in bg and at; the keyword matches be, which also binds by
		// keyword.
		return new []
			{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new []
			{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new []
			{"{http://www.ni.com/Matlab}Matlab.Moc"}, "ImmediateBind", new []
			{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554486))};
	}
}
