/*
 * Builds Managed Extensibility Framework export definitions for a call-hierarchy viewer and a
 * class-hierarchy viewer, one static method per export group. Each method passes the owning
 * ComposablePartDefinition al to CachingStub0.CreateExportDefinition, together with alternating
 * keys and values: a contract name, a metadata set and an Accessors number. It then returns the
 * result inside a new array. The x and z methods return two definitions each, and every other
 * method returns one. The methods share no state, so they can run in any order, and each call
 * builds new arrays and dictionaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;

/// <summary>
/// Groups the export builders; each method's result depends only on al and the literal values
/// written in it.
/// </summary>
internal static class ExportsDefinitions0 {
	/// <summary>
	/// Exports the IEnvoyServiceFactory contract, bound to both the call-hierarchy and the
	/// class-hierarchy model definition types, with IDiagramAutoLayoutFacade as the provided
	/// interface and Weight 0.9. The two type strings are written as a braced XML namespace
	/// followed by a local name, the same text that x, z, ac and af use for these types. Editing
	/// one copy of a type name leaves the copies elsewhere unchanged.
	/// </summary>
	internal static IEnumerable<ExportDefinition> v(ComposablePartDefinition al) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(al, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.IDiagramAutoLayoutFacade" }, "BindsToModelDefinitionType", new string[] { "{http://www.ni.com/CallHierarchyViewer}CallHierarchyDefinition", "{http://www.ni.com/ClassHierarchyViewer}ClassHierarchyDefinition" }, "Weight", 0.9, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554434)) };
	}

	/// <summary>
	/// Describes two feature toggles as arrays that line up by position, so every array here must
	/// keep two entries in the same order. For example, position 1 gives the category
	/// ClassHierarchyViewer, the name "Allow user to update class hierarchy", its own preference
	/// name, EnabledAtReadiness 0 and UserVisibleAtReadiness 2. Its RequiredFeatureToggles entry
	/// lists the preference name found at position 0. The toggle at position 0 lists an empty
	/// array, so it requires none.
	/// </summary>
	internal static IEnumerable<ExportDefinition> w(ComposablePartDefinition al) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(al, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.i("Weight", 0d, "FeatureCategory", new string[] { "ClassHierarchyViewer", "ClassHierarchyViewer" }, "FeatureName", new string[] { "View class hierarchy in a separate document", "Allow user to update class hierarchy" }, "FeatureTogglePreferenceName", new string[] { "NI.VI.HierarchyViewer.FeatureToggles.ClassHierarchyViewer", "NI.VI.HierarchyViewer.FeatureToggles.UpdateClassHierarchyViewer" }, "RequiredFeatureToggles", new IEnumerable<string>[] { new string[] { }, new string[] { "NI.VI.HierarchyViewer.FeatureToggles.ClassHierarchyViewer" } }, "EnabledAtReadiness", new int[] { 0, 0 }, "UserVisibleAtReadiness", new int[] { 2, 2 }, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", 33554435)) };
	}

	/// <summary>
	/// Returns two definitions with identical metadata: one under XmlParserFactoryMethod and one
	/// under ExportDefinitionFactory. Both carry MemberTypes.Method and Accessors 100663322. The
	/// local name CallHierarchyDefinition, the call-hierarchy namespace and the braced
	/// ModelDefinitionType repeat the same text, so all three must change together.
	/// ExportTypeIdentity is written as a method signature that takes IElementCreateInfo.
	/// </summary>
	internal static IEnumerable<ExportDefinition> x(ComposablePartDefinition al) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(al, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[] { "CallHierarchyDefinition" }, "XmlNamespace", new string[] { "http://www.ni.com/CallHierarchyViewer" }, "ModelDefinitionType", "{http://www.ni.com/CallHierarchyViewer}CallHierarchyDefinition", "ExportTypeIdentity", "NationalInstruments.VI.HierarchyViewer.SourceModel.CallHierarchyDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663322)), CachingStub0.CreateExportDefinition(al, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[] { "CallHierarchyDefinition" }, "XmlNamespace", new string[] { "http://www.ni.com/CallHierarchyViewer" }, "ModelDefinitionType", "{http://www.ni.com/CallHierarchyViewer}CallHierarchyDefinition", "ExportTypeIdentity", "NationalInstruments.VI.HierarchyViewer.SourceModel.CallHierarchyDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663322)) };
	}

	/// <summary>
	/// Exports INamespaceSchema for the call-hierarchy namespace with CreationPolicy.Shared, which
	/// in MEF requests a single shared instance per container rather than one per import. aa builds
	/// the same export for the class-hierarchy namespace; the two differ only in NamespaceName and
	/// Accessors.
	/// </summary>
	internal static IEnumerable<ExportDefinition> y(ComposablePartDefinition al) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(al, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/CallHierarchyViewer", "SchemaVersion", "6.1.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554439)) };
	}

	/// <summary>
	/// Builds the class-hierarchy counterpart of x, with the same two contracts and the same shape.
	/// It uses the local name ClassHierarchyDefinition, its own namespace and Accessors 100663339
	/// in both definitions.
	/// </summary>
	internal static IEnumerable<ExportDefinition> z(ComposablePartDefinition al) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(al, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[] { "ClassHierarchyDefinition" }, "XmlNamespace", new string[] { "http://www.ni.com/ClassHierarchyViewer" }, "ModelDefinitionType", "{http://www.ni.com/ClassHierarchyViewer}ClassHierarchyDefinition", "ExportTypeIdentity", "NationalInstruments.VI.HierarchyViewer.SourceModel.ClassHierarchyDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663339)), CachingStub0.CreateExportDefinition(al, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[] { "ClassHierarchyDefinition" }, "XmlNamespace", new string[] { "http://www.ni.com/ClassHierarchyViewer" }, "ModelDefinitionType", "{http://www.ni.com/ClassHierarchyViewer}ClassHierarchyDefinition", "ExportTypeIdentity", "NationalInstruments.VI.HierarchyViewer.SourceModel.ClassHierarchyDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663339)) };
	}

	/// <summary>
	/// Uses the same schema version string and the same shared creation policy as y.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aa(ComposablePartDefinition al) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(al, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/ClassHierarchyViewer", "SchemaVersion", "6.1.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554444)) };
	}

	/// <summary>
	/// Exports IPushCommandContent, whose only metadata entry is ExportTypeIdentity, passed through
	/// StandardDictionaryGeneratorStub.b.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ab(ComposablePartDefinition al) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(al, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554446)) };
	}

	/// <summary>
	/// Declares the class-hierarchy document type under ExportDocumentAndFileTypeKey. The capacity
	/// of 35 equals the number of entries listed. The collection initializer calls Add, so a key
	/// listed twice throws ArgumentException when this method runs. Empty strings and null
	/// (default(string)) are separate values here: CreateNewSmallImage is "" while
	/// CreateNewSmallImageResourcePath is null.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ac(ComposablePartDefinition al) {
		Dictionary<string, object> metadata = new Dictionary<string, object>(35) {
			{ "Name", "클래스 계층구조" },
			{ "MenuName", "클래스 계층구조" },
			{ "ModelDefinitionType", "{http://www.ni.com/ClassHierarchyViewer}ClassHierarchyDefinition" },
			{ "RelativeImportance", 0.9 },
			{ "FileAssociationIcon", "" },
			{ "FileExtension", "" },
			{ "FileExtensionName", "" },
			{ "FileDescription", "{1}" },
			{ "DynamicFileTypeSupport", false },
			{ "DefaultFileName", "클래스 계층구조" },
			{ "Zipped", false },
			{ "RegistersFileExtension", true },
			{ "RegisterAsDefaultEditor", true },
			{ "CommandLineArguments", "openDocument {0}" },
			{ "AutoCreatesProject", false },
			{ "CanEditInProject", true },
			{ "CanEditInProjectAtReadiness", default(CodeReadiness) },
			{ "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI.HierarchyViewer, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HierarchyViewerIcon_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAABTSURBVDhPY2TAAjLziv9DmShg+qReDPVMUJpsMGoAAQCKDVwxAgMUuwAcr4RswQVA6YJiF7BAaTBAT2kwl+ESBwHKwwDd/zDbiBUf+IREoQEMDAAQQx75qrvbbwAAAABJRU5ErkJggg==]]></CachedImage>" },
			{ "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI.HierarchyViewer, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HierarchyViewerIcon_40x40.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACgAAAAoCAYAAACM/rhtAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACASURBVFhH7dcxDkAwGEDh1m0tFuewWByXpYOIJn4P0eR9C0vjJaWtnIL6YVzL7S3LPIWe2ZXrbxlIGUgZSBlIGUgZSIVPMzXHU0701FLjFFMGUm19xfR/4yn7FcApptp+ByO7wVtjnWLKQMpAKl/d3s6WjS/GOsWUgZSBlIFMShsqAyKV7ZAsbQAAAABJRU5ErkJggg==]]></CachedImage>" },
			{ "CreateNewSmallImage", "" },
			{ "CreateNewSmallImageResourcePath", default(string) },
			{ "CreateNewLargeImage", "" },
			{ "CreateNewLargeImageResourcePath", default(string) },
			{ "PaletteImage", "" },
			{ "PaletteImageResourcePath", default(string) },
			{ "UserCreatable", false },
			{ "UserAddable", default(UserAddableState) },
			{ "UserCreatableAtReadiness", default(CodeReadiness) },
			{ "CreateNewCommandParent", default(string) },
			{ "ProvidesOverlayHelp", false },
			{ "Localizable", false },
			{ "Targetable", true },
			{ "SingleThreaded", false },
			{ "CreationDisallowedForModelDefinitionTypes", new string[] { "ComponentDefinition" } },
			{ "ExportTypeIdentity", "NationalInstruments.VI.HierarchyViewer.Design.ClassHierarchyDocumentType" }
		};
		// Passes the prebuilt dictionary as the Metadata value instead of building metadata
		// inline.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(al, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", 33554447)) };
	}

	/// <summary>
	/// Exports IProvideViewModels keyed to the HierarchyDocumentEditControl diagram type;
	/// PresentationTypes is an empty string, not null or an array.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ad(ComposablePartDefinition al) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(al, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.HierarchyViewer.Design.HierarchyDocumentEditControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", 33554449)) };
	}

	/// <summary>
	/// Uses the same contract and metadata as ab, so only the Accessors value (33554453 against
	/// 33554446) tells the two definitions apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ae(ComposablePartDefinition al) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(al, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554453)) };
	}

	/// <summary>
	/// Builds the call-hierarchy counterpart of ac, with the same 35 keys in the same order. It
	/// differs only in the Name, MenuName and DefaultFileName strings, in ModelDefinitionType and
	/// ExportTypeIdentity, and in the Accessors value at the return. The SmallImage and LargeImage
	/// XML strings, which carry the image data as CDATA text, match ac's character for character.
	/// </summary>
	internal static IEnumerable<ExportDefinition> af(ComposablePartDefinition al) {
		Dictionary<string, object> metadata = new Dictionary<string, object>(35) {
			{ "Name", "호출 계층구조" },
			{ "MenuName", "호출 계층구조" },
			{ "ModelDefinitionType", "{http://www.ni.com/CallHierarchyViewer}CallHierarchyDefinition" },
			{ "RelativeImportance", 0.9 },
			{ "FileAssociationIcon", "" },
			{ "FileExtension", "" },
			{ "FileExtensionName", "" },
			{ "FileDescription", "{1}" },
			{ "DynamicFileTypeSupport", false },
			{ "DefaultFileName", "호출 계층구조" },
			{ "Zipped", false },
			{ "RegistersFileExtension", true },
			{ "RegisterAsDefaultEditor", true },
			{ "CommandLineArguments", "openDocument {0}" },
			{ "AutoCreatesProject", false },
			{ "CanEditInProject", true },
			{ "CanEditInProjectAtReadiness", default(CodeReadiness) },
			{ "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI.HierarchyViewer, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HierarchyViewerIcon_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAABTSURBVDhPY2TAAjLziv9DmShg+qReDPVMUJpsMGoAAQCKDVwxAgMUuwAcr4RswQVA6YJiF7BAaTBAT2kwl+ESBwHKwwDd/zDbiBUf+IREoQEMDAAQQx75qrvbbwAAAABJRU5ErkJggg==]]></CachedImage>" },
			{ "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI.HierarchyViewer, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HierarchyViewerIcon_40x40.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACgAAAAoCAYAAACM/rhtAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACASURBVFhH7dcxDkAwGEDh1m0tFuewWByXpYOIJn4P0eR9C0vjJaWtnIL6YVzL7S3LPIWe2ZXrbxlIGUgZSBlIGUgZSIVPMzXHU0701FLjFFMGUm19xfR/4yn7FcApptp+ByO7wVtjnWLKQMpAKl/d3s6WjS/GOsWUgZSBlIFMShsqAyKV7ZAsbQAAAABJRU5ErkJggg==]]></CachedImage>" },
			{ "CreateNewSmallImage", "" },
			{ "CreateNewSmallImageResourcePath", default(string) },
			{ "CreateNewLargeImage", "" },
			{ "CreateNewLargeImageResourcePath", default(string) },
			{ "PaletteImage", "" },
			{ "PaletteImageResourcePath", default(string) },
			{ "UserCreatable", false },
			{ "UserAddable", default(UserAddableState) },
			{ "UserCreatableAtReadiness", default(CodeReadiness) },
			{ "CreateNewCommandParent", default(string) },
			{ "ProvidesOverlayHelp", false },
			{ "Localizable", false },
			{ "Targetable", true },
			{ "SingleThreaded", false },
			{ "CreationDisallowedForModelDefinitionTypes", new string[] { "ComponentDefinition" } },
			{ "ExportTypeIdentity", "NationalInstruments.VI.HierarchyViewer.Design.CallHierarchyDocumentType" }
		};
		// Wraps the single definition built from the dictionary above; ac makes the same call with
		// Accessors 33554447.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(al, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", 33554455)) };
	}
}
