/*
 * Builds the composition export definitions for this assembly's parts. There is one static method
 * per exporting part or member, and each takes the part definition `origin` and returns a newly
 * allocated ExportDefinition array. Every entry comes from CachingStub0.CreateExportDefinition,
 * which is given `origin` plus a flat key/value description holding a ContractName, a Metadata
 * dictionary and an Accessors number, and for method exports also a MembertType of
 * MemberTypes.Method. The methods share no fields and need no call order: each call rebuilds its
 * arrays and dictionaries from literals. Many entries are tied to one model type name, which
 * recurs as ModelDefinitionType, BindsToModelDefinitionType or BindsToKeywords values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

/// <summary>
/// Holds no fields, so the result of a method depends only on its `origin` argument and the
/// literals inside it. Two calls to the same method return distinct arrays and distinct metadata
/// dictionaries, so changing one caller's result never affects another's.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// Returns three definitions in this order. The first is the DspDiagramModel type export,
    /// created NonShared. The next two are method exports under the ExportDefinitionFactory and
    /// XmlParserFactoryMethod contracts. Those two receive identical six-pair metadata and the same
    /// Accessors number, so they describe one member under two contract names. A change to one,
    /// such as a new XmlLocalName, has to be copied to the other or the two contracts will
    /// disagree.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cs(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        // Across this file, the helper letter on StandardDictionaryGeneratorStub matches how many
        // key/value pairs a call passes: b one, c two, d three, e four, f five, g six and j nine.
        // Keys and values alternate, so adding or removing a pair means switching to the letter
        // used elsewhere for the new count. Here the outer description for the first entry has
        // three pairs with no MembertType, while the two method entries use four pairs because
        // MembertType is added.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554436)),
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.g("ModelDefinitionType", "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel", "StaticBindingKeywords", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DspMoc" }, "XmlLocalName", new string[] { "DspDiagramModel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100663310)),
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.g("ModelDefinitionType", "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel", "StaticBindingKeywords", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DspMoc" }, "XmlLocalName", new string[] { "DspDiagramModel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100663310))
        };
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory whose metadata names one provided interface,
    /// IProvideNameScopingInfo, and ties it to the DspDiagramModel type name through
    /// BindsToModelDefinitionType. em passes exactly the same contract and metadata, and only the
    /// Accessors number differs (33554439 here against 33554650 there), so the two parts can only
    /// be told apart by that number.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ct(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        // Both list-valued keys, ProvidedInterface and BindsToModelDefinitionType, are
        // single-element string arrays rather than bare strings, and the other envoy factories in
        // this file follow that shape. Passing a plain string instead would change the runtime
        // type stored under the key for anything that reads it as an array.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IProvideNameScopingInfo" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554439))
        };
    }
    /// <summary>
    /// Exports IProvidePresentationResources with DictionaryType set to the DspDiagramControl type
    /// name and PresentationTypes explicitly null. The key is present with a null value, which a
    /// dictionary lookup sees differently from a missing key. fh builds the same description apart
    /// from its Accessors number (33554440 here, 33554749 there).
    /// </summary>
    internal static IEnumerable<ExportDefinition> cu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvidePresentationResources", "Metadata", StandardDictionaryGeneratorStub.d("DictionaryType", "NationalInstruments.Restricted.MultirateDiagram.Editor.View.DspDiagramControl", "PresentationTypes", null, "ExportTypeIdentity", "NationalInstruments.Shell.IProvidePresentationResources"), "Accessors", 33554440))
        };
    }
    /// <summary>
    /// Exports an ICatalogItemExport entry whose item and kind names are the same identifier string
    /// used as FullyQualifiedKindName in cw and as FullyQualifiedCatalogItemName in cy.
    /// AccessModifier is a cast of the integer literal 1 to CatalogAccessModifier, so its meaning
    /// comes from that enum's declaration. ErrorMessage is null.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        // Keys, Types and SerializedValues are parallel jagged arrays, each holding one inner
        // array of three items, and position i in each inner array describes one setting. For
        // example, position 0 pairs the ModelDefinitionTypeLocalName key with typeof(string) and
        // the DspDiagramModel type name. Position 2 pairs AlwaysCreateProcess with typeof(bool)
        // and the text "False". If a key is added to one inner array, the matching type and value
        // must be added at the same index in the other two.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Dsp}Process.Dspd", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Dsp}Process.Dspd", "AccessModifier", (global::NationalInstruments.SourceModel.CatalogAccessModifier)1, "ErrorMessage", null, "Keys", new IEnumerable<string>[] { new string[] { "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess" } }, "Types", new IEnumerable<Type>[] { new Type[] { typeof(string), typeof(string), typeof(bool) } }, "SerializedValues", new IEnumerable<string>[] { new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel", "Function.gmrd", "False" } }, "MetadataErrorMessages", new string[] { "" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554442))
        };
    }
    /// <summary>
    /// Exports a Kind definition that names its own fully qualified kind and a base kind from
    /// another namespace. IsAbstract is stored as a boxed bool false and ErrorMessage as null. The
    /// kind name string matches the one in cv and cy, so renaming it here without renaming it there
    /// leaves the three definitions naming different kinds.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Dsp}Process.Dspd", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software", "IsAbstract", false, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554443))
        };
    }
    /// <summary>
    /// Exports an INamespaceSchema for one schema namespace, with a SchemaVersion string and
    /// CreationPolicy Shared. cz passes the same SchemaVersion text for a second namespace, while
    /// fw carries a different version for the diagram XML namespace used by the parser exports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Dsp", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554444))
        };
    }
    /// <summary>
    /// Exports ICatalogItemDisplayInfo using a metadata dictionary built up front rather than
    /// through a helper, because it has 25 entries and the largest helper seen here takes nine
    /// pairs. DisplayName, ShortName and Tooltip hold the same localized text, and
    /// FullyQualifiedCatalogItemName ties this entry to the kind in cw and the catalog item in cv.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cy(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        // The capacity of 25 equals the number of initializer entries, so the dictionary is filled
        // without growing. The collection initializer calls Add, which throws ArgumentException if
        // a key is repeated, so a duplicated key makes this method throw when it is called rather
        // than silently overwriting a value. Weight 0.5 is boxed as a double; replacing it with an
        // integer literal such as 1 would box an int, and a reader that unboxes to double would
        // then throw InvalidCastException.
        Dictionary<string, object> metadata = new Dictionary<string, object>(25)
        {
            { "ErrorMessage", null },
            { "DisplayName", "マルチレートデータフロー" },
            { "ShortName", "マルチレートデータフロー" },
            { "Synonyms", new string[0] },
            { "Tooltip", "マルチレートデータフロー" },
            { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
            { "DisplayNameResourceKey", null },
            { "TooltipResourceKey", null },
            { "ShortNameResourceKey", null },
            { "SynonymResourceKeys", null },
            { "FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Dsp}Process.Dspd" },
            { "IconViewIconPath", null },
            { "LargeIconPath", null },
            { "PaletteIconPath", null },
            { "PartsViewIconPath", null },
            { "SmallIconPath", null },
            { "Weight", 0.5 },
            { "ModelDefinitionTypeLocalName", "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" },
            { "ModelDefinitionTypeNamespace", null },
            { "ContextHelpDomain", null },
            { "ContextHelpId", null },
            { "ContextHelpMoc", null },
            { "ContextHelpDifferentiator", null },
            { "ExampleIdentifier", null },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
        };
        // The prebuilt dictionary becomes the Metadata value of a three-pair description, and its
        // ExportTypeIdentity entry repeats the ContractName string.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33554445))
        };
    }
    /// <summary>
    /// Exports a second INamespaceSchema that differs from cx only in NamespaceName and Accessors
    /// (33554446 here, 33554444 there). Both are Shared and use the same SchemaVersion text.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Dsp/SystemDiagram", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554446))
        };
    }
    /// <summary>
    /// Exports IProcessServiceBuilder, Shared, for one associated namespace, with
    /// IsRestrictedToInternalNamespaces boxed as false. db passes the same contract and metadata,
    /// differing only in Accessors (33554449 against 33554450).
    /// </summary>
    internal static IEnumerable<ExportDefinition> da(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        // AssociatedNamespaces is a one-element string array, so a second namespace would be added
        // as another array element rather than as a second key.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/SystemDesigner/Dsp" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554449))
        };
    }
    /// <summary>
    /// Identical to da apart from the Accessors number. Which of the two parts is meant is told
    /// only by that number.
    /// </summary>
    internal static IEnumerable<ExportDefinition> db(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/SystemDesigner/Dsp" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554450))
        };
    }
    /// <summary>
    /// Exports the AssemblyLicense contract with the smallest description in the file. Its metadata
    /// has the single ExportTypeIdentity pair, built through the one-pair helper, and it has no
    /// CreationPolicy key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.MultirateDiagram.AssemblyLicense", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.AssemblyLicense"), "Accessors", 33554451))
        };
    }
    /// <summary>
    /// Exports IAlgorithmIntegrationNodeTemplateProviderForPalette with CreationPolicy Shared. The
    /// metadata has two pairs, the type identity and the policy, with nothing binding it to a model
    /// type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Fpga.Design.IAlgorithmIntegrationNodeTemplateProviderForPalette", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Fpga.Design.IAlgorithmIntegrationNodeTemplateProviderForPalette", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554469))
        };
    }
    /// <summary>
    /// Exports ITclResultCache, Shared, with the same two-pair shape as dd. Only the contract
    /// string and the Accessors number differ.
    /// </summary>
    internal static IEnumerable<ExportDefinition> de(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support.ITclResultCache", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support.ITclResultCache", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554540))
        };
    }
    /// <summary>
    /// Starts a run of method exports under XmlParserFactoryMethod, each keyed by one XmlLocalName
    /// plus the diagram XML namespace. Their four-pair descriptions add MembertType Method, and
    /// their metadata has three pairs with no CreationPolicy, unlike the parser entry in cs. This
    /// one maps the XilinxFir local name to a factory whose identity string sits under a CoreGen
    /// FIR actor namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> df(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        // The ExportTypeIdentity pattern is a type name followed by an IElementCreateInfo
        // parameter in parentheses. Across these parser entries the type normally matches
        // XmlLocalName, with exceptions in eh, fv, eu, ex and ez.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "XilinxFir" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FIR.XilinxFir(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664073))
        };
    }
    /// <summary>
    /// Maps the XilinxFFT local name to the FFT actor type. The Accessors number here (100664314)
    /// is different from the one in df, as it is for every parser entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "XilinxFFT" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT.XilinxFFT(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664314))
        };
    }
    /// <summary>
    /// Maps XilinxDft to the DFT actor type. Only the local name, the identity string and Accessors
    /// differ from the neighbouring entries.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "XilinxDft" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DFT.XilinxDft(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664435))
        };
    }
    /// <summary>
    /// Maps XilinxDDS to the DDS actor type. This is the last of the entries whose identity strings
    /// sit under the CoreGen actor namespaces; the following parser entries point at SourceModel
    /// types.
    /// </summary>
    internal static IEnumerable<ExportDefinition> di(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "XilinxDDS" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS.XilinxDDS(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664502))
        };
    }
    /// <summary>
    /// Maps the DebugProxy local name to the SourceModel DebugProxy type. dk registers
    /// StepOutDebugProxy separately, so each name resolves to its own factory.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "DebugProxy" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.DebugProxy(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664625))
        };
    }
    /// <summary>
    /// Maps StepOutDebugProxy to the type of the same name. It has the same metadata shape as dj,
    /// with a different local name and Accessors number.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "StepOutDebugProxy" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.StepOutDebugProxy(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664640))
        };
    }
    /// <summary>
    /// Maps ParameterToData to the matching SourceModel type. No metadata key here links it to
    /// ParameterPort or DataPort; each local name stands alone.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ParameterToData" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.ParameterToData(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664649))
        };
    }
    /// <summary>
    /// Maps Aggregate to its type. Its counterpart local name Disaggregate is registered separately
    /// in dv.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Aggregate" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.Aggregate(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664703))
        };
    }
    /// <summary>
    /// Maps AlgorithmIntegrationNode to its type. This parser entry has no link in metadata to the
    /// template provider exported by dd.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "AlgorithmIntegrationNode" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.AlgorithmIntegrationNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664716))
        };
    }
    /// <summary>
    /// Maps BitSlice to the matching SourceModel type. The local-name strings must match element
    /// names exactly, since the metadata carries them as plain strings with no other key to match
    /// on.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "BitSlice" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.BitSlice(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664749))
        };
    }
    /// <summary>
    /// Maps Counter to its type, with the same three-pair metadata as its neighbours.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Counter" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.Counter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664761))
        };
    }
    /// <summary>
    /// Maps ArrayToStream to its type. The reverse conversion, StreamToArray, is a separate entry
    /// in ei.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ArrayToStream" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.ArrayToStream(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664794))
        };
    }
    /// <summary>
    /// Maps DataInitialization to its type. ed registers the parallel ParameterInitialization name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ds(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "DataInitialization" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.DataInitialization(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664803))
        };
    }
    /// <summary>
    /// Maps DataPort to its type. ee registers ParameterPort the same way.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dt(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "DataPort" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.DataPort(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664863))
        };
    }
    /// <summary>
    /// Maps DataProbe to its type. el registers MultirateProbe under its own local name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> du(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "DataProbe" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.DataProbe(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664877))
        };
    }
    /// <summary>
    /// Maps Disaggregate to its type, the counterpart of Aggregate in dm.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Disaggregate" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.Disaggregate(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664920))
        };
    }
    /// <summary>
    /// Maps DistributeStream to its type. Only the name, identity and Accessors change from the
    /// entries around it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "DistributeStream" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.DistributeStream(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664935))
        };
    }
    /// <summary>
    /// Maps Downsample to its type. ek registers Upsample.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Downsample" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.Downsample(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664965))
        };
    }
    /// <summary>
    /// Maps IndexStream to its type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dy(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "IndexStream" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.IndexStream(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664990))
        };
    }
    /// <summary>
    /// Maps InterleaveStream to its type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "InterleaveStream" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.InterleaveStream(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100664997))
        };
    }
    /// <summary>
    /// Maps LookupTable to its type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ea(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "LookupTable" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.LookupTable(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665030))
        };
    }
    /// <summary>
    /// Maps Mux to its type. The local name is the shortest here, and the lookup strings are used
    /// verbatim with no case folding in this file.
    /// </summary>
    internal static IEnumerable<ExportDefinition> eb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Mux" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.Mux(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665050))
        };
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory whose ProvidedInterface array has two entries, a numeric
    /// profiling service and IBindOnTargetedService, bound to the DspDiagramModel type name.
    /// ImmediateBind is a one-element bool array holding true. The same array shape appears in es,
    /// et, ev, ew, ey and ft.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ec(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.INumericProfilingService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554633))
        };
    }
    /// <summary>
    /// Maps ParameterInitialization to its type, alongside DataInitialization in ds.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ed(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ParameterInitialization" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.ParameterInitialization(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665071))
        };
    }
    /// <summary>
    /// Maps ParameterPort to its type, alongside DataPort in dt.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ee(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ParameterPort" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.ParameterPort(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665090))
        };
    }
    /// <summary>
    /// Maps StreamConstant to its type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ef(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "StreamConstant" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.StreamConstant(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665194))
        };
    }
    /// <summary>
    /// Maps StreamMaxAndMin to its type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> eg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "StreamMaxAndMin" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.StreamMaxAndMin(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665242))
        };
    }
    /// <summary>
    /// Maps the StreamSubset local name to a factory whose ExportTypeIdentity names the base
    /// Element type rather than a type called StreamSubset. fv does the same for SimulationOptions,
    /// so the identity string alone does not tell these two entries apart; XmlLocalName and
    /// Accessors do.
    /// </summary>
    internal static IEnumerable<ExportDefinition> eh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "StreamSubset" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665252))
        };
    }
    /// <summary>
    /// Maps StreamToArray to its type, the reverse of ArrayToStream in dr.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ei(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "StreamToArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.StreamToArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665285))
        };
    }
    /// <summary>
    /// Maps ReverseStream to its type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ej(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ReverseStream" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.ReverseStream(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665302))
        };
    }
    /// <summary>
    /// Maps Upsample to its type, the counterpart of Downsample in dx.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ek(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Upsample" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.Upsample(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665316))
        };
    }
    /// <summary>
    /// Maps MultirateProbe to its type, separate from DataProbe in du.
    /// </summary>
    internal static IEnumerable<ExportDefinition> el(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "MultirateProbe" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.MultirateProbe(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665345))
        };
    }
    /// <summary>
    /// Same contract and metadata as ct: one IProvideNameScopingInfo interface bound to the
    /// DspDiagramModel type name. Only Accessors (33554650) tells it apart from ct.
    /// </summary>
    internal static IEnumerable<ExportDefinition> em(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IProvideNameScopingInfo" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554650))
        };
    }
    /// <summary>
    /// Maps DspMethodCall to its type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> en(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "DspMethodCall" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.DspMethodCall(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665389))
        };
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory offering three interfaces: project item info, merge script
    /// data and project item context menu items. They are bound to the DspDiagramModel type name
    /// with no ImmediateBind key, so it uses the three-pair metadata helper.
    /// </summary>
    internal static IEnumerable<ExportDefinition> eo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.ProjectExplorer.IProjectItemInfo", "NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData", "NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554656))
        };
    }
    /// <summary>
    /// Maps Delay to its type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ep(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Delay" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.Delay(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665458))
        };
    }
    /// <summary>
    /// Maps the DspDiagram local name to its type. This is separate from the DspDiagramModel local
    /// name, which cs registers along with model-type and binding-keyword metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> eq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "DspDiagram" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.DspDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665481))
        };
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory for ICreateItemsInScopeRules that binds through
    /// BindsToKeywords with the value AnyTarget instead of BindsToModelDefinitionType. It is one of
    /// two envoy factories here keyed by keyword; the other is ft.
    /// </summary>
    internal static IEnumerable<ExportDefinition> er(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.ICreateItemsInScopeRules" }, "BindsToKeywords", new string[] { "AnyTarget" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554661))
        };
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory whose first ProvidedInterface element is a single string of
    /// three comma-separated type names, a debug service, IModelObserver and EnvoyService. The
    /// second element is IBindOnTargetedService. Commas group names inside one array element, while
    /// separate elements stay separate, so moving a name between the two forms changes the array
    /// length.
    /// </summary>
    internal static IEnumerable<ExportDefinition> es(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.MocCommon.Execution.DebugService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554662))
        };
    }
    /// <summary>
    /// Same shape as es: the first ProvidedInterface element lists three comma-separated names,
    /// function execution, execution and document locking, followed by IBindOnTargetedService, with
    /// ImmediateBind true and binding to the DspDiagramModel type name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> et(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Compiler.IFunctionExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554665))
        };
    }
    /// <summary>
    /// Maps the SubdiagramDefinitionCache local name to a factory identified by the shared
    /// FunctionDefinitionSignatureCache type. ex and ez register two more local names with the same
    /// identity string, so three element names share it and differ only in XmlLocalName and
    /// Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> eu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "SubdiagramDefinitionCache" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.MocCommon.SourceModel.FunctionDefinitionSignatureCache(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665519))
        };
    }
    /// <summary>
    /// Exports the largest IEnvoyServiceFactory description in the file, with four
    /// ProvidedInterface elements. The second is one long comma-separated list of service and
    /// interface names, and the last is IBindOnLoadedService. ImmediateBind and
    /// MustSignalModelLoadedFromUIThread are each one-element bool arrays holding true, which is
    /// why five metadata pairs are passed. ew and ey follow the same four-element pattern with
    /// different first entries.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ev(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.Restricted.MultirateDiagram.Services.SubdiagramCallService,NationalInstruments.SourceModel.IDependencyTargetExport,NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IParameterValueProvider,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.PanelCommon.SourceModel.ICreateControls,NationalInstruments.MocCommon.SourceModel.ICreateLiteral,NationalInstruments.SourceModel.IParameterUnitAnnotationProvider,NationalInstruments.Restricted.MultirateDiagram.SourceModel.ISubdiagramTarget,NationalInstruments.Restricted.MultirateDiagram.Services.BasicDspMethodCallService,NationalInstruments.VI.SourceModel.FunctionDefinitionSignatureCacheService,NationalInstruments.MocCommon.SourceModel.MocCommonFunctionSignatureCacheService,NationalInstruments.SourceModel.FunctionSignatureCacheService,NationalInstruments.SourceModel.BasicCacheService,NationalInstruments.SourceModel.MethodCallTargetService,NationalInstruments.SourceModel.Envoys.DependencyTargetExportService,NationalInstruments.SourceModel.Envoys.TransactionStateChangedEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.Restricted.MultirateDiagram.SourceModel.ISubdiagramTarget,NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ImmediateBind", new bool[] { true }, "MustSignalModelLoadedFromUIThread", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554669))
        };
    }
    /// <summary>
    /// Parallels ev and ey: four ProvidedInterface elements, starting with an FPGA integration node
    /// target grouped with IMethodCallTarget and IDependencyTargetExport and ending with
    /// IBindOnLoadedService, plus ImmediateBind and MustSignalModelLoadedFromUIThread set to true.
    /// ex supplies the matching definition cache local name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ew(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[] { "NationalInstruments.VI.SourceModel.IFpgaDspIntegrationNodeTarget,NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ImmediateBind", new bool[] { true }, "MustSignalModelLoadedFromUIThread", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554673))
        };
    }
    /// <summary>
    /// Maps FpgaDspIntegrationNodeDefinitionCache to the shared FunctionDefinitionSignatureCache
    /// identity, like eu and ez.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ex(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "FpgaDspIntegrationNodeDefinitionCache" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.MocCommon.SourceModel.FunctionDefinitionSignatureCache(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665563))
        };
    }
    /// <summary>
    /// Mirrors ew for the host side: the first ProvidedInterface element names
    /// IHostDspIntegrationNodeTarget instead of the FPGA target. The other three elements and both
    /// bool arrays match ew. ez supplies the matching host cache local name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ey(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[] { "NationalInstruments.VI.SourceModel.IHostDspIntegrationNodeTarget,NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ImmediateBind", new bool[] { true }, "MustSignalModelLoadedFromUIThread", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554676))
        };
    }
    /// <summary>
    /// Maps HostDspIntegrationNodeDefinitionCache to the shared FunctionDefinitionSignatureCache
    /// identity. It is the third local name using that identity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ez(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "HostDspIntegrationNodeDefinitionCache" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.MocCommon.SourceModel.FunctionDefinitionSignatureCache(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665578))
        };
    }
    /// <summary>
    /// Exports IAssemblyResources naming the assembly and giving ProvidedResourcesPrefix as an
    /// empty string. Unlike the entries that store null, this one stores a string value for the
    /// key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fa(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IAssemblyResources", "Metadata", StandardDictionaryGeneratorStub.d("AssemblyName", "NationalInstruments.LabVIEW.DspDiagram", "ProvidedResourcesPrefix", "", "ExportTypeIdentity", "NationalInstruments.Core.IAssemblyResources"), "Accessors", 33554681))
        };
    }
    /// <summary>
    /// Exports IToolWindowType with a 12-entry metadata dictionary built up front, more pairs than
    /// any helper here takes. UniqueID holds a GUID string that identifies this window type, and
    /// Name and MenuName hold the same localized text.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        // The capacity of 12 equals the entry count, and a repeated key would make Add throw
        // ArgumentException. DefaultCreationTime, DefaultCreationMode, DefaultLocation and
        // VisibleInApplicationMenu are casts of integer literals to Shell enums, so their meaning
        // comes from those enums' declarations. Weight 0.6 is boxed as a double, and
        // LargeImagePath and AssociatedDocumentType are empty strings rather than null.
        Dictionary<string, object> metadata = new Dictionary<string, object>(12)
        {
            { "UniqueID", "{FD370265-A90E-4F0E-9153-79C0D4335AE4}" },
            { "Name", "スケジュール" },
            { "MenuName", "スケジュール" },
            { "SmallImagePath", "pack://application:,,,/NationalInstruments.LabVIEW.DspDiagram;component/Editor/Resources/Schedule_16x16.png" },
            { "LargeImagePath", "" },
            { "DefaultCreationTime", (global::NationalInstruments.Shell.ToolWindowCreationTime)3 },
            { "DefaultCreationMode", (global::NationalInstruments.Shell.ToolWindowCreationMode)1 },
            { "DefaultLocation", (global::NationalInstruments.Shell.ToolWindowLocation)4 },
            { "AssociatedDocumentType", "" },
            { "Weight", 0.6 },
            { "VisibleInApplicationMenu", (global::NationalInstruments.Shell.VisibilityOption)2 },
            { "ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType" }
        };
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", metadata, "Accessors", 33554682))
        };
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory providing IInteractiveRunPreparationService, bound to the
    /// DspDiagramModel type name. It has no ImmediateBind key, unlike the execution-related factory
    /// in et.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.Compiler.IInteractiveRunPreparationService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554699))
        };
    }
    /// <summary>
    /// Exports IDataViewFactory with the Identifier MultirateGraphProbeFactory. It places the
    /// DspDiagramModel type name under BindsToKeywords rather than BindsToModelDefinitionType, so
    /// it is matched by keyword, as the palette and search entries below are.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.d("Identifier", "MultirateGraphProbeFactory", "BindsToKeywords", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", 33554702))
        };
    }
    /// <summary>
    /// Returns two entries built from identical arguments: IProvideViewModels for the
    /// DspDiagramControl type name, with an empty PresentationTypes string, the UserSettings
    /// keyword, NonShared policy and the same Accessors number. The array therefore has length two
    /// although the two entries do not differ. Deleting one changes how many definitions this
    /// method returns.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fe(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.f("DiagramType", "NationalInstruments.Restricted.MultirateDiagram.Editor.View.DspDiagramControl", "PresentationTypes", "", "BindsToKeywords", new string[] { "UserSettings" }, "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554736)),
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.f("DiagramType", "NationalInstruments.Restricted.MultirateDiagram.Editor.View.DspDiagramControl", "PresentationTypes", "", "BindsToKeywords", new string[] { "UserSettings" }, "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554736))
        };
    }
    /// <summary>
    /// Exports IContextHelpContentProvider with only the ExportTypeIdentity pair, the same minimal
    /// shape as dc.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ff(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.IContextHelpContentProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ContextualHelp.IContextHelpContentProvider"), "Accessors", 33554743))
        };
    }
    /// <summary>
    /// Exports IPushCommandContent bound through BindsToKeywords to two control type names, the
    /// DspDiagramControl and a VI diagram control, so one export is keyed to both. No
    /// CreationPolicy key is given.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[] { "NationalInstruments.Restricted.MultirateDiagram.Editor.View.DspDiagramControl", "NationalInstruments.VI.Design.VIDiagramControl" }, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554744))
        };
    }
    /// <summary>
    /// Same description as cu, IProvidePresentationResources for DspDiagramControl with
    /// PresentationTypes null, differing only in Accessors (33554749).
    /// </summary>
    internal static IEnumerable<ExportDefinition> fh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvidePresentationResources", "Metadata", StandardDictionaryGeneratorStub.d("DictionaryType", "NationalInstruments.Restricted.MultirateDiagram.Editor.View.DspDiagramControl", "PresentationTypes", null, "ExportTypeIdentity", "NationalInstruments.Shell.IProvidePresentationResources"), "Accessors", 33554749))
        };
    }
    /// <summary>
    /// Exports the DspDiagramDocument contract with CreationPolicy NonShared, using the two-pair
    /// helper for identity and policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fi(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.MultirateDiagram.Editor.Core.DspDiagramDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.Editor.Core.DspDiagramDocument", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554750))
        };
    }
    /// <summary>
    /// Exports a document and file type entry whose 34-entry metadata describes the diagram
    /// document. It includes the DspDiagramModel type name, the file extension (the same one that
    /// ends the serialized value in cv), localized names, editing and creation flags, and image
    /// data. The contract string is ExportDocumentAndFileTypeKey while ExportTypeIdentity names
    /// DspDiagramDocumentType, so unlike most entries here the two differ.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        // The capacity of 34 equals the entry count, and a repeated key would make Add throw
        // ArgumentException. FileDescription and CommandLineArguments contain composite-format
        // placeholders, so if they are formatted with String.Format they need two and one
        // arguments respectively, and a missing argument throws FormatException.
        // RelativeImportance 0.11 is boxed as a double, and the CodeReadiness and UserAddableState
        // values are casts of the literal 0.
        Dictionary<string, object> metadata = new Dictionary<string, object>(34)
        {
            { "Name", "マルチレートデータフロー" },
            { "MenuName", "マルチレートデータフロー(_M)" },
            { "ModelDefinitionType", "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" },
            { "RelativeImportance", 0.11 },
            { "FileAssociationIcon", "Icons/NationalInstruments.LabVIEW.DspDiagram.ico" },
            { "FileExtension", ".gmrd" },
            { "FileExtensionName", "" },
            { "FileDescription", "{0} for {1}" },
            { "DynamicFileTypeSupport", false },
            { "DefaultFileName", "関数" },
            { "Zipped", false },
            { "RegistersFileExtension", true },
            { "RegisterAsDefaultEditor", true },
            { "CommandLineArguments", "openDocument {0}" },
            { "AutoCreatesProject", false },
            { "CanEditInProject", true },
            { "CanEditInProjectAtReadiness", (global::NationalInstruments.Core.CodeReadiness)0 },
            { "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.DspDiagram, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Editor/Resources/ProjectItem_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAACjSURBVDhPrZJNFkAwDITLCTiSU1lY0IWFW7kRN2CSpl5K6/97z8skdOio+Uom9UDddB1K6zpjh577A7nUACwuUPxiQuuAqMETogb43BnFuo7R+l+2EGOhYbZQA50Mm29IaBNpRYmLZ2SQ+iu3DIDWnpKy4hBJoAShyeyS5N4IncHpFjx+AajwwKgNeBrh0UEiQ/US5vNJ3D5t73wD3qbotxizAt9XRvTA3irBAAAAAElFTkSuQmCC]]></CachedImage>" },
            { "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.DspDiagram, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Editor/Resources/ProjectItem_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxMAAAsTAQCanBgAAAHASURBVFhH7ZbNTcNAEIUN4sYlJdABSDQQSggVhA7gxAEJIiQOnEgHhAZCCUkJoQLoIHQQ3lvPOGt71/uTWLnwSSPPruXM8+6bdY4K4Xn+tZF0H0wfr8/vJO+kKeCqHGUzRDyVaTGDiBvJvdQE4IFqnAN+Y4DLGjFDjHkNiTiWazL3D5MB4kyGBhT7lfQDwcJjiHo3Mx6SBUjhBVK+6TdzzpmbFhDDVQiKyFmBTwT3WmHOuRYxInIE2MWVoWsVSEhEtgcc2AIWKLbRwFgLU8Sb5IYTuaawRDRXYfn6Mvlhgjd2dhIKU+Atgm1anRHeFRCz1VwujBAUoTDnXCfSIdNytKV1Dshe2kYzBfCG2mI7oXVk6FyBKJdDKI3nNV8sLgGxLudZwLgwo0xSuiDpTSkY4fJQDZcA22BK5fIQUjh4UiouAVkut4g+KUnrHBC37/JZ9nrI1UleD+CBvbjcwvk7XSbMdXmSh1K6IJYkD+V8CzpJ9VAfK2CI9VBvAkCUh/oUEMXBBbg+x3qQcPkI/zysyrRGzv3V6eVoHfoc694p/Aulc3YoKfdbfjj4FlRwCyTtlWad/y6odYGkvbPtgqL4A6+mx1mxtfN6AAAAAElFTkSuQmCC]]></CachedImage>" },
            { "CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.DspDiagram, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Editor/Resources/NewDiagram_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACjSURBVDhPrZJNFkAwDITLCTiSU1lY0IWFW7kRN2CSpl5K6/97z8skdOio+Uom9UDddB1K6zpjh577A7nUACwuUPxiQuuAqMETogb43BnFuo7R+l+2EGOhYbZQA50Mm29IaBNpRYmLZ2SQ+iu3DIDWnpKy4hBJoAShyeyS5N4IncHpFjx+AajwwKgNeBrh0UEiQ/US5vNJ3D5t73wD3qbotxizAt9XRvTA3irBAAAAAElFTkSuQmCC]]></CachedImage>" },
            { "CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.LabVIEW.DspDiagram, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Editor/Resources/NewDiagram_16x16.png" },
            { "CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.DspDiagram, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Editor/Resources/NewDiagram_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxMAAAsTAQCanBgAAAIRSURBVFhH7VQ7TsNAFDQWEp8q3CAdoiJwAEguALFET3KDUFFQxBQUVIQTwAGQiLhAAgcgUFIRRIsUVyAEIsxsNpEx610v2SgNI43es+P4zZu3z14awovbE5lOFL6MKtQgIi/ziWEkAMUqYFHmIgKjazAUdxxjRkYWYbePYBuMwLLMu2AFDMKd9SaiU4wEEBBxhsBiSbRRvCRzpxACUDiHQLu3QaUA8JTxrXPF53ZBOqRCdHwULsncCF923QMvQVVxgkX5e29hbWsb3EMegBxVEmzG2z8IC+LKAB/WVhGpmC88500F6EDw/nATwIEIbOGagkSxFLSyiBBbABGR6YChaP7rNWLRGphlPSnOKCK+hnwpR8Buh2IY6UpxfqVEu1WW62AUEV9DFu/CiTZyzpw2V9H56tzyxrW/mCsg50ryzGiBQ/hju3RIfRAi+h/P98HnyxNtZ+fcggbYAf/yhVRuh+5T3EDxTZnTyjrID5XtGIZQHthUARgFV018imPgS+LzvAO5PSRza+gcIExrdAhbmyTzwS07mARMHNrTivXpyzQNtH3YOc+I1jHVdtg6kJw5C3JLSNO4lLAV8Gvm7ErVWVa4PgPWWzErY1bUcS5kKmaehHCIiXyOo9HC1oGxZ56E9QgMM6dDZZL54JYers+AtUOuBVhvhXMBtrD6Etp0RmT5v5WAcaESMPUR/AuYMjzvGy/Uw8zSalmpAAAAAElFTkSuQmCC]]></CachedImage>" },
            { "CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.LabVIEW.DspDiagram, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Editor/Resources/NewDiagram_32x32.png" },
            { "PaletteImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.DspDiagram, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Editor/PaletteResources/NewDiagram_40x40.xml\"><![CDATA[\uFEFF<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M8.5,34.5L8.5,31.5L10.5,31.5L10.5,25.5L14.5,25.5L14.5,31.5L17.5,31.5L17.5,17.5L21.5,17.5L21.5,31.5L24.5,31.5L24.5,28.5L28.5,28.5L28.5,31.5L30.5,31.5L30.5,34.5 L8.5,34.5z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M21,18v14h4v-3h3v3h2v2H9v-2h2v-6h3v6h4V18H21 M22,17h-1h-3h-1v1v13h-2v-5v-1h-1h-3h-1v1v5H9H8v1     v2v1h1h21h1v-1v-2v-1h-1h-1v-2v-1h-1h-3h-1v1v2h-2V18V17L22,17z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M12.5,24.7c-1.93,0-3.5-1.57-3.5-3.5s1.57-3.5,3.5-3.5s3.5,1.57,3.5,3.5S14.43,24.7,12.5,24.7z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M12.5,18.2c1.657,0,3,1.343,3,3s-1.343,3-3,3s-3-1.343-3-3S10.843,18.2,12.5,18.2 M12.5,17.2     c-2.206,0-4,1.794-4,4s1.794,4,4,4s4-1.794,4-4S14.706,17.2,12.5,17.2L12.5,17.2z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M19.499,16.8c-1.93,0-3.5-1.57-3.5-3.5s1.57-3.5,3.5-3.5s3.5,1.57,3.5,3.5     S21.429,16.8,19.499,16.8z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M19.499,10.3c1.657,0,3,1.343,3,3s-1.343,3-3,3s-3-1.343-3-3S17.842,10.3,19.499,10.3 M19.499,9.3     c-2.206,0-4,1.794-4,4s1.794,4,4,4s4-1.794,4-4S21.704,9.3,19.499,9.3L19.499,9.3z\"/>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M26.499,27.916c-1.93,0-3.5-1.57-3.5-3.5s1.57-3.5,3.5-3.5s3.5,1.57,3.5,3.5     S28.429,27.916,26.499,27.916z\"/>\r\n        <NineGridPath Color=\"#FFFFFFFF\" Data=\"F1 M26.499,21.416c1.657,0,3,1.343,3,3s-1.343,3-3,3s-3-1.343-3-3S24.842,21.416,26.499,21.416      M26.499,20.416c-2.206,0-4,1.794-4,4s1.794,4,4,4s4-1.794,4-4S28.704,20.416,26.499,20.416L26.499,20.416z\"/>\r\n        <NineGridPath Color=\"#FF4686B9\" Data=\"F1 M38.557,28.987 h0v0h-0v-0z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
            { "PaletteImageResourcePath", "pack://application:,,,/NationalInstruments.LabVIEW.DspDiagram, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Editor/PaletteResources/NewDiagram_40x40.xml" },
            { "UserCreatable", true },
            { "UserAddable", (global::NationalInstruments.Shell.UserAddableState)0 },
            { "UserCreatableAtReadiness", (global::NationalInstruments.Core.CodeReadiness)0 },
            { "CreateNewCommandParent", null },
            { "ProvidesOverlayHelp", true },
            { "Localizable", true },
            { "Targetable", true },
            { "SingleThreaded", false },
            { "ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.Editor.Core.DspDiagramDocumentType" }
        };
        // The prebuilt dictionary goes in as the Metadata value of a three-pair description with
        // Accessors 33554752.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", 33554752))
        };
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory whose single ProvidedInterface element names a palette
    /// content generator and EnvoyService as one comma-separated string, bound to the
    /// DspDiagramModel type name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.MocCommon.SourceModel.ComponentItemPaletteContentGenerator,NationalInstruments.SourceModel.Envoys.EnvoyService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554806))
        };
    }
    /// <summary>
    /// Exports an IPaletteLoader for the PaletteEditor identifier that lists RealTime and SCL under
    /// ExcludedIfKeywords, and has no BindsToKeywords or CreationPolicy key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "PaletteEditor", "ExcludedIfKeywords", new string[] { "RealTime", "SCL" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader"), "Accessors", 33554807))
        };
    }
    /// <summary>
    /// Exports an IPaletteLoader for the DspDiagram palette identifier, Shared. fn is identical
    /// apart from Accessors (33554808 here, 33554810 there), and fo adds a Modes keyword to the
    /// same identifier.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "DspDiagram", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554808))
        };
    }
    /// <summary>
    /// Same contract and metadata as fm, so the two loaders for the DspDiagram identifier can only
    /// be told apart by Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "DspDiagram", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554810))
        };
    }
    /// <summary>
    /// Third IPaletteLoader for the DspDiagram identifier. It differs from fm and fn by adding
    /// BindsToKeywords Modes, which moves it to the four-pair helper.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "DspDiagram", "BindsToKeywords", new string[] { "Modes" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554811))
        };
    }
    /// <summary>
    /// Exports an IPaletteType whose PaletteIdentifier matches the three DspDiagram loaders. It is
    /// bound to the NativeTarget and Fpga keywords and excluded on RealTime, with Weight 0.3 boxed
    /// as a double and UserCreatable true. PaletteName is an escaped Unicode literal, and fr uses
    /// the same literal as its DisplayName.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteType", "Metadata", StandardDictionaryGeneratorStub.j("PaletteIdentifier", "DspDiagram", "PaletteTypeIdentifier", "DspDiagramPaletteType", "PaletteName", "\u30DE\u30EB\u30C1\u30EC\u30FC\u30C8\u30C7\u30FC\u30BF\u30D5\u30ED\u30FC\u30D1\u30EC\u30C3\u30C8", "Weight", 0.3, "UserCreatable", true, "BindsToKeywords", new string[] { "NativeTarget", "Fpga" }, "ExcludedIfKeywords", new string[] { "RealTime" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteType", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554812))
        };
    }
    /// <summary>
    /// Returns two entries, HitActions and IHitActionsMetadata, built from the same Categories
    /// array and the same Accessors number, so one member is exported under two contract names. The
    /// category string matches the Category in fr.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] { "Palette::DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554813)),
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] { "Palette::DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554813))
        };
    }
    /// <summary>
    /// Returns an IndexGeneratorNonPersistent entry and an IIndexMetadata entry with the same
    /// category, display name, client GUID array and Weight 0.8, sharing one Accessors number as
    /// fq's pair does. Only ContractName and the ExportTypeIdentity value differ between the two.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::DspDiagram", "DisplayName", "\u30DE\u30EB\u30C1\u30EC\u30FC\u30C8\u30C7\u30FC\u30BF\u30D5\u30ED\u30FC\u30D1\u30EC\u30C3\u30C8", "ClientIds", new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" }, "Weight", 0.8, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", 33554814)),
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::DspDiagram", "DisplayName", "\u30DE\u30EB\u30C1\u30EC\u30FC\u30C8\u30C7\u30FC\u30BF\u30D5\u30ED\u30FC\u30D1\u30EC\u30C3\u30C8", "ClientIds", new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" }, "Weight", 0.8, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", 33554814))
        };
    }
    /// <summary>
    /// Exports the DspdHlsCacheManager contract with only the identity pair and no CreationPolicy
    /// key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fs(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.DspdHlsCacheManager", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.DspdHlsCacheManager"), "Accessors", 33554909))
        };
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory whose first ProvidedInterface element names a compiler
    /// service and six interfaces in one comma-separated string, followed by
    /// IBindOnTargetedService, with ImmediateBind true. It binds through BindsToKeywords to a
    /// keyword string rather than to the model type name, like er.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ft(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DspMoc" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554922))
        };
    }
    /// <summary>
    /// Exports IForceCycleAccurateSemantics with CreationPolicy Shared and no binding keys.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration.IForceCycleAccurateSemantics", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration.IForceCycleAccurateSemantics", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554976))
        };
    }
    /// <summary>
    /// Maps the SimulationOptions local name to the base Element identity string, the same identity
    /// eh uses for StreamSubset.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "SimulationOptions" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.DspDiagram" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100669094))
        };
    }
    /// <summary>
    /// Exports the INamespaceSchema for the XML namespace that every parser entry above uses,
    /// Shared. Its SchemaVersion string differs from the one shared by cx and cz.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/LabVIEW.DspDiagram", "SchemaVersion", "6.2.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555040))
        };
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory providing IDiagramAutoLayoutFacade for the DspDiagramModel
    /// type name. fy exports IDiagramAutoLayoutFacade itself as its own contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.IDiagramAutoLayoutFacade" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555063))
        };
    }
    /// <summary>
    /// Exports IDiagramAutoLayoutFacade as a contract with CreationPolicy NonShared. It is the
    /// counterpart of the factory entry in fx, which names this interface as what it provides.
    /// </summary>
    internal static IEnumerable<ExportDefinition> fy(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition origin)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(origin, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IDiagramAutoLayoutFacade", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.IDiagramAutoLayoutFacade", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33555064))
        };
    }
}
