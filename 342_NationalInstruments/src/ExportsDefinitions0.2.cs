/*
 * Builds MEF export definitions, one per static method: each method takes a
 * ComposablePartDefinition and returns a one-element array holding what
 * CachingStub0.CreateExportDefinition produces from that part and a list of alternating name
 * strings and values. Every list carries a "ContractName" string, a nested "Metadata" list and an
 * "Accessors" integer, and those integers differ from method to method. The exports fall into
 * recurring groups: XML parser factory methods keyed by element name and namespace,
 * IProcessServiceBuilder exports tied to namespaces, SymbolsExport namespace exports,
 * ICatalogItemExport catalog entries, Kind declarations with their base kinds, and one
 * IGpibInterfaceHighLevelHelper. The methods share no state, read nothing but their argument,
 * build fresh arrays on each call and can run in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Describes a method-level XML parser factory export: the metadata pairs the XML local name
    /// "Tree" with the SystemModelCore namespace, each wrapped in a one-element string array, and
    /// gives an ExportTypeIdentity naming a Tree result taking an IElementCreateInfo, the
    /// return-type-and-parameters form MEF uses for method exports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ty(ComposablePartDefinition partDefinition) {
        // Unlike the interface exports further down, this outer list has a fourth pair,
        // "MembertType" set to MemberTypes.Method, which is why e is called here instead of d;
        // throughout this file the helper letter tracks the pair count, with c given two pairs, d
        // three, e four, f five and j nine, so adding or removing a pair means switching helpers.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{ "Tree"}, "XmlNamespace", new string[]{ "http://www.ni.com/SystemDesigner/SystemModelCore"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Tree(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100665067))
        };
    }

    /// <summary>
    /// Same factory shape as ty, but the XML element name "Instance" and the identity type
    /// InstanceMapping differ, so searching for one name will not find the other.
    /// </summary>
    internal static IEnumerable<ExportDefinition> tz(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{ "Instance"}, "XmlNamespace", new string[]{ "http://www.ni.com/SystemDesigner/SystemModelCore"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.InstanceMapping(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100665092))
        };
    }

    /// <summary>
    /// Factory export for the "Mapping" element in the SystemModelCore namespace, whose identity
    /// type carries the same name as the element.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ua(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{ "Mapping"}, "XmlNamespace", new string[]{ "http://www.ni.com/SystemDesigner/SystemModelCore"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Mapping(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100665102))
        };
    }

    /// <summary>
    /// Factory export for the "MappingManager" element, again in SystemModelCore and with a
    /// matching identity type name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ub(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{ "MappingManager"}, "XmlNamespace", new string[]{ "http://www.ni.com/SystemDesigner/SystemModelCore"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.MappingManager(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100665143))
        };
    }

    /// <summary>
    /// Factory export whose element name "Superimposition" maps to the identity type
    /// SuperimpositionMapping; it closes the run of SystemModelCore factory exports that began with
    /// ty.
    /// </summary>
    internal static IEnumerable<ExportDefinition> uc(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{ "Superimposition"}, "XmlNamespace", new string[]{ "http://www.ni.com/SystemDesigner/SystemModelCore"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.SuperimpositionMapping(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100665174))
        };
    }

    /// <summary>
    /// Exports an IProcessServiceBuilder tied to the SystemModelCore namespace, the same namespace
    /// the factory exports above use. The metadata has four pairs: the namespace list,
    /// IsRestrictedToInternalNamespaces set to false, the type identity, and MEF's standard
    /// creation-policy key set to Shared, under which a container gives every importer the same
    /// instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ud(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{ "http://www.ni.com/SystemDesigner/SystemModelCore"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554751))
        };
    }

    /// <summary>
    /// IProcessServiceBuilder export for the SystemModel namespace; uk passes identical contract
    /// and metadata, so only the Accessors number tells the two apart and comparing metadata alone
    /// would treat them as one.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ue(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{ "http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554759))
        };
    }

    /// <summary>
    /// IProcessServiceBuilder export for the Common/SystemModel namespace, matched exactly by uz
    /// apart from its Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> uf(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{ "http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554767))
        };
    }

    /// <summary>
    /// Exports SymbolsExport for the SystemModel namespace; unlike the service builders, the
    /// namespace goes under "NamespaceName" as a single string rather than an array, and no
    /// creation policy is set, so the metadata list has just two pairs. ul and un repeat this
    /// metadata exactly.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ug(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", 33554768))
        };
    }

    /// <summary>
    /// SymbolsExport for the Common/SystemModel namespace; ui and um carry the same metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> uh(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", 33554769))
        };
    }

    /// <summary>
    /// Identical to uh except for Accessors (33554772 here, 33554769 there), so an importer
    /// collecting every SymbolsExport for this namespace receives both.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ui(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", 33554772))
        };
    }

    /// <summary>
    /// SymbolsExport for the Common/Decoration/SystemModel namespace, the namespace shared by uq
    /// and by the decoration catalog items and kinds in uo, up, ur and us.
    /// </summary>
    internal static IEnumerable<ExportDefinition> uj(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", 33554773))
        };
    }

    /// <summary>
    /// Another SystemModel IProcessServiceBuilder export, a duplicate of ue apart from Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> uk(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{ "http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554776))
        };
    }

    /// <summary>
    /// SymbolsExport for SystemModel with the same metadata as ug, differing only in Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ul(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", 33554783))
        };
    }

    /// <summary>
    /// Third SymbolsExport for Common/SystemModel, alongside uh and ui.
    /// </summary>
    internal static IEnumerable<ExportDefinition> um(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", 33554786))
        };
    }

    /// <summary>
    /// Third SymbolsExport for SystemModel, alongside ug and ul.
    /// </summary>
    internal static IEnumerable<ExportDefinition> un(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", 33554788))
        };
    }

    /// <summary>
    /// Catalog item export whose item and kind names use the "{namespace}local" expanded-name form,
    /// as in the string form of an XName. The kind name is the one ur declares as a concrete Kind;
    /// access is Published and ErrorMessage is passed as null, making five metadata pairs and hence
    /// a call to f.
    /// </summary>
    internal static IEnumerable<ExportDefinition> uo(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}DocumentationNode", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}Process.DocumentationNode", "AccessModifier", CatalogAccessModifier.Published, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554790))
        };
    }

    /// <summary>
    /// Catalog item for SystemHardwareLine; its item and kind local names differ, and the kind
    /// Process.SystemHardwareArrow is the one declared by us.
    /// </summary>
    internal static IEnumerable<ExportDefinition> up(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}SystemHardwareLine", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}Process.SystemHardwareArrow", "AccessModifier", CatalogAccessModifier.Published, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554791))
        };
    }

    /// <summary>
    /// IProcessServiceBuilder for the Common/Decoration/SystemModel namespace, pairing with the
    /// SymbolsExport in uj for that namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> uq(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{ "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554793))
        };
    }

    /// <summary>
    /// Declares a Kind: IsAbstract is false, and the kind lives in the
    /// Common/Decoration/SystemModel namespace while its base, Process.Decoration, is named in the
    /// SystemModel namespace, so the base reference crosses namespaces and needs its full expanded
    /// name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ur(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}Process.DocumentationNode", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Decoration", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554794))
        };
    }

    /// <summary>
    /// Second concrete decoration Kind with the same base as ur; it is the kind that up's catalog
    /// item points to.
    /// </summary>
    internal static IEnumerable<ExportDefinition> us(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel}Process.SystemHardwareArrow", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Decoration", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554795))
        };
    }

    /// <summary>
    /// Catalog item for the Ethernet cable. Access is Restricted, and besides the five pairs used
    /// in uo it adds Keys, Types, SerializedValues and MetadataErrorMessages, nine pairs in all,
    /// which is why j is called.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ut(ComposablePartDefinition partDefinition) {
        // Keys, Types and SerializedValues are arrays of groups lined up by position: here one
        // group with one entry, so the AliasName key, the string type and the "Ethernet Cable"
        // text share position zero, and MetadataErrorMessages has one entry for that one group.
        // Any extra key needs a matching type and value at the same position.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}EthernetCable", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.EthernetCable", "AccessModifier", CatalogAccessModifier.Restricted, "ErrorMessage", null, "Keys", new IEnumerable<string>[]{new string[]{"{http://www.ni.com/SystemDesigner/SystemModel}CableMetadata.AliasName"}}, "Types", new IEnumerable<Type>[]{new Type[]{typeof(string)}}, "SerializedValues", new IEnumerable<string>[]{new string[]{"Ethernet Cable"}}, "MetadataErrorMessages", new string[]{""}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554796))
        };
    }

    /// <summary>
    /// USB cable catalog item, built the same way as ut, with "USB Cable" as the string AliasName
    /// value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> uu(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbCable", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.UsbCable", "AccessModifier", CatalogAccessModifier.Restricted, "ErrorMessage", null, "Keys", new IEnumerable<string>[]{new string[]{"{http://www.ni.com/SystemDesigner/SystemModel}CableMetadata.AliasName"}}, "Types", new IEnumerable<Type>[]{new Type[]{typeof(string)}}, "SerializedValues", new IEnumerable<string>[]{new string[]{"USB Cable"}}, "MetadataErrorMessages", new string[]{""}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554797))
        };
    }

    /// <summary>
    /// Serial cable catalog item; only the item name, the kind name and the "Serial Cable" alias
    /// text differ from ut.
    /// </summary>
    internal static IEnumerable<ExportDefinition> uv(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}SerialCable", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.SerialCable", "AccessModifier", CatalogAccessModifier.Restricted, "ErrorMessage", null, "Keys", new IEnumerable<string>[]{new string[]{"{http://www.ni.com/SystemDesigner/SystemModel}CableMetadata.AliasName"}}, "Types", new IEnumerable<Type>[]{new Type[]{typeof(string)}}, "SerializedValues", new IEnumerable<string>[]{new string[]{"Serial Cable"}}, "MetadataErrorMessages", new string[]{""}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554798))
        };
    }

    /// <summary>
    /// GPIB cable catalog item with alias text "GPIB Cable", same Restricted access and one-group
    /// metadata layout as ut.
    /// </summary>
    internal static IEnumerable<ExportDefinition> uw(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}GpibCable", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.GpibCable", "AccessModifier", CatalogAccessModifier.Restricted, "ErrorMessage", null, "Keys", new IEnumerable<string>[]{new string[]{"{http://www.ni.com/SystemDesigner/SystemModel}CableMetadata.AliasName"}}, "Types", new IEnumerable<Type>[]{new Type[]{typeof(string)}}, "SerializedValues", new IEnumerable<string>[]{new string[]{"GPIB Cable"}}, "MetadataErrorMessages", new string[]{""}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554799))
        };
    }

    /// <summary>
    /// MXIe cable catalog item with alias text "MXIe Cable"; the Channel.MxieCable kind it names is
    /// not declared among the Kind exports here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ux(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieCable", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.MxieCable", "AccessModifier", CatalogAccessModifier.Restricted, "ErrorMessage", null, "Keys", new IEnumerable<string>[]{new string[]{"{http://www.ni.com/SystemDesigner/SystemModel}CableMetadata.AliasName"}}, "Types", new IEnumerable<Type>[]{new Type[]{typeof(string)}}, "SerializedValues", new IEnumerable<string>[]{new string[]{"MXIe Cable"}}, "MetadataErrorMessages", new string[]{""}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554800))
        };
    }

    /// <summary>
    /// Thunderbolt cable catalog item, the last of the cable entries, each of which stores one
    /// string AliasName value under the SystemModel CableMetadata key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> uy(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}ThunderboltCable", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Channel.ThunderboltCable", "AccessModifier", CatalogAccessModifier.Restricted, "ErrorMessage", null, "Keys", new IEnumerable<string>[]{new string[]{"{http://www.ni.com/SystemDesigner/SystemModel}CableMetadata.AliasName"}}, "Types", new IEnumerable<Type>[]{new Type[]{typeof(string)}}, "SerializedValues", new IEnumerable<string>[]{new string[]{"Thunderbolt Cable"}}, "MetadataErrorMessages", new string[]{""}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554801))
        };
    }

    /// <summary>
    /// Second Common/SystemModel IProcessServiceBuilder export, repeating uf's metadata with a
    /// different Accessors number.
    /// </summary>
    internal static IEnumerable<ExportDefinition> uz(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{ "http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554803))
        };
    }

    /// <summary>
    /// Exports IGpibInterfaceHighLevelHelper from the NationalInstruments.SystemModel namespace
    /// with only a type identity and creation policy; it is the one NonShared export in this file,
    /// so under MEF each import receives its own new instance instead of a shared one.
    /// </summary>
    internal static IEnumerable<ExportDefinition> va(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.IGpibInterfaceHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemModel.IGpibInterfaceHighLevelHelper", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "Accessors", 33554805))
        };
    }

    /// <summary>
    /// Concrete Kind for the Ethernet connector in Common/SystemModel, derived from
    /// Process.Connector in the SystemModel namespace, built the same way as the decoration kinds.
    /// </summary>
    internal static IEnumerable<ExportDefinition> vb(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.EthernetConnector", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Connector", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554808))
        };
    }

    /// <summary>
    /// Serial connector Kind with the same base kind and layout as vb.
    /// </summary>
    internal static IEnumerable<ExportDefinition> vc(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.SerialConnector", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Connector", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554809))
        };
    }

    /// <summary>
    /// USB connector Kind, concrete and derived from Process.Connector like vb and vc.
    /// </summary>
    internal static IEnumerable<ExportDefinition> vd(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.UsbConnector", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Connector", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554810))
        };
    }

    /// <summary>
    /// MXIe connector Kind, the last connector declaration, sharing vb's base kind and five-pair
    /// metadata passed to f.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ve(ComposablePartDefinition partDefinition) {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Common/SystemModel}Process.MxieConnector", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Connector", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554811))
        };
    }
}
