/*
 * Builds MEF export definitions for parts in this assembly, naming every contract and every type
 * as a string rather than as a Type. Each method takes the ComposablePartDefinition it describes
 * and, as an iterator, yields one or two definitions made by CachingStub0.CreateExportDefinition.
 * Every call passes three key/value pairs: a ContractName, a Metadata dictionary and an integer
 * Accessors value. The methods share no fields and none calls another, so callers may enumerate
 * them in any order and any number of times, and each enumeration builds its metadata afresh.
 * Every block is a partial declaration of the same static class, which the compiler merges into
 * one type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Because the body is an iterator, nothing runs until the returned sequence is first advanced.
    /// It yields one IUserPreferencesProvider export with four metadata pairs. The explicit
    /// (object) casts box 0.55 as a double and false as a bool, so a reader must unbox them as
    /// exactly double and bool; unboxing to any other type throws InvalidCastException. Image is
    /// stored as a null value under a present key. axx exports the same contract with Weight 0.1
    /// and HasIncompleteFeatureToggles true.
    /// </summary>
    internal static IEnumerable<ExportDefinition> awz(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IUserPreferencesProvider", "Metadata", StandardDictionaryGeneratorStub.e("Image", null, "Weight", (object)0.55D, "HasIncompleteFeatureToggles", (object)false, "ExportTypeIdentity", "NationalInstruments.Shell.IUserPreferencesProvider"), "Accessors", (object)33555983));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Yields one ExportDocumentAndFileTypeKey export whose metadata describes a document type:
    /// menu text, the model definition type, the file extension and icon, editor and
    /// file-association flags, images and creation rules. Unlike the other methods, it fills a
    /// Dictionary directly with thirty-four entries. The dictionary is built only when the sequence
    /// is first advanced, and again on every new enumeration, so no two definitions it yields share
    /// one instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axa(ComposablePartDefinition partDefinition) {
        // The capacity of 34 equals the number of Add calls below, so filling never resizes the
        // table. Adding an entry only costs one resize. StringComparer.Ordinal makes lookups
        // case-sensitive and culture-independent, so a reader must ask for exactly "MenuName", not
        // "menuname". Dictionary.Add throws ArgumentException on a repeated key, so each key may
        // appear once. A duplicate would surface only when the sequence is enumerated, not when
        // axa is called.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(34, (System.Collections.Generic.IEqualityComparer<string>)global::System.StringComparer.Ordinal);
        metadata.Add("Name", "VI");
        // If this text is used as a WPF menu header, the underscore is not shown and makes the
        // following V the access key.
        metadata.Add("MenuName", "_VI");
        // The model type is stored as a plain string and resolved nowhere here, so renaming that
        // type is not caught by the compiler.
        metadata.Add("ModelDefinitionType", "NationalInstruments.LabVIEW.VI.Modeling.ProtectedVirtualInstrument");
        // The D suffix stores a boxed double. A reader must unbox it as double, since unboxing a
        // boxed double to float or decimal throws InvalidCastException.
        metadata.Add("RelativeImportance", 0.12D);
        // The doubled backslash is a C# escape, so the stored value holds a single backslash
        // between Icons and the file name.
        metadata.Add("FileAssociationIcon", "Icons\\NationalInstruments.LabVIEW.ProtectedVI.ico");
        metadata.Add("FileExtension", ".gvi");
        metadata.Add("FileExtensionName", "");
        // This is a composite format string with placeholders {0} and {1}. Passing it to
        // string.Format with fewer than two arguments throws FormatException.
        metadata.Add("FileDescription", "{0} for {1}");
        metadata.Add("DynamicFileTypeSupport", false);
        metadata.Add("DefaultFileName", "Funktion");
        metadata.Add("Zipped", true);
        metadata.Add("RegistersFileExtension", true);
        metadata.Add("RegisterAsDefaultEditor", true);
        // This holds one placeholder, {0}, so formatting it needs at least one argument.
        metadata.Add("CommandLineArguments", "openDocument {0}");
        metadata.Add("AutoCreatesProject", false);
        metadata.Add("CanEditInProject", true);
        // Casting the literal 0 yields the enum's zero value, whether or not a named member has
        // it. The boxed object is then typed as CodeReadiness rather than int.
        metadata.Add("CanEditInProjectAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
        // The \" and \r\n are C# escapes. The stored text is an XML document with ordinary quotes
        // and a CR LF after its declaration. Its CachedImage element carries a pack URI attribute
        // for a 16x16 PNG resource and a CDATA section with encoded image data.
        metadata.Add("SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Design/Presentation/Resources/ProtectedVIProjectItem_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADqSURBVDhPjZPBEQIhDEXBsQBKsATtwC3Fox70qFePnhy92IYdaAdagh24HbD/A8EdZIA3kyVkNp8QQFlrlbDe7mfBbUZTQGvN5C/mBvaEHW/XE8cqTmCzO8zhv3wo0iQ0CSNXTlnCHqiMRj+LCJQoCpUEujAKWaGWClKiECdTfhJk5TeMPht8ZgAwxsbe/fR3Ck7VhyJMTmMrGMWk6X1pC1w55QNj8gJGMVMSkLKFeB+wBW6FYk1NZGKHpPRUHNLEPoxjcjfR9QQnEB/Q+C3wKnPf7PAld4XHiUIUIPjBIDFXjaMqUONfQKkBz45gsW+uVK0AAAAASUVORK5CYII=]]></CachedImage>");
        // This has the same layout as SmallImage, but its URI points at the 32x32 resource.
        metadata.Add("LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Design/Presentation/Resources/ProtectedVIProjectItem_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAHdSURBVFhHxVdBTsJAFC2sNC7EE4g7VwZPYHsAE7t3wRFwpYkaILhwWU8gJu7xBuANjCfAG8AJ6nszTJ1SSqdlpr7k8fkT6H/982Y69eI4zvD2ftDaNO6CDX4o3D0MBwg98FAMeN4nOHh+6s9kah+JABTvIryKJAsK6UHIl0ztQRcwRzgWST7eQHaEv7UCXcDfXBRjCEYQspBpdTRXsSz64Byi6ZedULUDOn5A+uNDpuVQtQM66JsJbmAG+nLIHDYEKFyAU4gYg205VAwbU5AHI6Pa7MA6jIxaugO4owZjyY7lGtVlB3ToRu3IIYm6BCjQqBRxJdP6BRB80HGltJgUekDNeRHy/r8FAa49+48OpFDXKljHEmzjWos6OsBi3JQCMARfwC6LIzo34bK5d3R5cBr64BScgB0wOWG5FhDtt/0RIh3Puyf5PdmQXD4LiIB3jhg+Xp+JoqP3b+4BE+TCSy47MOQy4xdVfIXUAdeFAJ4bT1CcJ+wMICb1dLQpgCdnbi50uPGh1YYHcp90mO+t16QPdukA1/cNCnNDyRQ3RVUB3FhYOJJpdegC2MoiJAYDd34nIHQBG127Ag12jqKlDGaCRAAuPEZgazm3CsrZPmj9vVCAq2Cd9b2ex94v5BqG9MqoUVQAAAAASUVORK5CYII=]]></CachedImage>");
        metadata.Add("CreateNewSmallImage", "");
        // (object)null stores a null value under a key that is still present. ContainsKey returns
        // true here even though the value is null, and the same holds for the other ResourcePath
        // keys and CreateNewCommandParent.
        metadata.Add("CreateNewSmallImageResourcePath", (object)null);
        metadata.Add("CreateNewLargeImage", "");
        metadata.Add("CreateNewLargeImageResourcePath", (object)null);
        metadata.Add("PaletteImage", "");
        metadata.Add("PaletteImageResourcePath", (object)null);
        metadata.Add("UserCreatable", false);
        // The zero value of UserAddableState, cast so the boxed value carries the enum type, as
        // with CanEditInProjectAtReadiness.
        metadata.Add("UserAddable", (NationalInstruments.Shell.UserAddableState)0);
        // The zero value of CodeReadiness, as in CanEditInProjectAtReadiness above.
        metadata.Add("UserCreatableAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
        metadata.Add("CreateNewCommandParent", (object)null);
        metadata.Add("ProvidesOverlayHelp", false);
        metadata.Add("Localizable", true);
        metadata.Add("Targetable", true);
        metadata.Add("SingleThreaded", false);
        // MEF's contract-based import matching compares this entry with an importer's required
        // type identity. The value here is ProtectedVIDocumentType, not the contract name.
        metadata.Add("ExportTypeIdentity", "NationalInstruments.VI.Design.ProtectedVIDocumentType");
        // The locally built dictionary becomes the Metadata value. Accessors is boxed as an int,
        // which is why it needs the (object) cast, as in every call in this class.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", (object)33555988));
    }
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Yields one IFixedPointConfiguratorAnalysis export whose only metadata is ExportTypeIdentity,
    /// equal to the contract name. Across this class, the generator letter follows the number of
    /// key/value pairs passed: b with one, c with two, d with three, e with four, f with five and i
    /// with eight.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axb(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IFixedPointConfiguratorAnalysis", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Design.IFixedPointConfiguratorAnalysis"), "Accessors", (object)33556004));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Yields one IPushCommandContent export whose BindsToKeywords array has two entries. The first
    /// is a namespace-qualified name in the {namespace}LocalName form that System.Xml.Linq XName
    /// prints. The second is a CLR type name. axq exports the same contract with a single keyword.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axc(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[] {
                    "{http://www.ni.com/LabVIEW.VI}VIDocument",
                    "NationalInstruments.MocCommon.Design.DiagramDocumentEditControl"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33556006));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Yields two exports for one part that share Accessors 33556012 and differ only in
    /// ContractName and ExportTypeIdentity. Both carry the Palette::Panel category and the Shared
    /// policy, so editing one definition without the other leaves the two contracts with different
    /// metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axd(ComposablePartDefinition partDefinition) {
        // "System.ComponentModel.Composition.CreationPolicy" is the metadata key MEF reads for
        // creation policy. Shared means every importer receives the same instance.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                    "Palette::Panel"}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556012));
        // This builds its own Categories array, so the two definitions do not share an array
        // instance.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                    "Palette::Panel"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556012));
    }
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Same two-contract shape as axd, with the Palette::Diagram category and Accessors 33556013.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axe(ComposablePartDefinition partDefinition) {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                    "Palette::Diagram"}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556013));
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                    "Palette::Diagram"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556013));
    }
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Yields IndexGeneratorNonPersistent and IIndexMetadata exports with five matching metadata
    /// pairs and a shared Accessors value. Weight is 0.9 here, against 0.8 in axg. ClientIds holds
    /// one braced GUID string, identical to axg's.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axf(ComposablePartDefinition partDefinition) {
        // The \" escapes leave real quotation marks around G-Panel in the stored DisplayName.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::Panel", "DisplayName", "Palette \"G-Panel\"", "ClientIds", new string[] {
                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", (object)0.9D, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", (object)33556014));
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::Panel", "DisplayName", "Palette \"G-Panel\"", "ClientIds", new string[] {
                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", (object)0.9D, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", (object)33556014));
    }
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Mirrors axf for Palette::Diagram with Weight 0.8 and Accessors 33556015. Its DisplayName
    /// string equals PaletteName in axl.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axg(ComposablePartDefinition partDefinition) {
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::Diagram", "DisplayName", "Palette \"G-Diagramm\"", "ClientIds", new string[] {
                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", (object)0.8D, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", (object)33556015));
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::Diagram", "DisplayName", "Palette \"G-Diagramm\"", "ClientIds", new string[] {
                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", (object)0.8D, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", (object)33556015));
    }
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// This has the same single-pair shape as axb, here for IContextHelpContentProvider.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axh(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.IContextHelpContentProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ContextualHelp.IContextHelpContentProvider"), "Accessors", (object)33556016));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// axi, axj and axk are identical apart from their single BindsToKeywords entry (Modes,
    /// Overloads, Replacements) and their Accessors values, 33556017 through 33556019. All three
    /// use PaletteIdentifier Diagram and the Shared policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axi(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[] {
                    "Modes"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556017));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// This is the axi pattern, with the keyword Overloads.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axj(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[] {
                    "Overloads"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556018));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// This is the axi pattern, with the keyword Replacements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axk(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[] {
                    "Replacements"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556019));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// This is the only eight-pair metadata call here. It exports IPaletteType for
    /// PaletteIdentifier Diagram, the same string the Diagram palette loaders use. Weight is boxed
    /// as the double 0.1 and UserCreatable as the bool true. BindsToKeywords lists three target
    /// keywords.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axl(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteType", "Metadata", StandardDictionaryGeneratorStub.i("PaletteIdentifier", "Diagram", "PaletteTypeIdentifier", "DiagramPaletteType", "PaletteName", "Palette \"G-Diagramm\"", "Weight", (object)0.1D, "UserCreatable", (object)true, "BindsToKeywords", new string[] {
                    "NativeTarget",
                    "Fpga",
                    "VireoBrowserTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteType", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556020));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// NonShared makes MEF create a new ProtectedVIDocument for every import, unlike the Shared
    /// exports in this class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axm(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.Design.ProtectedVIDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.VI.Design.ProtectedVIDocument", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33556023));}
}

internal static partial class ExportsDefinitions0
{
    internal static IEnumerable<ExportDefinition> axn(ComposablePartDefinition partDefinition) {
        // DiagramType names a type only as a string. PresentationTypes is stored as a string
        // value.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33556095));
    }
}

internal static partial class ExportsDefinitions0
{
    internal static IEnumerable<ExportDefinition> axo(ComposablePartDefinition partDefinition) {
        // ProvidedInterface has two elements, and the first joins two type names with a comma
        // inside one string, so a reader iterating the array sees two entries, not three.
        // ImmediateBind is a bool array with one element, and BindsToModelDefinitionType likewise
        // has one. No CreationPolicy key is supplied.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] {
                    "NationalInstruments.VI.Design.NativeTargetRuntimeServices,NationalInstruments.SourceModel.Envoys.EnvoyService",
                    "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToModelDefinitionType", new string[] {
                    "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}, "ImmediateBind", new bool[] {
                    true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33556187));
    }
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// This PaletteEditor loader supplies no CreationPolicy key, unlike the Diagram loaders, which
    /// all pass Shared.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axp(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.c("PaletteIdentifier", "PaletteEditor", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader"), "Accessors", (object)33556198));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Its single keyword is the same VIDiagramControl string used as DiagramType in axn and axr.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axq(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[] {
                    "NationalInstruments.VI.Design.VIDiagramControl"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33556200));}
}

internal static partial class ExportsDefinitions0
{
    internal static IEnumerable<ExportDefinition> axr(ComposablePartDefinition partDefinition) {
        // Its metadata matches axn's exactly; only the Accessors value differs, 33556203 here.
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33556203));
        yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33556203));
    }
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// axs, axt and axv pass identical metadata, binding to NativeTarget and SCL with the Shared
    /// policy. They differ only in Accessors: 33556230, 33556231 and 33556233.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axs(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[] {
                    "NativeTarget",
                    "SCL"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556230));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// This is the same metadata as axs, with Accessors 33556231.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axt(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[] {
                    "NativeTarget",
                    "SCL"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556231));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// This loader uses PaletteIdentifier VILibrary and, unlike the Diagram loaders, has no
    /// BindsToKeywords entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axu(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "VILibrary", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556232));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// This is the same metadata as axs, with Accessors 33556233.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axv(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[] {
                    "NativeTarget",
                    "SCL"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556233));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Binds to VirtualInstrument and lists SCL under ExcludedIfKeywords, whereas axs, axt and axv
    /// list SCL under BindsToKeywords. The same keyword string thus appears in both roles across
    /// these loaders.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axw(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.f("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[] {
                    "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}, "ExcludedIfKeywords", new string[] {
                    "SCL"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556259));}
}

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Second IUserPreferencesProvider export, with Weight 0.1 and HasIncompleteFeatureToggles
    /// true, against 0.55 and false in awz. The four pairs are passed in a different order from
    /// awz's.
    /// </summary>
    internal static IEnumerable<ExportDefinition> axx(ComposablePartDefinition partDefinition) {yield return CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IUserPreferencesProvider", "Metadata", StandardDictionaryGeneratorStub.e("Weight", (object)0.1D, "Image", null, "HasIncompleteFeatureToggles", (object)true, "ExportTypeIdentity", "NationalInstruments.Shell.IUserPreferencesProvider"), "Accessors", (object)33556260));}
}
