/*
 * Builds the MEF export definitions that individual composable parts offer. Each internal static
 * method takes a ComposablePartDefinition and returns a new array of ExportDefinition values made
 * by CachingStub0.CreateExportDefinition. Every descriptor passed to it names a contract under
 * "ContractName", a nested metadata set under "Metadata" and an integer under "Accessors". Entries
 * that export XML parser factory methods also carry "MembertType". The methods share no state and
 * read nothing but their argument, so they can be called in any order. Only the outer array is new
 * on each call.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0 {

    /// <summary>
    /// wm and wn pass the same contract and the same metadata, and differ only in their Accessors
    /// value, so an edit to one does not carry over to the other.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wm(ComposablePartDefinition partDefinition) {
        // Across this file, the letter of each StandardDictionaryGeneratorStub call matches how
        // many arguments it gets: b gets two, c four, d six, e eight and f ten. Here, for example,
        // b wraps one name/value pair and d wraps three. Adding or removing a pair changes the
        // count. For every type-based export here, ExportTypeIdentity equals ContractName. MEF
        // compares that standard metadata key with an import's required type identity, so changing
        // one without the other can stop imports from matching.
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICreateFilteredTransactionCaches", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.ICreateFilteredTransactionCaches"), "Accessors", 33554824)) };
    }

    internal static IEnumerable<ExportDefinition> wn(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICreateFilteredTransactionCaches", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.ICreateFilteredTransactionCaches"), "Accessors", 33554827)) };
    }

    /// <summary>
    /// wo, wx and xc export INamespaceSchema entries that differ only in NamespaceName,
    /// SchemaVersion and Accessors. The version strings are passed through as literals, and nothing
    /// in this file parses or compares them.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wo(ComposablePartDefinition partDefinition) {
        // "System.ComponentModel.Composition.CreationPolicy" is the metadata key MEF reads for an
        // export's creation policy. With CreationPolicy.Shared, an import that requires a
        // non-shared instance does not match this export. Four pairs of metadata make the inner
        // call e.
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/SystemModelCore", "SchemaVersion", "5.2.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554859)) };
    }

    /// <summary>
    /// wp, wq, wr and ws export NationalInstruments.SourceModel.Kind entries that all name the same
    /// base kind. Kind names use the {namespace}LocalName form, the same text XName.ToString gives
    /// for a namespaced name. Process, Port and Channel are marked IsAbstract true.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wp(ComposablePartDefinition partDefinition) {
        // ErrorMessage is listed with a null value rather than left out, so the key still appears
        // among the five pairs that make this call f.
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Kind", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554894)) };
    }

    internal static IEnumerable<ExportDefinition> wq(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Port", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Kind", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554895)) };
    }

    internal static IEnumerable<ExportDefinition> wr(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", true, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Channel", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Kind", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554896)) };
    }

    /// <summary>
    /// ws is the only one of the four Kind exports with IsAbstract false. Apart from that flag, its
    /// kind name and its Accessors value, it matches wp, wq and wr.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ws(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Unknown", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Kind", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554897)) };
    }

    /// <summary>
    /// wt's metadata values are arrays. ProvidedInterface holds two strings, and the first of those
    /// itself contains two comma-separated type names. BindsToModelDefinitionType, ImmediateBind
    /// and MustSignalModelLoadedFromUIThread each hold one element. Five pairs in all make the
    /// inner call f.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wt(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[] { "NationalInstruments.SystemManagement.SystemModelDistributionMemberObserver,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" }, "BindsToModelDefinitionType", new string[] { "DistributionDefinition" }, "ImmediateBind", new bool[] { true }, "MustSignalModelLoadedFromUIThread", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554906)) };
    }

    /// <summary>
    /// wu is the first of the factory-method exports: wu, ww, wz, xh, xi, xj, xk, xl, xm, xq, xs,
    /// xt, xu and xv. Each uses the contract XmlParserFactoryMethod. Each sets MembertType to
    /// MemberTypes.Method. Each gives ExportTypeIdentity as a signature-like string whose parameter
    /// is NationalInstruments.SourceModel.IElementCreateInfo.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wu(ComposablePartDefinition partDefinition) {
        // MembertType sits at the outer level beside ContractName and Accessors rather than inside
        // Metadata. That raises the outer count to eight arguments, hence e, while the metadata
        // has three pairs, hence d. XmlLocalName and XmlNamespace are single-element string
        // arrays. Here they pair the local name HardwareCategoryDistributionMember in the
        // HardwareDistribution namespace with the factory named in ExportTypeIdentity.
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "HardwareCategoryDistributionMember" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/HardwareDistribution" }, "ExportTypeIdentity", "NationalInstruments.SystemManagement.HardwareCategoryDistributionMember(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100665533)) };
    }

    /// <summary>
    /// wv has the same plain shape as wm: one ExportTypeIdentity pair and no creation policy key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wv(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDistributableNonProjectHardwareItemProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDistributableNonProjectHardwareItemProvider"), "Accessors", 33554913)) };
    }

    /// <summary>
    /// ww keeps wu's HardwareDistribution namespace and changes only the local name, the factory in
    /// ExportTypeIdentity and Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ww(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NonProjectDistributionMember" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/HardwareDistribution" }, "ExportTypeIdentity", "NationalInstruments.SystemManagement.NonProjectDistributionMember(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100665603)) };
    }

    /// <summary>
    /// wx declares the schema for the same HardwareDistribution namespace used by wy and the three
    /// distribution member parsers. Its version literal differs from the one in wo.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wx(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/HardwareDistribution", "SchemaVersion", "6.2.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33554920)) };
    }

    /// <summary>
    /// wy and xb export SymbolsExport with a NamespaceName pair beside ExportTypeIdentity. Those
    /// two pairs make the call c.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wy(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/HardwareDistribution", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", 33554921)) };
    }

    /// <summary>
    /// wz's local name SystemModelDistributionMember also appears as a type name inside wt's
    /// ProvidedInterface string. The two are separate export entries with separate Accessors
    /// values.
    /// </summary>
    internal static IEnumerable<ExportDefinition> wz(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "SystemModelDistributionMember" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/HardwareDistribution" }, "ExportTypeIdentity", "NationalInstruments.SystemManagement.SystemModelDistributionMember(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100665688)) };
    }

    /// <summary>
    /// MemberContentTypeId is an identifier string, not a type name, so it does not have to match
    /// ContractName or ExportTypeIdentity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xa(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", "Metadata", StandardDictionaryGeneratorStub.c("MemberContentTypeId", "HardwareDistributionMemberContentType", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType"), "Accessors", 33554933)) };
    }

    internal static IEnumerable<ExportDefinition> xb(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/SystemDesigner/Discovery", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", 33554940)) };
    }

    /// <summary>
    /// xc's NamespaceName is the same Discovery namespace that xb uses for its SymbolsExport. Its
    /// SchemaVersion differs from both wo and wx.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xc(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Discovery", "SchemaVersion", "5.1.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555030)) };
    }

    /// <summary>
    /// xd carries only the identity and Shared pairs, so the inner call is c.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xd(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemManagement.IDiscoveryCatalog", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemManagement.IDiscoveryCatalog", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555031)) };
    }

    /// <summary>
    /// xe returns two export definitions built from the same partDefinition with the same Accessors
    /// value. One is for ICatalog and one is for IMetadataRegistrationStrategyFactory, so a single
    /// part serves both contracts. Both are marked Shared.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xe(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalog", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalog", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555040)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.SourceModel.IMetadataRegistrationStrategyFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.IMetadataRegistrationStrategyFactory", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555040)) };
    }

    /// <summary>
    /// xf has the same shape as xd, for IMetadataRegistry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xf(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.SourceModel.IMetadataRegistry", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.IMetadataRegistry", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555057)) };
    }

    /// <summary>
    /// xg and xn export IProcessServiceBuilder with the same AssociatedNamespaces array and
    /// IsRestrictedToInternalNamespaces false. xn adds the CreationPolicy pair, which takes the
    /// metadata from three pairs to four and the call from d to e.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xg(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.d("AssociatedNamespaces", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder"), "Accessors", 33555059)) };
    }

    /// <summary>
    /// xh's ExportTypeIdentity names NationalInstruments.SourceModel.Element, while its local name
    /// is SystemModelContentPathCache. An XML local name and the factory it maps to do not have to
    /// share a name here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xh(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "SystemModelContentPathCache" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667329)) };
    }

    /// <summary>
    /// Likewise, xi maps the local name RecomposableCatalog to the factory named
    /// UnknownCatalogItemSourceTrees.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xi(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "RecomposableCatalog" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.UnknownCatalogItemSourceTrees(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667350)) };
    }

    /// <summary>
    /// xj is the only factory export in this file whose XmlNamespace is the SystemModel namespace.
    /// The others use SystemModelCore or HardwareDistribution.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xj(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "TypeDependency" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModel" }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.TypedefSymbolDependency(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667393)) };
    }

    /// <summary>
    /// xk and xl register parsers for the local names MergeSuperimpositionCommand and Superimpose.
    /// Their factories are named MergeSuperimpositionCommand and SuperimposeCommand.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xk(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "MergeSuperimpositionCommand" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.MergeSuperimpositionCommand(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667601)) };
    }

    internal static IEnumerable<ExportDefinition> xl(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Superimpose" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.SuperimposeCommand(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667620)) };
    }

    /// <summary>
    /// xm maps the local name Symbols to the factory SymbolsProxy in the SystemModelCore namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xm(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Symbols" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.SymbolsProxy(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667649)) };
    }

    /// <summary>
    /// xn is the Shared counterpart of xg for the same contract, with its own Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xn(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555111)) };
    }

    /// <summary>
    /// xo has the same two-pair shape as xd and xf, for ICurator.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xo(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICurator", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.ICurator", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555122)) };
    }

    /// <summary>
    /// xp returns two definitions from one partDefinition and one Accessors value:
    /// IDynamicPropertySymbolRegistry and ISymbolFactory. Each sets XmlNamespaceName to null beside
    /// IsFactoryForMultipleXmlNamespaces true, rather than naming a single namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xp(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IDynamicPropertySymbolRegistry", "Metadata", StandardDictionaryGeneratorStub.e("XmlNamespaceName", null, "IsFactoryForMultipleXmlNamespaces", true, "ExportTypeIdentity", "NationalInstruments.SourceModel.IDynamicPropertySymbolRegistry", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555129)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Persistence.ISymbolFactory", "Metadata", StandardDictionaryGeneratorStub.e("XmlNamespaceName", null, "IsFactoryForMultipleXmlNamespaces", true, "ExportTypeIdentity", "NationalInstruments.SourceModel.Persistence.ISymbolFactory", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555129)) };
    }

    /// <summary>
    /// The local name Channel here is a parser export. It is separate from the abstract Channel
    /// Kind export in wr, and each has its own Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xq(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Channel" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Channel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667793)) };
    }

    /// <summary>
    /// xr has the same two-pair Shared shape, for IKindRegistry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xr(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IKindRegistry", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.IKindRegistry", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33555142)) };
    }

    /// <summary>
    /// xs is the parser counterpart of the Port Kind in wq, under the same SystemModelCore
    /// namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xs(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Port" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Port(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667853)) };
    }

    /// <summary>
    /// xt is the parser counterpart of the Process Kind in wp, under the same SystemModelCore
    /// namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xt(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Process" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Process(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667878)) };
    }

    /// <summary>
    /// xu maps the local name Tree to a factory of the same name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xu(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Tree" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Tree(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667987)) };
    }

    /// <summary>
    /// xv maps the local name Instance to the factory InstanceMapping. The local name and the
    /// factory name differ here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xv(ComposablePartDefinition partDefinition) {
        return  new [] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "Instance" }, "XmlNamespace", new string[] { "http://www.ni.com/SystemDesigner/SystemModelCore" }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.InstanceMapping(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100668012)) };
    }
}
