/*
 * Supplies ready-built composition export descriptions. Each static method takes a
 * ComposablePartDefinition and returns a new one-element ExportDefinition array, whose element
 * comes from CachingStub0.CreateExportDefinition. The part is passed straight through, and the
 * contract name, metadata and Accessors integer are all literals in the call. Metadata is given as
 * nested name/value arguments to StandardDictionaryGeneratorStub, except in bq and br, which build
 * a Dictionary<string, object> inline. The methods keep no shared state and can be called in any
 * order. Several repeat the same kind, item and namespace strings, so a rename has to be made in
 * every method that carries that string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Static and without fields, so a call keeps nothing for the next one, and editing one method's
/// literals changes only that method's result. Each method passes a distinct Accessors integer, and
/// for the methods whose other literals match exactly, that integer is the only difference between
/// their results. In every metadata set except bh's, ExportTypeIdentity repeats the export's
/// ContractName.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// Exports the SymbolsExport contract with two metadata pairs: a NamespaceName and the matching
    /// ExportTypeIdentity. aq builds the same contract and metadata and differs only in the
    /// Accessors value, so changing the namespace here without changing it there makes the two
    /// exports disagree.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> ap(ComposablePartDefinition partDefinition)
    {
        // The outer call gets three pairs in a fixed order: ContractName, then Metadata, then
        // Accessors. The other methods keep that order, except bh, which puts a member-type pair
        // in front of Accessors.
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.SymbolsExport",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.c(
                        "NamespaceName", "http://www.ni.com/Builders/SystemDesigner/SystemModel",
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"
                    ),
                    "Accessors", 33554434))
        };
    }
    /// <summary>
    /// Same contract, same namespace and same ExportTypeIdentity as ap. Only the final Accessors
    /// integer differs, so any edit to the metadata strings belongs in both methods.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> aq(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.SymbolsExport",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.c(
                        "NamespaceName", "http://www.ni.com/Builders/SystemDesigner/SystemModel",
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"
                    ),
                    "Accessors", 33554436))
        };
    }
    /// <summary>
    /// Exports ICatalogItemExport for the ApplicationComponent item. Keys, Types and
    /// SerializedValues are arrays of groups that line up by position. In the first group,
    /// ModelDefinitionTypeLocalName pairs with typeof(string) and "ComponentDefinition",
    /// QualifiedNameString with string and "Application.gcomp", and AlwaysCreateProcess with bool
    /// and "False". The second group pairs ComponentTypeName with ComponentType and "Application".
    /// Adding a key means adding a type and a value at the same index, and MetadataErrorMessages
    /// holds one entry for each of the two groups.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> ar(ComposablePartDefinition partDefinition)
    {
        // The metadata call here gets nine name/value pairs. ErrorMessage is present with a null
        // value, not left out, so the key exists in the metadata either way. AccessModifier is a
        // real CatalogAccessModifier enum value, not a string.
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.ICatalogItemExport",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.j(
                        "AccessModifier", global::NationalInstruments.SourceModel.CatalogAccessModifier.Public,
                        "ExpandedItemName", "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.ApplicationComponent",
                        "ExpandedKindName", "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.ApplicationComponent",
                        "ErrorMessage", null,
                        "Keys", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{
                                                    "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName",
                                                    "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString",
                                                    "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess"
                                                }, new string[]{
                                                    "{http://www.ni.com/Builders/SystemDesigner/SystemModel}ComponentMetadata.ComponentTypeName"
                                                }},
                        "Types", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new global::System.Type[]{
                                                            typeof(string),
                                                            typeof(string),
                                                            typeof(bool)
                                                        }, new global::System.Type[]{
                                                            typeof(global::NationalInstruments.MocCommon.Components.SourceModel.ComponentType)
                                                        }},
                        "SerializedValues", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{
                                                                "ComponentDefinition",
                                                                "Application.gcomp",
                                                                "False"
                                                            }, new string[]{
                                                                "Application"
                                                            }},
                        "MetadataErrorMessages", new string[]{"", ""},
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"
                    ),
                    "Accessors", 33554438))
        };
    }
    /// <summary>
    /// Mirror of ar for the LibraryComponent item, with the same key and type groups. Its
    /// serialized values are "Library.gcomp" and "Library" in place of the application ones. Its
    /// item and kind name matches the kind name in aw and the catalog item name in br, so a rename
    /// must reach all three methods.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> at(ComposablePartDefinition partDefinition)
    {
        // Apart from the item and kind names, the two library values and the Accessors integer,
        // this call's arguments are the same as ar's, and the positional alignment of the Keys,
        // Types and SerializedValues groups holds here too.
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.ICatalogItemExport",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.j(
                        "AccessModifier", global::NationalInstruments.SourceModel.CatalogAccessModifier.Public,
                        "ExpandedItemName", "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.LibraryComponent",
                        "ExpandedKindName", "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.LibraryComponent",
                        "ErrorMessage", null,
                        "Keys", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{
                                                    "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName",
                                                    "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString",
                                                    "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess"
                                                }, new string[]{
                                                    "{http://www.ni.com/Builders/SystemDesigner/SystemModel}ComponentMetadata.ComponentTypeName"
                                                }},
                        "Types", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new global::System.Type[]{
                                                            typeof(string),
                                                            typeof(string),
                                                            typeof(bool)
                                                        }, new global::System.Type[]{
                                                            typeof(global::NationalInstruments.MocCommon.Components.SourceModel.ComponentType)
                                                        }},
                        "SerializedValues", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{
                                                                "ComponentDefinition",
                                                                "Library.gcomp",
                                                                "False"
                                                            }, new string[]{
                                                                "Library"
                                                            }},
                        "MetadataErrorMessages", new string[]{"", ""},
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"
                    ),
                    "Accessors", 33554439))
        };
    }
    /// <summary>
    /// Exports a Kind for Process.Component, marked non-abstract, with a base kind of
    /// Process.Software. That base name lives in a different namespace string from the kind itself.
    /// This kind name is the base kind that av and aw both point to, so renaming it breaks that
    /// chain unless they change with it.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> au(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.Kind",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.f(
                        "IsAbstract", false,
                        "FullyQualifiedKindName", "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.Component",
                        "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software",
                        "ErrorMessage", null,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"
                    ),
                    "Accessors", 33554440))
        };
    }
    /// <summary>
    /// Kind export for Process.ApplicationComponent, whose FullyQualifiedBaseKindName is the kind
    /// name au registers. The same ApplicationComponent name appears as the item and kind name in
    /// ar and as the catalog item name in bq.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> av(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.Kind",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.f(
                        "IsAbstract", false,
                        "FullyQualifiedKindName", "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.ApplicationComponent",
                        "FullyQualifiedBaseKindName", "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.Component",
                        "ErrorMessage", null,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"
                    ),
                    "Accessors", 33554441))
        };
    }
    /// <summary>
    /// Kind export for Process.LibraryComponent, also based on au's Process.Component. It matches
    /// av except for the kind name and the Accessors value, and its name is repeated in at and br.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> aw(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.Kind",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.f(
                        "IsAbstract", false,
                        "FullyQualifiedKindName", "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.LibraryComponent",
                        "FullyQualifiedBaseKindName", "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.Component",
                        "ErrorMessage", null,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"
                    ),
                    "Accessors", 33554442))
        };
    }
    /// <summary>
    /// Exports INamespaceSchema for the namespace that ap and aq use, along with a SchemaVersion
    /// string. The creation-policy entry stores CreationPolicy.Shared, the composition library's
    /// enum value, under that enum's full type name as the key. That string key has to match the
    /// type name exactly.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> ax(ComposablePartDefinition partDefinition)
    {
        // This metadata call gets four pairs. The last key and value sit on the same source line
        // as ExportTypeIdentity, but they are a separate pair.
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.DynamicProperties.INamespaceSchema",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.e(
                        "NamespaceName", "http://www.ni.com/Builders/SystemDesigner/SystemModel",
                        "SchemaVersion", "6.1.0f0",
                        "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared
                    ),
                    "Accessors", 33554443))
        };
    }
    /// <summary>
    /// Exports IEnvoyServiceFactory, naming IProvideMergeScriptData as the provided interface and
    /// DefinitionReference as the binding keyword. Both values are string arrays even with one
    /// element, so putting a bare string in their place would change the stored value's type.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> ay(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.d(
                        "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"},
                        "BindsToKeywords", new string[]{"DefinitionReference"},
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
                    ),
                    "Accessors", 33554454))
        };
    }
    /// <summary>
    /// Exports IProcessServiceBuilder for the SharedResourceCollection namespace.
    /// IsRestrictedToInternalNamespaces is the bool false, boxed as bool, and the Shared
    /// creation-policy entry follows the same form as in ax. AssociatedNamespaces is an array, so
    /// more namespaces can be listed in the one export.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> az(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces", new string[]{"http://www.ni.com/SharedResourceCollection/SystemModel"},
                        "IsRestrictedToInternalNamespaces", false,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared
                    ),
                    "Accessors", 33554456))
        };
    }
    /// <summary>
    /// IProcessServiceBuilder for the SystemDesigner SystemModel namespace. bg and bl carry exactly
    /// the same contract and metadata, so only the Accessors integer sets the three apart.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> ba(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"},
                        "IsRestrictedToInternalNamespaces", false,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared
                    ),
                    "Accessors", 33554457))
        };
    }
    /// <summary>
    /// Exports IEnvoyServiceFactory, naming ITargetPlatformService as the provided interface and
    /// bound by the NameScopingEnvoy keyword. It has the same three-pair metadata shape as ay.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bb(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.d(
                        "ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.SourceModel.ITargetPlatformService"},
                        "BindsToKeywords", new string[]{"NameScopingEnvoy"},
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
                    ),
                    "Accessors", 33554459))
        };
    }
    /// <summary>
    /// IProcessServiceBuilder for the same namespace as ap. bf, bk and bm repeat this metadata word
    /// for word, so changing the namespace here alone would split that group.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bc(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces", new string[]{"http://www.ni.com/Builders/SystemDesigner/SystemModel"},
                        "IsRestrictedToInternalNamespaces", false,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared
                    ),
                    "Accessors", 33554461))
        };
    }
    /// <summary>
    /// Exports INamespaceSchema for the EnvoyManagement namespace, with its own SchemaVersion and
    /// the Shared policy. bh uses this same namespace string as its XmlNamespace, so the two must
    /// stay equal if either changes.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bd(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.DynamicProperties.INamespaceSchema",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.e(
                        "NamespaceName", "http://www.ni.com/Builders/SystemDesigner/EnvoyManagement",
                        "SchemaVersion", "4.5.0f0",
                        "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared
                    ),
                    "Accessors", 33554462))
        };
    }
    /// <summary>
    /// Exports FilteredRule with only an ExportTypeIdentity and a creation policy. be and bi are
    /// the only methods here that store CreationPolicy.NonShared; bi matches this one apart from
    /// Accessors.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> be(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.FilteredRule",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.c(
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared
                    ),
                    "Accessors", 33554464))
        };
    }
    /// <summary>
    /// Another IProcessServiceBuilder export, identical to bc, bk and bm in contract and metadata.
    /// Its Accessors integer is its only distinguishing value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bf(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces", new string[]{"http://www.ni.com/Builders/SystemDesigner/SystemModel"},
                        "IsRestrictedToInternalNamespaces", false,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared
                    ),
                    "Accessors", 33554466))
        };
    }
    /// <summary>
    /// IProcessServiceBuilder for the SystemDesigner SystemModel namespace, matching ba and bl in
    /// every literal except Accessors.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bg(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"},
                        "IsRestrictedToInternalNamespaces", false,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared
                    ),
                    "Accessors", 33554469))
        };
    }
    /// <summary>
    /// Exports XmlParserFactoryMethod. It is the only method here whose outer call has four pairs,
    /// adding MemberTypes.Method before Accessors. Its ExportTypeIdentity is written as a type name
    /// followed by a parenthesised parameter type, not as the contract name. XmlLocalName and
    /// XmlNamespace are one-element arrays that line up by position, so a second parser entry needs
    /// a name and a namespace at the same index.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bh(ComposablePartDefinition partDefinition)
    {
        // The key spelling in this call is part of the data, and any code that reads these pairs
        // by name depends on it exactly as written.
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.e(
                    "ContractName", 
                    "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.d(
                        "XmlLocalName", new string[]{"CreateSoftwareContentOnRootDiagram"},
                        "XmlNamespace", new string[]{"http://www.ni.com/Builders/SystemDesigner/EnvoyManagement"},
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"
                    ),
                    "MembertType", global::System.Reflection.MemberTypes.Method,
                    "Accessors", 100663477))
        };
    }
    /// <summary>
    /// FilteredRule export with NonShared policy, matching be except for the Accessors integer.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bi(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.FilteredRule",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.c(
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared
                    ),
                    "Accessors", 33554472))
        };
    }
    /// <summary>
    /// Exports IEnvoyServiceFactory for ISystemDiagramDropHandler. It is the only factory here that
    /// binds through BindsToModelDefinitionType, which names SystemDiagramDefinition as a string,
    /// not through BindsToKeywords.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bj(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.d(
                        "ProvidedInterface", new string[]{"NationalInstruments.SystemDiagram.Design.ISystemDiagramDropHandler"},
                        "BindsToModelDefinitionType", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"},
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
                    ),
                    "Accessors", 33554481))
        };
    }
    /// <summary>
    /// IProcessServiceBuilder with the same namespace and flags as bc, bf and bm. The Accessors
    /// integer is the only literal that differs.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bk(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces", new string[]{"http://www.ni.com/Builders/SystemDesigner/SystemModel"},
                        "IsRestrictedToInternalNamespaces", false,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared
                    ),
                    "Accessors", 33554484))
        };
    }
    /// <summary>
    /// IProcessServiceBuilder matching ba and bg exactly apart from Accessors. It is the last of
    /// that three-method group.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bl(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"},
                        "IsRestrictedToInternalNamespaces", false,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared
                    ),
                    "Accessors", 33554485))
        };
    }
    /// <summary>
    /// IProcessServiceBuilder matching bc, bf and bk apart from Accessors. It is the last of that
    /// four-method group.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bm(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.IProcessServiceBuilder",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.e(
                        "AssociatedNamespaces", new string[]{"http://www.ni.com/Builders/SystemDesigner/SystemModel"},
                        "IsRestrictedToInternalNamespaces", false,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared
                    ),
                    "Accessors", 33554487))
        };
    }
    /// <summary>
    /// Exports IEnvoyServiceFactory for IModifyPaletteContent. The binding keyword is written in
    /// braced, namespace-qualified form, unlike the plain keywords in ay, bb, bo and bp, and the
    /// braces are part of the stored string.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bn(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.d(
                        "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IModifyPaletteContent"},
                        "BindsToKeywords", new string[]{"{http://www.ni.com/MocCommon}DefaultCompiledTarget"},
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
                    ),
                    "Accessors", 33554488))
        };
    }
    /// <summary>
    /// Exports IEnvoyServiceFactory for IProjectItemProvideContextMenuItems, bound by the
    /// ComponentDefinition keyword. That keyword is the same text as the
    /// ModelDefinitionTypeLocalName value in ar, at, bq and br.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bo(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.d(
                        "ProvidedInterface", new string[]{"NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems"},
                        "BindsToKeywords", new string[]{"ComponentDefinition"},
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
                    ),
                    "Accessors", 33554490))
        };
    }
    /// <summary>
    /// Exports IEnvoyServiceFactory for IProjectBasedPaletteService, bound by the
    /// SharedResourceCollection keyword, with the same three-pair metadata shape as the other
    /// factories.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bp(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.d(
                        "ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.Design.IProjectBasedPaletteService",
                                        "NationalInstruments.ComponentEditor.Design.IProjectBasedPaletteService"},
                        "BindsToKeywords", new string[]{"SharedResourceCollection"},
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"
                    ),
                    "Accessors", 33554491))
        };
    }
    /// <summary>
    /// Exports ICatalogItemDisplayInfo for the ApplicationComponent item named in ar and av. It
    /// uses an inline dictionary rather than the generator helper, and SmallIconPath is a pack URI
    /// for a 16x16 icon resource. Weight is written with the d suffix so it is boxed as a double; a
    /// literal like 1 would store a boxed int. Synonyms is an empty array, while the resource-key
    /// and other optional entries are null.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bq(ComposablePartDefinition partDefinition)
    {
        // The capacity of 25 equals the number of entries below, so the dictionary never grows
        // while it is filled. The collection initializer calls Add, which throws ArgumentException
        // if a key is repeated, so each key may appear once.
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo",
                    "Metadata",
                    new global::System.Collections.Generic.Dictionary<string, object>(25)
                    {
                        {"SmallIconPath","pack://application:,,,/NationalInstruments.Builders;component/SystemDiagram/Design/Images/PartsView_Application16x16.xml"},
                        {"ErrorMessage", null},
                        {"DisplayName", null},
                        {"ShortName", null},
                        {"Synonyms", new string[0]},
                        {"Tooltip", null},
                        {"FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"},
                        {"DisplayNameResourceKey", null},
                        {"TooltipResourceKey", null},
                        {"ShortNameResourceKey", null},
                        {"SynonymResourceKeys", null},
                        {"FullyQualifiedCatalogItemName", "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.ApplicationComponent"},
                        {"IconViewIconPath", null},
                        {"LargeIconPath", null},
                        {"PaletteIconPath", null},
                        {"PartsViewIconPath", null},
                        {"Weight", 0.5d},
                        {"ModelDefinitionTypeLocalName", "ComponentDefinition"},
                        {"ModelDefinitionTypeNamespace", null},
                        {"ContextHelpDomain", null},
                        {"ContextHelpId", null},
                        {"ContextHelpMoc", null},
                        {"ContextHelpDifferentiator", null},
                        {"ExampleIdentifier", null},
                        {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"}
                    },
                    "Accessors", 33554494))
        };
    }
    /// <summary>
    /// Library counterpart of bq. Only SmallIconPath, FullyQualifiedCatalogItemName (the
    /// LibraryComponent name from at and aw) and the Accessors integer differ. The same
    /// capacity-matches-count and no-duplicate-key rules apply to its 25 entries.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> br(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo",
                    "Metadata",
                    new global::System.Collections.Generic.Dictionary<string, object>(25)
                    {
                        {"SmallIconPath","pack://application:,,,/NationalInstruments.Builders;component/SystemDiagram/Design/Images/PartsView_Library16x16.xml"},
                        {"ErrorMessage", null},
                        {"DisplayName", null},
                        {"ShortName", null},
                        {"Synonyms", new string[0]},
                        {"Tooltip", null},
                        {"FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette"},
                        {"DisplayNameResourceKey", null},
                        {"TooltipResourceKey", null},
                        {"ShortNameResourceKey", null},
                        {"SynonymResourceKeys", null},
                        {"FullyQualifiedCatalogItemName", "{http://www.ni.com/Builders/SystemDesigner/SystemModel}Process.LibraryComponent"},
                        {"IconViewIconPath", null},
                        {"LargeIconPath", null},
                        {"PaletteIconPath", null},
                        {"PartsViewIconPath", null},
                        {"Weight", 0.5d},
                        {"ModelDefinitionTypeLocalName", "ComponentDefinition"},
                        {"ModelDefinitionTypeNamespace", null},
                        {"ContextHelpDomain", null},
                        {"ContextHelpId", null},
                        {"ContextHelpMoc", null},
                        {"ContextHelpDifferentiator", null},
                        {"ExampleIdentifier", null},
                        {"ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo"}
                    },
                    "Accessors", 33554495))
        };
    }
    /// <summary>
    /// Exports IProvideViewModels, naming the diagram editor type in DiagramType as a string
    /// literal, not through typeof. Because of that, the compiler does not check the name, and a
    /// renamed type would leave this value stale without any build error.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bs(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Shell.IProvideViewModels",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.d(
                        "DiagramType", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl",
                        "PresentationTypes", "",
                        "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"
                    ),
                    "Accessors", 33554496))
        };
    }
    /// <summary>
    /// Exports INamespaceSchema for the SystemDiagram namespace with the Shared policy. Its
    /// SchemaVersion string is the same as bd's, but each method holds its own copy, so changing
    /// one does not change the other.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bt(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.DynamicProperties.INamespaceSchema",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.e(
                        "NamespaceName", "http://www.ni.com/Builders/SystemDesigner/SystemDiagram",
                        "SchemaVersion", "4.5.0f0",
                        "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared
                    ),
                    "Accessors", 33554498))
        };
    }
    /// <summary>
    /// Exports IPushCommandContent with a single metadata pair, its ExportTypeIdentity. Unlike the
    /// INamespaceSchema, IProcessServiceBuilder and FilteredRule exports, it records no
    /// creation-policy entry.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<ExportDefinition> bu(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, 
                global::StandardDictionaryGeneratorStub.d(
                    "ContractName", 
                    "NationalInstruments.Shell.IPushCommandContent",
                    "Metadata",
                    global::StandardDictionaryGeneratorStub.b(
                        "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"
                    ),
                    "Accessors", 33554500))
        };
    }
}
