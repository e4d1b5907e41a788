/*
 * Supplies precomputed MEF export metadata. Each method receives a ComposablePartDefinition and
 * returns a newly allocated ExportDefinition array. Every entry in that array comes from
 * CachingStub0.CreateExportDefinition, called with the same part and a nested key/value
 * description of one export. Every outer description carries ContractName, Metadata and Accessors,
 * and exports that add a MembertType entry set it to MemberTypes.Method. The methods hold no
 * fields, share no state and never call one another, so any of them can run in any order and any
 * number of times, each call building new objects. The directive below turns off compiler warning
 * CS1591, the missing XML documentation warning, for the rest of the file.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Describes one IEnvoyServiceFactory export that binds by keyword rather than by model
    /// definition type. BindsToKeywords names SourceFileReference, and ImmediateBind and
    /// MustSignalModelLoadedFromUIThread are both true, each wrapped in a one-element bool array.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pp(ComposablePartDefinition partDefinition)
    {
        // ProvidedInterface holds two entries in a fixed order, and only the second names an
        // interface, IBindOnLoadedService. The Accessors integer is cast to object, as every
        // Accessors value in this file is.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
                        "Metadata", StandardDictionaryGeneratorStub.f(
                            "ProvidedInterface", new string[] {"", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, 
                            "BindsToKeywords", new string[] {"SourceFileReference"}, 
                            "ImmediateBind", new bool[] {true}, 
                            "MustSignalModelLoadedFromUIThread", new bool[] {true}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                        "Accessors", (object)33555261)),
            };
    }
    /// <summary>
    /// Registers a parser factory method for the UnknownElement XML local name. The parenthesised
    /// IElementCreateInfo in ExportTypeIdentity goes with MembertType being MemberTypes.Method, so
    /// this export describes a method taking that parameter rather than a type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pq(ComposablePartDefinition partDefinition)
    {
        // The envoy exports pass three outer key/value pairs, while parser-method exports pass
        // four, adding MembertType between Metadata and Accessors. XmlLocalName and XmlNamespace
        // are one-element string arrays, while ExportTypeIdentity stays a bare string, and that
        // shape is part of what gets stored.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] {"UnknownElement"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.UnknownElement(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100672616)),
            };
    }
    /// <summary>
    /// Same shape as pq, for the UnknownNode local name. The two differ only in local name, the
    /// method named in ExportTypeIdentity and the Accessors number.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pr(ComposablePartDefinition partDefinition)
    {
        // The Accessors number is copied as written. Nothing in this file computes, checks or
        // derives it, so it must be kept exactly as it is.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] {"UnknownNode"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.UnknownNode(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100672633)),
            };
    }
    /// <summary>
    /// Parser factory method whose XmlLocalName, KeyToEnvoysUserSetting, differs from the type
    /// named in ExportTypeIdentity, EnvoyIndexesUserSetting. The XML name is therefore not derived
    /// from the method's type name, and both strings must be kept exactly as written.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ps(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] {"KeyToEnvoysUserSetting"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.EnvoyIndexesUserSetting(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100672695)),
            };
    }
    /// <summary>
    /// Parser factory method for ProjectLayoutUserSetting elements, with a local name equal to the
    /// type named in ExportTypeIdentity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pt(ComposablePartDefinition partDefinition)
    {
        // Only the local name, the type identity and the Accessors number set this export apart
        // from the other parser exports in the file.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] {"ProjectLayoutUserSetting"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.ProjectLayoutUserSetting(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100672793)),
            };
    }
    /// <summary>
    /// Parser factory method for CompilerSymbolTable elements, following the same four-pair outer
    /// shape as pq.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pu(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] {"CompilerSymbolTable"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.CompilerSymbolTable(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100672796)),
            };
    }
    /// <summary>
    /// Exports AutoLayouterUserPreferencesHelper with the standard MEF CreationPolicy metadata key
    /// set to Shared. In MEF this means a container creates one instance and gives it to every
    /// importer.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pv(ComposablePartDefinition partDefinition)
    {
        // The contract name and ExportTypeIdentity are the same string here, and the metadata
        // holds only these two entries.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.SourceModel.AutoLayouterUserPreferencesHelper", 
                        "Metadata", StandardDictionaryGeneratorStub.c(
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.AutoLayouterUserPreferencesHelper", 
                            "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared),
                        "Accessors", (object)33555286)),
            };
    }
    /// <summary>
    /// Declares the .gmme document and file type, tying the ModesPaletteDocumentType model
    /// definition to a file extension, a default file name, menu text and a set of editor flags. px
    /// and py use the same ModesPaletteDocumentType string in their BindsToModelDefinitionType
    /// entries.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pw(ComposablePartDefinition partDefinition)
    {
        // The metadata dictionary is built inline with capacity 34, exactly the number of entries
        // listed, so it does not resize while filling. Repeating a key would throw
        // ArgumentException, because collection initializers call Add. FileDescription and
        // CommandLineArguments keep {1} and {0} as literal placeholders that are not formatted
        // here. The enum-typed entries use their default values.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", 
                        "Metadata", new Dictionary<string, object>(34) {
                            { "Name", "Multi Mode Editor" }, 
                            { "MenuName", "Multi Mode Editor" }, 
                            { "ModelDefinitionType", "NationalInstruments.SourceModel.ModesPaletteDocumentType" }, 
                            { "RelativeImportance", 0.5 }, 
                            { "FileAssociationIcon", "" }, 
                            { "FileExtension", ".gmme" }, 
                            { "FileExtensionName", "" }, 
                            { "FileDescription", "{1}" }, 
                            { "DynamicFileTypeSupport", false }, 
                            { "DefaultFileName", "Untitled.gmme" }, 
                            { "Zipped", false }, 
                            { "RegistersFileExtension", true }, 
                            { "RegisterAsDefaultEditor", true }, 
                            { "CommandLineArguments", "openDocument {0}" }, 
                            { "AutoCreatesProject", false }, 
                            { "CanEditInProject", false }, 
                            { "CanEditInProjectAtReadiness", default(NationalInstruments.Core.CodeReadiness) }, 
                            { "SmallImage", "" }, 
                            { "LargeImage", "" }, 
                            { "CreateNewSmallImage", "" }, 
                            { "CreateNewSmallImageResourcePath", null }, 
                            { "CreateNewLargeImage", "" }, 
                            { "CreateNewLargeImageResourcePath", null }, 
                            { "PaletteImage", "" }, 
                            { "PaletteImageResourcePath", null }, 
                            { "UserCreatable", false }, 
                            { "UserAddable", default(NationalInstruments.Shell.UserAddableState) }, 
                            { "UserCreatableAtReadiness", default(NationalInstruments.Core.CodeReadiness) }, 
                            { "CreateNewCommandParent", null }, 
                            { "ProvidesOverlayHelp", false }, 
                            { "Localizable", false }, 
                            { "Targetable", true }, 
                            { "SingleThreaded", false }, 
                            { "ExportTypeIdentity", "NationalInstruments.SourceModel.ModesPaletteDocumentType" } },
                        "Accessors", (object)33555301)),
            };
    }
    /// <summary>
    /// Envoy service factory providing IInitializeEnvoy for the ModesPaletteDocumentType model
    /// definition type, excluded when the NullTarget keyword applies. Unlike py, it states no
    /// ImmediateBind or CreationPolicy entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> px(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
                        "Metadata", StandardDictionaryGeneratorStub.e(
                            "ProvidedInterface", new string[] {"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"}, 
                            "BindsToModelDefinitionType", new string[] {"NationalInstruments.SourceModel.ModesPaletteDocumentType"}, 
                            "ExcludedIfKeywords", new string[] {"NullTarget"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                        "Accessors", (object)33555302)),
            };
    }
    /// <summary>
    /// Envoy service factory for the same model definition type as px. It provides both
    /// IPaletteService and IImmediateBindService, sets ImmediateBind to true and uses a Shared
    /// creation policy, so MEF keeps one instance per container.
    /// </summary>
    internal static IEnumerable<ExportDefinition> py(ComposablePartDefinition partDefinition)
    {
        // The ProvidedInterface literal wraps onto a new line, but the break is only layout; the
        // array still has exactly two elements in the order shown.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
                        "Metadata", StandardDictionaryGeneratorStub.g(
                            "ProvidedInterface", new string[] {"NationalInstruments.SourceModel.IPaletteService", 
"NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, 
                            "BindsToModelDefinitionType", new string[] {"NationalInstruments.SourceModel.ModesPaletteDocumentType"}, 
                            "ExcludedIfKeywords", new string[] {"NullTarget"}, 
                            "ImmediateBind", new bool[] {true}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
                            "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared),
                        "Accessors", (object)33555304)),
            };
    }
    /// <summary>
    /// Parser factory method for ModesPaletteContentCategory elements, a separate local name from
    /// PaletteContentCategory in qd.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pz(ComposablePartDefinition partDefinition)
    {
        // This export follows the same pattern as pq and the other parser exports, and its
        // Accessors number is distinct from every other in the file.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] {"ModesPaletteContentCategory"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.ModesPaletteContentCategory(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100673020)),
            };
    }
    /// <summary>
    /// Parser factory method for IconTable elements, built the same way as the other MembertType
    /// exports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qa(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] {"IconTable"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.IconTable(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100673236)),
            };
    }
    /// <summary>
    /// The only method here that returns two exports. Both carry the same metadata values and the
    /// same Accessors number. The first is registered under the parser factory contract and the
    /// second under the ExportDefinitionFactory contract, so importers of either contract receive
    /// an export with the same description.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qb(ComposablePartDefinition partDefinition)
    {
        // Metadata here has five entries, adding ModelDefinitionType and StaticBindingKeywords to
        // the usual parser keys. Both copies are written out in full, so editing one without the
        // other makes the two exports diverge.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.f(
                            "XmlLocalName", new string[] {"PaletteDefinition"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ModelDefinitionType", "NationalInstruments.SourceModel.PaletteDefinition", 
                            "StaticBindingKeywords", new string[] {"ProjectItemInfoDefaultService"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.PaletteDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100673346)), 
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "ExportDefinitionFactory", 
                        "Metadata", StandardDictionaryGeneratorStub.f(
                            "XmlLocalName", new string[] {"PaletteDefinition"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ModelDefinitionType", "NationalInstruments.SourceModel.PaletteDefinition", 
                            "StaticBindingKeywords", new string[] {"ProjectItemInfoDefaultService"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.PaletteDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100673346)),
            };
    }
    /// <summary>
    /// Parser factory method for PaletteContentLeaf elements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qc(ComposablePartDefinition partDefinition)
    {
        // As with every parser export here, the XmlNamespace value is the same string, so within
        // this file these elements are told apart only by their local name.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] {"PaletteContentLeaf"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.PaletteContentLeaf(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100673406)),
            };
    }
    /// <summary>
    /// Parser factory method for PaletteContentCategory elements. pz's ModesPaletteContentCategory
    /// is a different local name with its own export and Accessors number.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qd(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] {"PaletteContentCategory"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.PaletteContentCategory(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100673422)),
            };
    }
    /// <summary>
    /// Declares the .gpal palette document type. ModelDefinitionType is PaletteDocument while
    /// ExportTypeIdentity is PaletteDocumentType, so the two keys hold different strings. qf and qg
    /// bind their envoys to the PaletteDocument string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qe(ComposablePartDefinition partDefinition)
    {
        // Same 34-entry layout as pw, but Name, MenuName and DefaultFileName hold non-English
        // text, Localizable and CanEditInProject are true, and DefaultFileName carries no
        // extension. SmallImage and LargeImage are XML CachedImage elements with a CDATA payload.
        // Each is split into two literals joined with +, which C# folds into one constant string,
        // and the escaped quotes and line break belong to the XML text.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", 
                        "Metadata", new Dictionary<string, object>(34) {
                            { "Name", "选板文档" }, 
                            { "MenuName", "选板文档" }, 
                            { "ModelDefinitionType", "NationalInstruments.SourceModel.PaletteDocument" }, 
                            { "RelativeImportance", 0.5 }, 
                            { "FileAssociationIcon", "" }, 
                            { "FileExtension", ".gpal" }, 
                            { "FileExtensionName", "" }, 
                            { "FileDescription", "{1}" }, 
                            { "DynamicFileTypeSupport", false }, 
                            { "DefaultFileName", "未命名" }, 
                            { "Zipped", false }, 
                            { "RegistersFileExtension", true }, 
                            { "RegisterAsDefaultEditor", true }, 
                            { "CommandLineArguments", "openDocument {0}" }, 
                            { "AutoCreatesProject", false }, 
                            { "CanEditInProject", true }, 
                            { "CanEditInProjectAtReadiness", default(NationalInstruments.Core.CodeReadiness) }, 
                            { "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/GPalFilePane16x16.png\">" +
                            "<![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAABuSURBVDhPY/z//z8DJYAJSpMNKDaAEURk5hW/B1ICIDYQfABiRSC+D8R4xaZN7BGEuQAmCAIwNlFiWL0wfVIvyEYUgE0MBGAGIEvC2MSKkQ9ASYDyWADGACgwCIY4ENMoFogNcZrFAuNQz0wMDACFgjRK4Fp7XgAAAABJRU5ErkJggg==]]></CachedImage>" }, 
                            { "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/GPalFilePane32x32.png\">" +
                            "<![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAChSURBVFhHY/z//z/DQAImKD1gYNQBow4YcAeAsyEjIyNDZl7xeyBfACKMAT5Mn9QrCFQDkr8PxBSrmzaxRxDEQA4BXIpBAFmOqupIigKg7z5AmXgBsepAYDQRjjoA2QH4Eg6yHHXVDVR1DLIXhAc8CsAlYVZ+CahgoEoJNzRLQmqXcKMlISlg1AHIDiCu5KKyOnA5MJBgNA2MOmCkO4CBAQDDVkxk+GFuFQAAAABJRU5ErkJggg==]]></CachedImage>" }, 
                            { "CreateNewSmallImage", "" }, 
                            { "CreateNewSmallImageResourcePath", null }, 
                            { "CreateNewLargeImage", "" }, 
                            { "CreateNewLargeImageResourcePath", null }, 
                            { "PaletteImage", "" }, 
                            { "PaletteImageResourcePath", null }, 
                            { "UserCreatable", false }, 
                            { "UserAddable", default(NationalInstruments.Shell.UserAddableState) }, 
                            { "UserCreatableAtReadiness", default(NationalInstruments.Core.CodeReadiness) }, 
                            { "CreateNewCommandParent", null }, 
                            { "ProvidesOverlayHelp", false }, 
                            { "Localizable", true }, 
                            { "Targetable", true }, 
                            { "SingleThreaded", false }, 
                            { "ExportTypeIdentity", "NationalInstruments.SourceModel.PaletteDocumentType" } },
                        "Accessors", (object)33555358)),
            };
    }
    /// <summary>
    /// Envoy service factory providing IInitializeEnvoy for the PaletteDocument model definition
    /// type, excluded under the NullTarget keyword.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qf(ComposablePartDefinition partDefinition)
    {
        // The metadata has the same four keys as px, with only the bound model definition type
        // changed.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
                        "Metadata", StandardDictionaryGeneratorStub.e(
                            "ProvidedInterface", new string[] {"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"}, 
                            "BindsToModelDefinitionType", new string[] {"NationalInstruments.SourceModel.PaletteDocument"}, 
                            "ExcludedIfKeywords", new string[] {"NullTarget"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),
                        "Accessors", (object)33555359)),
            };
    }
    /// <summary>
    /// Provides IPaletteService and IImmediateBindService for PaletteDocument, with ImmediateBind
    /// true and a Shared creation policy, in the same way py does for ModesPaletteDocumentType.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qg(ComposablePartDefinition partDefinition)
    {
        // Six inner key/value pairs are passed here against four in qf, even though both exports
        // target the same model definition type.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
                        "Metadata", StandardDictionaryGeneratorStub.g(
                            "ProvidedInterface", new string[] {"NationalInstruments.SourceModel.IPaletteService", 
"NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, 
                            "BindsToModelDefinitionType", new string[] {"NationalInstruments.SourceModel.PaletteDocument"}, 
                            "ExcludedIfKeywords", new string[] {"NullTarget"}, 
                            "ImmediateBind", new bool[] {true}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
                            "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared),
                        "Accessors", (object)33555361)),
            };
    }
    /// <summary>
    /// Exports TransactionLoggerContainer under its own type name as a shared part, using the same
    /// two-entry metadata shape as pv and qm.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qh(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.SourceModel.TransactionLoggerContainer", 
                        "Metadata", StandardDictionaryGeneratorStub.c(
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.TransactionLoggerContainer", 
                            "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared),
                        "Accessors", (object)33555369)),
            };
    }
    /// <summary>
    /// Parser factory method for TransactionSystem elements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qi(ComposablePartDefinition partDefinition)
    {
        // The outer description again adds MembertType as MemberTypes.Method, matching the
        // IElementCreateInfo parameter shown in ExportTypeIdentity.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] {"TransactionSystem"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.TransactionSystem(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100673579)),
            };
    }
    /// <summary>
    /// Exports IProvideSettings with ExportTypeIdentity as the only metadata entry, so this export
    /// states no creation policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qj(ComposablePartDefinition partDefinition)
    {
        // With a single metadata pair, this call differs from the two-pair shape used in pv, qh
        // and qm.
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Core.IProvideSettings", 
                        "Metadata", StandardDictionaryGeneratorStub.b(
                            "ExportTypeIdentity", "NationalInstruments.Core.IProvideSettings"),
                        "Accessors", (object)33555411)),
            };
    }
    /// <summary>
    /// Exports a System.ComponentModel.TypeConverter for PartAlignment. ConvertedType gives the
    /// full type name and ConvertedTypeTag the short name, both as bare strings rather than arrays.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qk(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "System.ComponentModel.TypeConverter", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "ConvertedType", "NationalInstruments.SourceModel.PartAlignment", 
                            "ConvertedTypeTag", "PartAlignment", 
                            "ExportTypeIdentity", "System.ComponentModel.TypeConverter"),
                        "Accessors", (object)33555435)),
            };
    }
    /// <summary>
    /// Parser factory method for DefinitionCacheUserSetting elements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ql(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] {"DefinitionCacheUserSetting"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.DefinitionCacheUserSetting(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100674048)),
            };
    }
    /// <summary>
    /// Exports AutoLayoutManager as a shared part, with its contract name equal to its
    /// ExportTypeIdentity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qm(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.SourceModel.AutoLayoutManager", 
                        "Metadata", StandardDictionaryGeneratorStub.c(
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.AutoLayoutManager", 
                            "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared),
                        "Accessors", (object)33555443)),
            };
    }
    /// <summary>
    /// Parser factory method for IconFacade elements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qn(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] {"IconFacade"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.IconFacade(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100674107)),
            };
    }
    /// <summary>
    /// Parser factory method for ScrollAndZoomSettingCache elements, following the same four-pair
    /// outer shape and shared namespace value as the other parser exports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> qo(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] {
                CachingStub0.CreateExportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.e(
                        "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
                        "Metadata", StandardDictionaryGeneratorStub.d(
                            "XmlLocalName", new string[] {"ScrollAndZoomSettingCache"}, 
                            "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, 
                            "ExportTypeIdentity", "NationalInstruments.SourceModel.ScrollAndZoomSettingCache(NationalInstruments.SourceModel.IElementCreateInfo)"),
                        "MembertType", (object)System.Reflection.MemberTypes.Method, 
                        "Accessors", (object)100674222)),
            };
    }
}
