/*
 * Describes, for MEF, what a series of composable parts export, as ready-built ExportDefinition
 * objects. Each internal static method takes one part's ComposablePartDefinition and returns a new
 * array. Every entry in it comes from CachingStub0.CreateExportDefinition, given that part plus
 * string keys, each followed by its value: ContractName, Metadata, an optional MembertType, and
 * Accessors. Metadata is built the same way from literal key/value pairs, except in afc, which
 * first fills a Dictionary of 33 entries. The class has no fields, so the methods share no state
 * and can be called in any order, and each call allocates fresh arrays and dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using DictionaryGeneratorStub = global::System.Collections.Generic.Dictionary<string, object>;
using StringArray = global::System.String[];

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Yields two exports of one part, one under the IWireRoutingAlgorithm contract and one under
    /// IWiringMetadata. Their metadata and Accessors value are identical except for
    /// ExportTypeIdentity, which in each case repeats the contract name, so the two entries differ
    /// only in those two strings.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aeg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // Callers enumerating the result see the exports in array order, the IWireRoutingAlgorithm
        // entry first. ComponentOrder is a boxed int 1, so a reader must unbox it as int.
        // CreationPolicy.NonShared asks MEF for a new part instance per import rather than one
        // shared instance.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IWireRoutingAlgorithm", "Metadata", StandardDictionaryGeneratorStub.e("ComponentOrder", (Object)1, "ExportType", "CableManhattanRoutingAlgorithm", "ExportTypeIdentity", "NationalInstruments.SourceModel.IWireRoutingAlgorithm", "System.ComponentModel.Composition.CreationPolicy", (Object)(CreationPolicy.NonShared)), "Accessors", (Object)(33555669))),
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IWiringMetadata", "Metadata", StandardDictionaryGeneratorStub.e("ComponentOrder", (Object)1, "ExportType", "CableManhattanRoutingAlgorithm", "ExportTypeIdentity", "NationalInstruments.SourceModel.IWiringMetadata", "System.ComponentModel.Composition.CreationPolicy", (Object)(CreationPolicy.NonShared)), "Accessors", (Object)(33555669)))
        };
    }
    
    /// <summary>
    /// Exports the part under IEnvoyServiceFactory with three metadata pairs. The calls in this
    /// class pick the helper letter by pair count: b gets one key/value pair, c two, d three, e
    /// four, g six and i eight. Adding or dropping a pair therefore means switching the letter as
    /// well.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aeh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // ProvidedInterface and BindsToModelDefinitionType are passed as string arrays, the latter
        // with two model definition names, one fully qualified and one short. Weight is a boxed
        // double 0.9, so unboxing it as float or decimal throws InvalidCastException and a reader
        // has to use double.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IDiagramAutoLayoutFacade"}, "BindsToModelDefinitionType", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition", "SystemManagementDefinition"}, "Weight", (Object)(0.9), "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (Object)(33555677)))
        };
    }
    
    /// <summary>
    /// Exports a method rather than a type. The contract is XmlParserFactoryMethod, and
    /// ExportTypeIdentity is written as a method signature taking IElementCreateInfo, here for the
    /// CableWireTerminal element.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aei(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The outer call is e because it carries a fourth pair, MembertType set to
        // MemberTypes.Method, while the metadata uses d for its three pairs. XmlLocalName and
        // XmlNamespace are one-element string arrays, not plain strings, as in every other
        // XmlParserFactoryMethod export in this class.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CableWireTerminal"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.CableWireTerminal(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (Object)(System.Reflection.MemberTypes.Method), "Accessors", (Object)(100671802)))
        };
    }
    
    /// <summary>
    /// Produces three exports of one part: the SystemDiagramTargetModel type itself, and two method
    /// exports of its IElementCreateInfo factory, one under the ExportDefinitionFactory contract
    /// and one under XmlParserFactoryMethod.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aej(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The first entry is a plain type export with NonShared creation and two metadata pairs.
        // The second and third carry the same six metadata pairs and the same Accessors value, and
        // differ only in ContractName. A change to the element name, namespace or binding keyword
        // in one has to be copied to the other to keep them describing the same factory.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.SystemDiagramTargetModel", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.SystemDiagramTargetModel", "System.ComponentModel.Composition.CreationPolicy", (Object)(CreationPolicy.NonShared)), "Accessors", (Object)(33555694))),
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.g("ModelDefinitionType", "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel", "StaticBindingKeywords", new string[]{"SystemDiagramEnumerateTargetService"}, "XmlLocalName", new string[]{"SystemDiagramTarget"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.SystemDiagramTargetModel(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", (Object)(CreationPolicy.NonShared)), "MembertType", (Object)(System.Reflection.MemberTypes.Method), "Accessors", (Object)(100671820))),
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.g("ModelDefinitionType", "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel", "StaticBindingKeywords", new string[]{"SystemDiagramEnumerateTargetService"}, "XmlLocalName", new string[]{"SystemDiagramTarget"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.SystemDiagramTargetModel(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", (Object)(CreationPolicy.NonShared)), "MembertType", (Object)(System.Reflection.MemberTypes.Method), "Accessors", (Object)(100671820)))
        };
    }
    
    /// <summary>
    /// Exports the part as an ICatalogBuilder tied to a single associated namespace.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aek(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // AssociatedNamespaces is a one-element string array and IsRestrictedToInternalNamespaces
        // is a boxed bool true. No CreationPolicy pair is passed, so this entry has no creation
        // policy metadata at all, unlike the IProcessServiceBuilder exports further on.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogBuilder", "Metadata", StandardDictionaryGeneratorStub.d("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "IsRestrictedToInternalNamespaces", (Object)(true), "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogBuilder"), "Accessors", (Object)(33555697)))
        };
    }
    
    /// <summary>
    /// Method export of the CableWireJoint factory under the XmlParserFactoryMethod contract.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ael(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // Same shape as aei, with e and the MembertType pair outside and d with three metadata
        // pairs inside. Only the element name, the namespace URI and the Accessors number change.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CableWireJoint"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.CableWireJoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (Object)(System.Reflection.MemberTypes.Method), "Accessors", (Object)(100671829)))
        };
    }
    
    /// <summary>
    /// Method export of the CableWire factory, built exactly like ael apart from its element name
    /// and Accessors value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aem(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CableWire"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.CableWire(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (Object)(System.Reflection.MemberTypes.Method), "Accessors", (Object)(100671840)))
        };
    }
    
    /// <summary>
    /// Exports an IProcessServiceBuilder for one associated namespace, with
    /// IsRestrictedToInternalNamespaces false and CreationPolicy.Shared, so MEF hands the same part
    /// instance to every import.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aen(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // aes and afa export the same contract with the same four keys. The three methods differ
        // only in the AssociatedNamespaces array and in Accessors.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModelCore"}, "IsRestrictedToInternalNamespaces", (Object)(false), "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (Object)(CreationPolicy.Shared)), "Accessors", (Object)(33555712)))
        };
    }
    
    /// <summary>
    /// Exports an IPushCommandContent whose only metadata is ExportTypeIdentity, passed to b as its
    /// single pair.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aeo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (Object)(33555715)))
        };
    }
    
    /// <summary>
    /// A second IPushCommandContent export, this one adding a BindsToKeywords array that names two
    /// definitions, so its metadata call is c with two pairs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aep(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]{"SystemManagementDefinition", "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (Object)(33555717)))
        };
    }
    
    /// <summary>
    /// Exports an IDistributionMemberContentTypeContentProvider whose eight metadata pairs go
    /// through i, the largest pair count in the class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aeq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // GroupId HardwareDistributionGroup is the same literal as the GroupId of the
        // DistributionGroupFactory export in aey, the only other entry here with that key.
        // MemberContentTypeId packs a namespace in braces ahead of a local name in one string, and
        // CreationPolicy is Shared.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Distributions.Design.IDistributionMemberContentTypeContentProvider", "Metadata", StandardDictionaryGeneratorStub.i("GroupId", "HardwareDistributionGroup", "DisplayName", "Hardware configuration", "AddDialogSearchCategory", "Hardware configuration", "MemberContentTypeId", "{http://www.ni.com/SystemDesigner/HardwareDistribution}HardwareDistributionMemberContentType", "SmallIcon", "", "LargeIcon", "", "ExportTypeIdentity", "NationalInstruments.MocCommon.Distributions.Design.IDistributionMemberContentTypeContentProvider", "System.ComponentModel.Composition.CreationPolicy", (Object)(CreationPolicy.Shared)), "Accessors", (Object)(33555720)))
        };
    }
    
    /// <summary>
    /// Exports IFilesAndFoldersBlacklist with only its ExportTypeIdentity as metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aer(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IFilesAndFoldersBlacklist", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.IFilesAndFoldersBlacklist"), "Accessors", (Object)(33555729)))
        };
    }
    
    /// <summary>
    /// IProcessServiceBuilder export for a single namespace, using the same key layout and Shared
    /// policy as aen.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aes(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", (Object)(false), "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (Object)(CreationPolicy.Shared)), "Accessors", (Object)(33555732)))
        };
    }
    
    /// <summary>
    /// Exports an IViewModelFactory bound by keyword to RootDiscoveredHardwarePaletteCategory, with
    /// no creation policy pair.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aet(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IViewModelFactory", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]{"RootDiscoveredHardwarePaletteCategory"}, "ExportTypeIdentity", "NationalInstruments.Shell.IViewModelFactory"), "Accessors", (Object)(33555737)))
        };
    }
    
    /// <summary>
    /// IPushCommandContent export bound to the DistributionDefinition keyword. With aeo and aep
    /// this makes three exports of that contract in this class, each with its own Accessors value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aeu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]{"DistributionDefinition"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (Object)(33555740)))
        };
    }
    
    /// <summary>
    /// Exports ITargetSelectorSection with only its ExportTypeIdentity as metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aev(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.ITargetSelectorSection", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.ITargetSelectorSection"), "Accessors", (Object)(33555743)))
        };
    }
    
    /// <summary>
    /// Exports IProvideViewModels. SupportedEditorType and SupportedModels are plain strings here,
    /// unlike the array-valued keys used by the binding and namespace entries elsewhere.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aew(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("SupportedEditorType", "NationalInstruments.MocCommon.Distributions.Design.DistributionDocumentEditControl", "SupportedModels", "NationalInstruments.SystemDiagram.SourceModel", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", (Object)(33555752)))
        };
    }
    
    /// <summary>
    /// Exports IDistributableNonProjectHardwareItemProvider with only its ExportTypeIdentity as
    /// metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aex(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDistributableNonProjectHardwareItemProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDistributableNonProjectHardwareItemProvider"), "Accessors", (Object)(33555753)))
        };
    }
    
    /// <summary>
    /// Exports a DistributionGroupFactory with Shared creation. Its GroupId repeats the literal
    /// used by aeq, so renaming the group means changing both places.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aey(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Distributions.Design.DistributionGroupFactory", "Metadata", StandardDictionaryGeneratorStub.d("GroupId", "HardwareDistributionGroup", "ExportTypeIdentity", "NationalInstruments.MocCommon.Distributions.Design.DistributionGroupFactory", "System.ComponentModel.Composition.CreationPolicy", (Object)(CreationPolicy.Shared)), "Accessors", (Object)(33555758)))
        };
    }
    
    /// <summary>
    /// Exports an IPaletteLoader for the palette identified as SystemDiagram, with Shared creation.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aez(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // ExcludedIfKeywords is a two-element string array holding Modes and Replace, passed as
        // one value inside the four pairs given to e.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "SystemDiagram", "ExcludedIfKeywords", new string[]{"Modes", "Replace"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (Object)(CreationPolicy.Shared)), "Accessors", (Object)(33555761)))
        };
    }
    
    /// <summary>
    /// IProcessServiceBuilder export whose AssociatedNamespaces array has two URIs, the only one of
    /// the three such exports that covers more than one namespace.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> afa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", (Object)(false), "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (Object)(CreationPolicy.Shared)), "Accessors", (Object)(33555784)))
        };
    }
    
    /// <summary>
    /// Method export of the SystemDocumentSctUserSetting factory. Its ExportTypeIdentity lies in
    /// the Design namespace, while the other XmlParserFactoryMethod exports here name SourceModel
    /// types.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> afb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SystemDocumentSctUserSetting"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.Design.SystemDocumentSctUserSetting(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (Object)(System.Reflection.MemberTypes.Method), "Accessors", (Object)(100672608)))
        };
    }
    
    /// <summary>
    /// Exports the part as a document and file type under ExportDocumentAndFileTypeKey, with
    /// LiveSystemDocumentType as its ExportTypeIdentity. Rather than a helper call, its metadata is
    /// built first as a Dictionary and then passed as the Metadata value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> afc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // Capacity 33 equals the number of entries below, so the dictionary does not grow while it
        // is filled. The initializer calls Add for each pair, which throws ArgumentException on a
        // repeated key, so a duplicated key fails when this method runs. Values are boxed:
        // RelativeImportance is a double 0.9, the readiness and UserAddable entries keep their
        // enum types, and the flags are bools. Two entries hold null, which Dictionary allows for
        // values. Each CreateNew image's Uri is repeated in its matching ResourcePath key.
        DictionaryGeneratorStub metadata = new DictionaryGeneratorStub(33)
        {
            { "Name", "?: NationalInstruments.SystemDiagram.Design.LiveSystemDocument" },
            { "MenuName", "?: NationalInstruments.SystemDiagram.Design.LiveSystemDocument" },
            { "ModelDefinitionType", "SystemManagementDefinition" },
            { "RelativeImportance", (Object)(0.9) },
            { "FileAssociationIcon", "" },
            { "FileExtension", "" },
            { "FileExtensionName", "" },
            { "FileDescription", "{1}" },
            { "DefaultFileName", "?: NationalInstruments.SystemDiagram.Design.LiveSystemDocumentType" },
            { "Zipped", (Object)(false) },
            { "RegistersFileExtension", (Object)(true) },
            { "RegisterAsDefaultEditor", (Object)(true) },
            { "CommandLineArguments", "openDocument {0}" },
            { "AutoCreatesProject", (Object)(false) },
            { "CanEditInProject", (Object)(true) },
            { "CanEditInProjectAtReadiness", (Object)(NationalInstruments.Core.CodeReadiness.Release) },
            { "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SystemDiagram/Design/Images/Document/LiveSystem_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M2,7.398L9.575,15h-1.48L1.042,8H1V4.908C0.419,4.702,0,4.152,0,3.5C0,2.672,0.672,2,1.5,2   S3,2.672,3,3.5c0,0.652-0.419,1.202-1,1.408V7.398z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M4,12l3,3H5.586l-2-2H2.908c-0.207,0.581-0.756,1-1.408,1C0.672,14,0,13.328,0,12.5S0.672,11,1.5,11   c0.652,0,1.202,0.419,1.408,1H4z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M9,11.439L12.539,15H11.06l-3.039-3H8V9.908C7.419,9.702,7,9.152,7,8.5C7,7.672,7.672,7,8.5,7   S10,7.672,10,8.5c0,0.652-0.419,1.202-1,1.408V11.439z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M12,11.189L15.811,15h-1.414l-3.396-3.396H11V6.811L9.077,4.884C8.899,4.958,8.705,5,8.5,5   C7.672,5,7,4.328,7,3.5S7.672,2,8.5,2S10,2.672,10,3.5c0,0.191-0.039,0.371-0.104,0.539L11.957,6H12V11.189z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M13,9.5C13,8.672,13.672,8,14.5,8S16,8.672,16,9.5S15.328,11,14.5,11S13,10.328,13,9.5z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
            { "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SystemDiagram/Design/Images/Document/LiveSystem_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M16,23.439L23.539,31H22.06l-7.039-7H15v-6.071c-0.861-0.223-1.5-0.998-1.5-1.929   c0-1.105,0.895-2,2-2s2,0.895,2,2c0,0.931-0.639,1.706-1.5,1.929V23.439z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M3,14.398L19.575,31h-1.48L2.042,15H2V5.929C1.139,5.706,0.5,4.931,0.5,4c0-1.105,0.895-2,2-2   s2,0.895,2,2c0,0.931-0.639,1.706-1.5,1.929V14.398z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M21,25.189L26.811,31h-1.414l-5.396-5.396H20V9.811l-4.057-4.063C15.661,5.9,15.343,5.989,15,5.989   c-1.105,0-2-0.906-2-2.011s0.895-2.022,2-2.022s2,0.851,2,1.956c0,0.398-0.119,0.677-0.319,0.989L20.957,9H21V25.189z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M8,23l8,8h-1.414l-7-7H4.429c-0.223,0.861-0.998,1.5-1.929,1.5c-1.105,0-2-0.895-2-2s0.895-2,2-2   c0.931,0,1.706,0.639,1.929,1.5H8z\"/>\r\n        <NineGridPath Color=\"#b2000000\" Data=\"F1 M32,22.896v1.414l-6.266-6.145c-0.317,0.211-0.817,0.334-1.226,0.334c-1.105,0-1.992-0.895-1.992-2   s0.911-2,2.016-2s2.031,0.895,2.031,2c0,0.332-0.026,0.64-0.169,0.915L32,22.896z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
            { "CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SystemDiagram/Design/Images/Document/placeholder.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABQAAAAUCAYAAACNiR0NAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAACVSURBVDhPrdVLDoAgDEVRdLEsis2qj1AChX5AbmIig55QJ14xxiccLIPfU47/SimFu7znw27tbAVxyx0UM+2GFUSrKMdQByIvOsPQACILlTA0BZGEahgSQcRRC0MqiAj1YMgEVzNBuhlfX0oF+ZoeVASlb2ahU1DCKA0dQAujJLQDvRg1Qyu4ilEcreAORrWzh38BIbx5GWO5IWAsDwAAAABJRU5ErkJggg==]]></CachedImage>" },
            { "CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SystemDiagram/Design/Images/Document/placeholder.png" },
            { "CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SystemDiagram/Design/Images/Document/placeholder.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABQAAAAUCAYAAACNiR0NAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAACVSURBVDhPrdVLDoAgDEVRdLEsis2qj1AChX5AbmIig55QJ14xxiccLIPfU47/SimFu7znw27tbAVxyx0UM+2GFUSrKMdQByIvOsPQACILlTA0BZGEahgSQcRRC0MqiAj1YMgEVzNBuhlfX0oF+ZoeVASlb2ahU1DCKA0dQAujJLQDvRg1Qyu4ilEcreAORrWzh38BIbx5GWO5IWAsDwAAAABJRU5ErkJggg==]]></CachedImage>" },
            { "CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/SystemDiagram/Design/Images/Document/placeholder.png" },
            { "PaletteImage", "" },
            { "PaletteImageResourcePath", (Object)(null) },
            { "UserCreatable", (Object)(false) },
            { "UserAddable", (Object)(NationalInstruments.Shell.UserAddableState.DefaultToUserCreatable) },
            { "UserCreatableAtReadiness", (Object)(NationalInstruments.Core.CodeReadiness.Release) },
            { "CreateNewCommandParent", (Object)(null) },
            { "ProvidesOverlayHelp", (Object)(true) },
            { "Localizable", (Object)(true) },
            { "Targetable", (Object)(true) },
            { "SingleThreaded", (Object)(false) },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.Design.LiveSystemDocumentType" }
        };

        // The dictionary goes in as the Metadata value of a d call alongside ContractName and
        // Accessors, so this export has the same three outer pairs as the type exports above.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", (Object)(33555810)))
        };
    }
}
