/*
 * Builds Managed Extensibility Framework export and import definitions for a composable part from
 * literal contract names, metadata dictionaries and Accessors numbers. Each method of
 * ExportsDefinitions0 and ImportsDefinitions0 takes the owning ComposablePartDefinition and passes
 * it to CachingStub0, along with the dictionary assembled for that member. The result is returned
 * in a new array on every call. No method reads or writes shared state, so they can be called in
 * any order and any number of times. The exports describe call-hierarchy and class-hierarchy model
 * definitions, their XML parsers and schemas, document types, feature toggles, view models and
 * command content. Every import asks for the ICompositionHost contract.
 */
using InitializerPair = System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>;
using ImportPair = System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>;
using CD = System.ComponentModel.Composition.Primitives.ComposablePartDefinition;
using ED = System.ComponentModel.Composition.Primitives.ExportDefinition;
using ID = System.ComponentModel.Composition.Primitives.ImportDefinition;
/// <summary>
/// Holds one method per exporting member. Nine methods return a single export definition; x and z
/// return two definitions that share metadata. Nothing is cached in this class, so every call
/// creates a new array. ExportTypeIdentity repeats the contract name in seven of the eleven
/// methods. The exceptions are x and z, which carry a method signature, and ac and af, which carry
/// a document type name.
/// </summary>
internal static class ExportsDefinitions0 {
/// <summary>
/// Exports the IEnvoyServiceFactory contract with a provided interface for diagram auto layout.
/// BindsToModelDefinitionType is a two-element array, so the same export names both the
/// call-hierarchy and the class-hierarchy definition types. Weight is boxed as the double 0.9,
/// while the toggle export in w uses 0.0.
/// </summary>
internal static InitializerPair v(CD part) {
  return new ED[] {CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"ProvidedInterface", new string[] {
@"NationalInstruments.SourceModel.IDiagramAutoLayoutFacade"}, @"BindsToModelDefinitionType", new string[] {
@"{http://www.ni.com/CallHierarchyViewer}CallHierarchyDefinition", 
@"{http://www.ni.com/ClassHierarchyViewer}ClassHierarchyDefinition"}, @"Weight", (object)(0.9), @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", (object)33554434))};
}
/// <summary>
/// Publishes two feature toggles through six arrays that are read by index. Index 0 is the
/// separate-document class hierarchy view: it has no prerequisites, readiness 0 for enabling and 2
/// for user visibility. Index 1 is the update toggle, and its RequiredFeatureToggles entry names
/// the index 0 preference, so it depends on the first toggle. "No prerequisites" is expressed as an
/// empty string array, not null. Any toggle added here must go at the same index in all six arrays.
/// </summary>
internal static InitializerPair w(CD part) {
  return new ED[] {CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.FeatureToggles.IFeatureTogglesProvider", @"Metadata", StandardDictionaryGeneratorStub.i(@"Weight", (object)(0.0), @"FeatureCategory", new string[] {
@"ClassHierarchyViewer", 
@"ClassHierarchyViewer"}, @"FeatureName", new string[] {
@"View class hierarchy in a separate document", 
@"Allow user to update class hierarchy"}, @"FeatureTogglePreferenceName", new string[] {
@"NI.VI.HierarchyViewer.FeatureToggles.ClassHierarchyViewer", 
@"NI.VI.HierarchyViewer.FeatureToggles.UpdateClassHierarchyViewer"}, @"RequiredFeatureToggles", new System.Collections.Generic.IEnumerable<string>[] {
new string[0], 
new string[] {
@"NI.VI.HierarchyViewer.FeatureToggles.ClassHierarchyViewer"}}, @"EnabledAtReadiness", new int[] {
(int)(0), 
(int)(0)}, @"UserVisibleAtReadiness", new int[] {
(int)(2), 
(int)(2)}, @"ExportTypeIdentity", @"NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), @"Accessors", (object)33554435))};
}
/// <summary>
/// Returns two exports for one method member, which is why both carry the same Accessors value and
/// MemberTypes.Method. One is under the XML parser factory contract and the other under
/// ExportDefinitionFactory; their metadata is otherwise identical. ModelDefinitionType joins the
/// single XmlNamespace and XmlLocalName entries as the namespace in braces followed by the local
/// name. If either array changes, this string must be changed to match. ExportTypeIdentity gives
/// the method signature, with IElementCreateInfo as its only parameter.
/// </summary>
internal static InitializerPair x(CD part) {
  return new ED[] {CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.e(@"XmlLocalName", new string[] {
@"CallHierarchyDefinition"}, @"XmlNamespace", new string[] {
@"http://www.ni.com/CallHierarchyViewer"}, @"ModelDefinitionType", @"{http://www.ni.com/CallHierarchyViewer}CallHierarchyDefinition", @"ExportTypeIdentity", @"NationalInstruments.VI.HierarchyViewer.SourceModel.CallHierarchyDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)100663322)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"ExportDefinitionFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"XmlLocalName", new string[] {
@"CallHierarchyDefinition"}, @"XmlNamespace", new string[] {
@"http://www.ni.com/CallHierarchyViewer"}, @"ModelDefinitionType", @"{http://www.ni.com/CallHierarchyViewer}CallHierarchyDefinition", @"ExportTypeIdentity", @"NationalInstruments.VI.HierarchyViewer.SourceModel.CallHierarchyDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)100663322))};
}
/// <summary>
/// Exports the namespace schema for the call-hierarchy namespace along with a schema version
/// string. The creation policy is stored under the metadata key MEF uses for an export's creation
/// policy. The value Shared lets a container supply one instance to every importer instead of
/// creating one per import. aa mirrors this export for the class-hierarchy namespace with the same
/// version string.
/// </summary>
internal static InitializerPair y(CD part) {
  return new ED[] {CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.DynamicProperties.INamespaceSchema", @"Metadata", StandardDictionaryGeneratorStub.e(@"NamespaceName", @"http://www.ni.com/CallHierarchyViewer", @"SchemaVersion", @"6.1.0f0", @"ExportTypeIdentity", @"NationalInstruments.DynamicProperties.INamespaceSchema", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)33554439))};
}
/// <summary>
/// Same two-export shape as x, but for the class-hierarchy definition, with Accessors 100663339
/// shared by both entries. The namespace, local name and braced ModelDefinitionType must stay
/// consistent with one another, as they do in x.
/// </summary>
internal static InitializerPair z(CD part) {
  return new ED[] {CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.e(@"XmlLocalName", new string[] {
@"ClassHierarchyDefinition"}, @"XmlNamespace", new string[] {
@"http://www.ni.com/ClassHierarchyViewer"}, @"ModelDefinitionType", @"{http://www.ni.com/ClassHierarchyViewer}ClassHierarchyDefinition", @"ExportTypeIdentity", @"NationalInstruments.VI.HierarchyViewer.SourceModel.ClassHierarchyDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)100663339)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"ExportDefinitionFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"XmlLocalName", new string[] {
@"ClassHierarchyDefinition"}, @"XmlNamespace", new string[] {
@"http://www.ni.com/ClassHierarchyViewer"}, @"ModelDefinitionType", @"{http://www.ni.com/ClassHierarchyViewer}ClassHierarchyDefinition", @"ExportTypeIdentity", @"NationalInstruments.VI.HierarchyViewer.SourceModel.ClassHierarchyDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", (object)(System.Reflection.MemberTypes.Method), @"Accessors", (object)100663339))};
}
/// <summary>
/// Class-hierarchy counterpart of y. Only NamespaceName and Accessors differ, so a schema version
/// change made in one is usually wanted in both.
/// </summary>
internal static InitializerPair aa(CD part) {
  return new ED[] {CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.DynamicProperties.INamespaceSchema", @"Metadata", StandardDictionaryGeneratorStub.e(@"NamespaceName", @"http://www.ni.com/ClassHierarchyViewer", @"SchemaVersion", @"6.1.0f0", @"ExportTypeIdentity", @"NationalInstruments.DynamicProperties.INamespaceSchema", @"System.ComponentModel.Composition.CreationPolicy", (object)(System.ComponentModel.Composition.CreationPolicy.Shared)), @"Accessors", (object)33554444))};
}
/// <summary>
/// Exports the push-command content contract with ExportTypeIdentity as its only metadata. ae
/// builds an export identical in everything but its Accessors value, 33554446 here against 33554453
/// there. That value is the only thing that tells the two exports apart.
/// </summary>
internal static InitializerPair ab(CD part) {
  return new ED[] {CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IPushCommandContent", @"Metadata", StandardDictionaryGeneratorStub.b(@"ExportTypeIdentity", @"NationalInstruments.Shell.IPushCommandContent"), @"Accessors", (object)33554446))};
}
/// <summary>
/// Describes the class-hierarchy document type with an explicit 35-entry metadata dictionary whose
/// initial capacity of 35 exactly fits its entries, so filling it never grows it. The collection
/// initializer calls Add for each entry, so a repeated key would throw ArgumentException when this
/// method runs, not when the code compiles. Null values are accepted, as for the resource paths and
/// CreateNewCommandParent. Empty strings mark the absent file extension and icons. The two image
/// entries hold XML text with inline image data that is stored verbatim. The display names are
/// French strings. CreationDisallowedForModelDefinitionTypes is stored as a string array.
/// </summary>
internal static InitializerPair ac(CD part) {
  return new ED[]{
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", @"Metadata", new System.Collections.Generic.Dictionary<string, object>(35) {
                {@"Name", (object)(@"Hiérarchie de classes")},
                {@"MenuName", (object)(@"Hiérarchie de classes")},
                {@"ModelDefinitionType", (object)(@"{http://www.ni.com/ClassHierarchyViewer}ClassHierarchyDefinition")},
                {@"RelativeImportance", (object)(0.9)},
                {@"FileAssociationIcon", (object)(@"")},
                {@"FileExtension", (object)(@"")},
                {@"FileExtensionName", (object)(@"")},
                {@"FileDescription", (object)(@"{1}")},
                {@"DynamicFileTypeSupport", (object)(false)},
                {@"DefaultFileName", (object)(@"Hiérarchie de classes")},
                {@"Zipped", (object)(false)},
                {@"RegistersFileExtension", (object)(true)},
                {@"RegisterAsDefaultEditor", (object)(true)},
                {@"CommandLineArguments", (object)(@"openDocument {0}")},
                {@"AutoCreatesProject", (object)(false)},
                {@"CanEditInProject", (object)(true)},
                {@"CanEditInProjectAtReadiness", (object)((NationalInstruments.Core.CodeReadiness)(0))},
                {@"SmallImage", (object)(@"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.VI.HierarchyViewer, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HierarchyViewerIcon_16x16.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAABTSURBVDhPY2TAAjLziv9DmShg+qReDPVMUJpsMGoAAQCKDVwxAgMUuwAcr4RswQVA6YJiF7BAaTBAT2kwl+ESBwHKwwDd/zDbiBUf+IREoQEMDAAQQx75qrvbbwAAAABJRU5ErkJggg==]]></CachedImage>")},
                {@"LargeImage", (object)(@"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.VI.HierarchyViewer, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HierarchyViewerIcon_40x40.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACgAAAAoCAYAAACM/rhtAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACASURBVFhH7dcxDkAwGEDh1m0tFuewWByXpYOIJn4P0eR9C0vjJaWtnIL6YVzL7S3LPIWe2ZXrbxlIGUgZSBlIGUgZSIVPMzXHU0701FLjFFMGUm19xfR/4yn7FcApptp+ByO7wVtjnWLKQMpAKl/d3s6WjS/GOsWUgZSBlIFMShsqAyKV7ZAsbQAAAABJRU5ErkJggg==]]></CachedImage>")},
                {@"CreateNewSmallImage", (object)(@"")},
                {@"CreateNewSmallImageResourcePath", (object)(null)},
                {@"CreateNewLargeImage", (object)(@"")},
                {@"CreateNewLargeImageResourcePath", (object)(null)},
                {@"PaletteImage", (object)(@"")},
                {@"PaletteImageResourcePath", (object)(null)},
                {@"UserCreatable", (object)(false)},
                {@"UserAddable", (object)((NationalInstruments.Shell.UserAddableState)(0))},
                {@"UserCreatableAtReadiness", (object)((NationalInstruments.Core.CodeReadiness)(0))},
                {@"CreateNewCommandParent", (object)(null)},
                {@"ProvidesOverlayHelp", (object)(false)},
                {@"Localizable", (object)(false)},
                {@"Targetable", (object)(true)},
                {@"SingleThreaded", (object)(false)},
                {@"CreationDisallowedForModelDefinitionTypes", new string[] {@"ComponentDefinition"}},
                {@"ExportTypeIdentity", (object)(@"NationalInstruments.VI.HierarchyViewer.Design.ClassHierarchyDocumentType")},}, @"Accessors", (object)33554447))};
}
/// <summary>
/// Exports a view-model provider whose DiagramType names an edit control type by full name.
/// PresentationTypes is an empty string rather than null, so a consumer reading that key receives a
/// string.
/// </summary>
internal static InitializerPair ad(CD part) {
  return new ED[] {CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IProvideViewModels", @"Metadata", StandardDictionaryGeneratorStub.d(@"DiagramType", @"NationalInstruments.HierarchyViewer.Design.HierarchyDocumentEditControl", @"PresentationTypes", @"", @"ExportTypeIdentity", @"NationalInstruments.Shell.IProvideViewModels"), @"Accessors", (object)33554449))};
}
/// <summary>
/// Second push-command content export. Its metadata is a copy of ab's except for the Accessors
/// value 33554453, so changes to the ExportTypeIdentity entry should be made in both methods.
/// </summary>
internal static InitializerPair ae(CD part) {
  return new ED[] {CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IPushCommandContent", @"Metadata", StandardDictionaryGeneratorStub.b(@"ExportTypeIdentity", @"NationalInstruments.Shell.IPushCommandContent"), @"Accessors", (object)33554453))};
}
/// <summary>
/// Call-hierarchy counterpart of ac, with the same 35 keys in the same order. Only these differ:
/// the French Name, MenuName and DefaultFileName, the call-hierarchy ModelDefinitionType, the
/// CallHierarchyDocumentType identity and Accessors 33554455. The two dictionaries are written out
/// in full rather than shared, so any entry changed in one has to be changed in the other to keep
/// the two document types alike.
/// </summary>
internal static InitializerPair af(CD part) {
  return new ED[]{
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", @"Metadata", new System.Collections.Generic.Dictionary<string, object>(35) {
                {@"Name", (object)(@"HiérarchieAppel")},
                {@"MenuName", (object)(@"HiérarchieAppel")},
                {@"ModelDefinitionType", (object)(@"{http://www.ni.com/CallHierarchyViewer}CallHierarchyDefinition")},
                {@"RelativeImportance", (object)(0.9)},
                {@"FileAssociationIcon", (object)(@"")},
                {@"FileExtension", (object)(@"")},
                {@"FileExtensionName", (object)(@"")},
                {@"FileDescription", (object)(@"{1}")},
                {@"DynamicFileTypeSupport", (object)(false)},
                {@"DefaultFileName", (object)(@"HiérarchieAppel")},
                {@"Zipped", (object)(false)},
                {@"RegistersFileExtension", (object)(true)},
                {@"RegisterAsDefaultEditor", (object)(true)},
                {@"CommandLineArguments", (object)(@"openDocument {0}")},
                {@"AutoCreatesProject", (object)(false)},
                {@"CanEditInProject", (object)(true)},
                {@"CanEditInProjectAtReadiness", (object)((NationalInstruments.Core.CodeReadiness)(0))},
                {@"SmallImage", (object)(@"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.VI.HierarchyViewer, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HierarchyViewerIcon_16x16.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAABTSURBVDhPY2TAAjLziv9DmShg+qReDPVMUJpsMGoAAQCKDVwxAgMUuwAcr4RswQVA6YJiF7BAaTBAT2kwl+ESBwHKwwDd/zDbiBUf+IREoQEMDAAQQx75qrvbbwAAAABJRU5ErkJggg==]]></CachedImage>")},
                {@"LargeImage", (object)(@"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.VI.HierarchyViewer, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HierarchyViewerIcon_40x40.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACgAAAAoCAYAAACM/rhtAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACASURBVFhH7dcxDkAwGEDh1m0tFuewWByXpYOIJn4P0eR9C0vjJaWtnIL6YVzL7S3LPIWe2ZXrbxlIGUgZSBlIGUgZSIVPMzXHU0701FLjFFMGUm19xfR/4yn7FcApptp+ByO7wVtjnWLKQMpAKl/d3s6WjS/GOsWUgZSBlIFMShsqAyKV7ZAsbQAAAABJRU5ErkJggg==]]></CachedImage>")},
                {@"CreateNewSmallImage", (object)(@"")},
                {@"CreateNewSmallImageResourcePath", (object)(null)},
                {@"CreateNewLargeImage", (object)(@"")},
                {@"CreateNewLargeImageResourcePath", (object)(null)},
                {@"PaletteImage", (object)(@"")},
                {@"PaletteImageResourcePath", (object)(null)},
                {@"UserCreatable", (object)(false)},
                {@"UserAddable", (object)((NationalInstruments.Shell.UserAddableState)(0))},
                {@"UserCreatableAtReadiness", (object)((NationalInstruments.Core.CodeReadiness)(0))},
                {@"CreateNewCommandParent", (object)(null)},
                {@"ProvidesOverlayHelp", (object)(false)},
                {@"Localizable", (object)(false)},
                {@"Targetable", (object)(true)},
                {@"SingleThreaded", (object)(false)},
                {@"CreationDisallowedForModelDefinitionTypes", new string[] {@"ComponentDefinition"}},
                {@"ExportTypeIdentity", (object)(@"NationalInstruments.VI.HierarchyViewer.Design.CallHierarchyDocumentType")},}, @"Accessors", (object)33554455)), }; }

}
/// <summary>
/// Each method returns a one-element import array for the ICompositionHost contract, with
/// RequiredTypeIdentity equal to the contract name. They differ only in the Accessors entry. That
/// entry holds positions "0" and "1", each pairing a MetadataToken with a description of the
/// declaring assembly.
/// </summary>
internal static class ImportsDefinitions0 {
/// <summary>
/// Its accessor tokens are 100699047 and 100699048, consecutive values that no other import method
/// here uses. Each Assembly entry records Location, FullName and a TimeStamp written with the L
/// suffix, so it is boxed as a 64-bit long rather than an int.
/// </summary>
internal static ImportPair ag(CD part) {
  return new ID[] {CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Composition.ICompositionHost", @"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", @"Accessors", StandardDictionaryGeneratorStub.c(@"0", StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)(100699047), @"Assembly", StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)(636883046783965091L), @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), @"1", StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)(100699048), @"Assembly", StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)(636883046783965091L), @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
}
/// <summary>
/// Passes exactly the same arguments as ai, with tokens 100695529 and 100695530. The two calls
/// still return separate arrays, so callers get equal content but not the same array object.
/// </summary>
internal static ImportPair ah(CD part) {
  return new ID[] {CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Composition.ICompositionHost", @"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", @"Accessors", StandardDictionaryGeneratorStub.c(@"0", StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)(100695529), @"Assembly", StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)(636883046783965091L), @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), @"1", StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)(100695530), @"Assembly", StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)(636883046783965091L), @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
}
/// <summary>
/// Duplicate of ah in every literal. Changing the tokens or assembly details in only one of them
/// makes the two imports diverge.
/// </summary>
internal static ImportPair ai(CD part) {
  return new ID[] {CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Composition.ICompositionHost", @"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", @"Accessors", StandardDictionaryGeneratorStub.c(@"0", StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)(100695529), @"Assembly", StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)(636883046783965091L), @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), @"1", StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)(100695530), @"Assembly", StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)(636883046783965091L), @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
}
/// <summary>
/// Uses tokens 100677809 and 100677810. ak passes the same arguments, so this pair works the same
/// way as ah and ai.
/// </summary>
internal static ImportPair aj(CD part) {
  return new ID[] {CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Composition.ICompositionHost", @"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", @"Accessors", StandardDictionaryGeneratorStub.c(@"0", StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)(100677809), @"Assembly", StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)(636883046783965091L), @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), @"1", StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)(100677810), @"Assembly", StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)(636883046783965091L), @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
}
/// <summary>
/// Same arguments as aj, including both tokens and the assembly descriptions. It returns its own
/// new array on each call.
/// </summary>
internal static ImportPair ak(CD part) {
  return new ID[] {CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Composition.ICompositionHost", @"RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", @"Accessors", StandardDictionaryGeneratorStub.c(@"0", StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)(100677809), @"Assembly", StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)(636883046783965091L), @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), @"1", StandardDictionaryGeneratorStub.c(@"MetadataToken", (object)(100677810), @"Assembly", StandardDictionaryGeneratorStub.d(@"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", @"TimeStamp", (object)(636883046783965091L), @"FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
}
}
/// <summary>
/// The only public type among these classes; the definition classes above are internal.
/// </summary>
public static class EntryPoint {
/// <summary>
/// Returns the constant "0" on every call. It never returns null and does not depend on any state.
/// The same digit appears as the suffix of ExportsDefinitions0, ImportsDefinitions0 and
/// CachingStub0.
/// </summary>
public static string GetRootStub() {
return "0";
    }
}
