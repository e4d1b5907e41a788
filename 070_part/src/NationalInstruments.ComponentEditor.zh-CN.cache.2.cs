/// <summary>
/// Builds the export descriptions for composable parts. Each static method takes a
/// ComposablePartDefinition and returns a new array of ExportDefinition objects, one for each
/// export of that part. Each element is built by CachingStub0.CreateExportDefinition from the part,
/// a contract name, metadata and an Accessors number, and every metadata set shown includes
/// ExportTypeIdentity, the key MEF compares with an import's required type identity. Editing that
/// value can stop an import from matching even when the contract name still agrees. No method here
/// keeps state of its own, so they can be called in any order, and the part argument is the only
/// value that is not a literal. Many exports are tied together only by equal strings across
/// methods, such as output-type identifiers, build-queue job ids, model definition types, GroupId
/// values and binding keywords, so renaming one side breaks the match.
/// </summary>
internal static class ExportsDefinitions0 {
    /// <summary>
    /// Provides view models for the component document edit control, named as DiagramType. The same
    /// type-name string is the BindsToKeywords value of hx, so renaming that control means updating
    /// both methods. PresentationTypes is an empty string, not an absent key, so a lookup for it
    /// finds a value that a null check will not reject.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ev(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // The Accessors number is passed through untouched to CachingStub0.CreateExportDefinition.
        // It is distinct for each part in this file, and every export of a multi-export part
        // repeats the same number.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.ComponentEditor.Design.ComponentDocumentEditControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", (object)33554435))};
    }
    /// <summary>
    /// One of two IViewModelFactory exports that differ only in BindsToKeywords. This one pairs the
    /// RequiredKeywords value ProjectItem with ComponentDefinition, and ex pairs it with
    /// NameScopingEnvoy. Both keyword values are one-element string arrays rather than plain
    /// strings, so a reader expecting string[] for these keys gets an array even when there is a
    /// single keyword.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ew(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IViewModelFactory", "Metadata", StandardDictionaryGeneratorStub.d("RequiredKeywords", new string[]{"ProjectItem"}, "BindsToKeywords", new string[]{"ComponentDefinition"}, "ExportTypeIdentity", "NationalInstruments.Shell.IViewModelFactory"), "Accessors", (object)33554436))};
    }
    /// <summary>
    /// Counterpart of ew for the NameScopingEnvoy keyword. hz binds its project-item services to
    /// the same keyword string, so the view-model factory and those services only line up while the
    /// two spellings stay identical.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ex(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IViewModelFactory", "Metadata", StandardDictionaryGeneratorStub.d("RequiredKeywords", new string[]{"ProjectItem"}, "BindsToKeywords", new string[]{"NameScopingEnvoy"}, "ExportTypeIdentity", "NationalInstruments.Shell.IViewModelFactory"), "Accessors", (object)33554437))};
    }
    /// <summary>
    /// Envoy service factory that offers the storage-path lookup service, restricted by
    /// BindsToModelDefinitionType to ComponentDefinition. In every IEnvoyServiceFactory export here
    /// ProvidedInterface is a string array, and each element is one string. Commas inside an
    /// element belong to that string and do not split it into more entries.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ey(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IFindEnvoyForStoragePathService"}, "BindsToModelDefinitionType", new string[]{"ComponentDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554440))};
    }
    /// <summary>
    /// The metadata call receives only the ExportTypeIdentity pair, so this part is selected purely
    /// by contract name and type identity. No keyword or model-type value is present to narrow it.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ez(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.IComponentInformationProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Compiler.IComponentInformationProvider"), "Accessors", (object)33554441))};
    }
    /// <summary>
    /// Method export: besides ContractName, Metadata and Accessors it adds MembertType set to
    /// MemberTypes.Method, and its ExportTypeIdentity is a method signature taking
    /// IElementCreateInfo. The XmlLocalName ComponentConfigurationReference is not the same word as
    /// the ComponentConfigurationDirectReference method in that signature, so a text search for one
    /// name will not find this export under the other.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ComponentConfigurationReference"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.Restricted.ComponentEditor.SourceModel.ComponentConfigurationDirectReference(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663340))};
    }
    /// <summary>
    /// Method export for the ComponentConfigurationReferenceDependencySource element. Here the
    /// XmlLocalName and the method named in ExportTypeIdentity are the same string. XmlLocalName
    /// and XmlNamespace are both one-element arrays, matching the shape used by every parser export
    /// in this class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ComponentConfigurationReferenceDependencySource"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.Restricted.ComponentEditor.SourceModel.ComponentConfigurationReferenceDependencySource(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663366))};
    }
    /// <summary>
    /// Envoy service bound to PackageInterfaceDefinition. This is the ModelDefinitionType string
    /// that je registers for the package interface document type, and ff and fg bind to it as well,
    /// so the four values must stay equal.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.SourceModel.IPackageReferenceDuplicateSupport"}, "BindsToModelDefinitionType", new string[]{"PackageInterfaceDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554444))};
    }
    /// <summary>
    /// Method export for the WeakDefaultComponentConfigurationReference element. Its XmlNamespace
    /// is the same string used by most other parser exports here and by gz's NamespaceName, so a
    /// change to that namespace has to be applied to every occurrence to keep them equal.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WeakDefaultComponentConfigurationReference"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.Restricted.ComponentEditor.SourceModel.WeakDefaultComponentConfigurationReference(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663395))};
    }
    /// <summary>
    /// The metadata call receives only ExportTypeIdentity and no creation-policy key. Under MEF, an
    /// export without that key is treated as creation policy Any when imports are matched.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fe(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Linking.IComponentNameProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Linking.IComponentNameProvider"), "Accessors", (object)33554447))};
    }
    /// <summary>
    /// The only envoy service factory here that sets both BindsToModelDefinitionType and
    /// BindsToKeywords, so it carries a model-type value (PackageInterfaceDefinition) and a keyword
    /// (EnvoyManager) together. Its ProvidedInterface array holds two separate interface names
    /// rather than one comma-joined string.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ff(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IEnvoyManagerResolveHintsCustomizer", "NationalInstruments.SourceModel.Envoys.IEnvoyManagerEnvoyIndexHintsCustomizer"}, "BindsToModelDefinitionType", new string[]{"PackageInterfaceDefinition"}, "BindsToKeywords", new string[]{"EnvoyManager"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554448))};
    }
    /// <summary>
    /// Third envoy service bound to PackageInterfaceDefinition, after fc and ff. It provides the
    /// resolve-failed hint service and, unlike ff, gives no BindsToKeywords value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IResolveFailedHintService"}, "BindsToModelDefinitionType", new string[]{"PackageInterfaceDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554449))};
    }
    /// <summary>
    /// Returns two entries with identical metadata under two contracts, ExportDefinitionFactory
    /// first and XmlParserFactoryMethod second, both with the same Accessors number.
    /// ModelDefinitionType uses the braced namespace-then-local-name form that XName prints.
    /// StaticBindingKeywords and XmlLocalName carry only the local part, so code comparing the
    /// model type must use the braced string.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // ExportTypeIdentity here is the general Element creation signature, the same string fi
        // uses. The two methods are therefore told apart only by ModelDefinitionType,
        // StaticBindingKeywords, XmlLocalName and the Accessors number, not by the exported type.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "{http://www.ni.com/GComponent.xsd}ComponentDefinitionContentReferenceRoot", "StaticBindingKeywords", new string[]{"ComponentDefinitionContentReferenceRoot"}, "XmlLocalName", new string[]{"ComponentDefinitionContentReferenceRoot"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663428)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "{http://www.ni.com/GComponent.xsd}ComponentDefinitionContentReferenceRoot", "StaticBindingKeywords", new string[]{"ComponentDefinitionContentReferenceRoot"}, "XmlLocalName", new string[]{"ComponentDefinitionContentReferenceRoot"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663428))};
    }
    /// <summary>
    /// Same shape and contract order as fh, for the envoy-hierarchy root element. Its two entries
    /// share their own Accessors number.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "{http://www.ni.com/GComponent.xsd}ComponentDefinitionEnvoyHierarchyRoot", "StaticBindingKeywords", new string[]{"ComponentDefinitionEnvoyHierarchyRoot"}, "XmlLocalName", new string[]{"ComponentDefinitionEnvoyHierarchyRoot"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663434)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "{http://www.ni.com/GComponent.xsd}ComponentDefinitionEnvoyHierarchyRoot", "StaticBindingKeywords", new string[]{"ComponentDefinitionEnvoyHierarchyRoot"}, "XmlLocalName", new string[]{"ComponentDefinitionEnvoyHierarchyRoot"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663434))};
    }
    /// <summary>
    /// BindsToModelDefinitionType lists two model types, ComponentDefinition and
    /// SparseEnvoyManager, as separate array elements. Contrast this with the comma-joined single
    /// strings inside some ProvidedInterface entries.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IIconLayerProvider"}, "BindsToModelDefinitionType", new string[]{"ComponentDefinition", "SparseEnvoyManager"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554452))};
    }
    /// <summary>
    /// Routes Component member content, with extension .gcomp, to the components distribution
    /// group. .gcomp is also the FileExtension of the component document type built in the method
    /// it. ft exports the matching DistributionMemberContentType and fl the matching
    /// DistributionGroupFactory, each tied only by equal MemberContentTypeId or GroupId strings.
    /// CreationPolicy Shared, under MEF's standard key, means one instance per container.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", "Metadata", StandardDictionaryGeneratorStub.f("GroupId", "ComponentsDistributionGroupViewModel", "MemberContentTypeId", "Component", "FileExtension", ".gcomp", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554453))};
    }
    /// <summary>
    /// Group factory for ComponentsDistributionGroupViewModel. Of the member bindings in this
    /// class, only fk names this GroupId; the other bindings go to the other-files group.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory", "Metadata", StandardDictionaryGeneratorStub.d("GroupId", "ComponentsDistributionGroupViewModel", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554454))};
    }
    /// <summary>
    /// Conversion members with extension .gconversion go to the other-files group. fu exports the
    /// Conversion content type whose MemberContentTypeId must equal the one here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", "Metadata", StandardDictionaryGeneratorStub.f("GroupId", "OtherFilesDistributionGroupViewModel", "MemberContentTypeId", "Conversion", "FileExtension", ".gconversion", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554456))};
    }
    /// <summary>
    /// Factory for the dependencies group. No DistributionMemberItemGroupBinding in this class
    /// names this GroupId, so none of the member bindings shown routes files here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory", "Metadata", StandardDictionaryGeneratorStub.d("GroupId", "DependenciesDistributionGroupViewModel", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554457))};
    }
    /// <summary>
    /// Eula members, matched by the .rtf extension, go to the other-files group. fv carries the
    /// Eula content type with the same id.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", "Metadata", StandardDictionaryGeneratorStub.f("GroupId", "OtherFilesDistributionGroupViewModel", "MemberContentTypeId", "Eula", "FileExtension", ".rtf", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554462))};
    }
    /// <summary>
    /// License members use the .lc extension in the other-files group and pair by id with fz's
    /// License content type.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", "Metadata", StandardDictionaryGeneratorStub.f("GroupId", "OtherFilesDistributionGroupViewModel", "MemberContentTypeId", "License", "FileExtension", ".lc", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554465))};
    }
    /// <summary>
    /// Palette members use the .pal extension in the other-files group and pair by id with gk's
    /// Palette content type.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", "Metadata", StandardDictionaryGeneratorStub.f("GroupId", "OtherFilesDistributionGroupViewModel", "MemberContentTypeId", "Palette", "FileExtension", ".pal", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554467))};
    }
    /// <summary>
    /// ProvidedInterface is the only service-related key in this metadata. No
    /// BindsToModelDefinitionType or BindsToKeywords value is given, unlike most envoy service
    /// factories in this class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.c("ProvidedInterface", new string[]{"NationalInstruments.Shell.IPushDocumentAlert"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554468))};
    }
    /// <summary>
    /// Exposes the disabled-package-references property through the exposed-property contract.
    /// BindingKeyword is one string of comma-separated fields: the attribute type, the namespace,
    /// then an empty last field after the trailing comma. gg and gh put output-type keywords in
    /// that last field. AssemblyQualifiedTypeName carries the full assembly identity, so it has to
    /// be kept in step with the assembly that defines the type.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", "Metadata", StandardDictionaryGeneratorStub.d("BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,"}, "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.DisabledPackageReferencesProperty, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DisabledPackageReferencesProperty"), "Accessors", (object)33554478))};
    }
    /// <summary>
    /// Shared content type for the Component id. Its MemberContentTypeId string must equal the one
    /// in fk for the binding and the content type to describe the same member kind.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ft(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", "Metadata", StandardDictionaryGeneratorStub.d("MemberContentTypeId", "Component", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554483))};
    }
    /// <summary>
    /// Shared content type Conversion, paired by MemberContentTypeId with the fm binding.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", "Metadata", StandardDictionaryGeneratorStub.d("MemberContentTypeId", "Conversion", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554484))};
    }
    /// <summary>
    /// Shared content type Eula, paired by MemberContentTypeId with the fo binding.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", "Metadata", StandardDictionaryGeneratorStub.d("MemberContentTypeId", "Eula", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554487))};
    }
    /// <summary>
    /// Method export for the BuildOutput element, whose name matches the method in
    /// ExportTypeIdentity. There is only the parser entry, with no companion
    /// ExportDefinitionFactory entry as in gs, gt, gu and hk.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BuildOutput"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.BuildOutput(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664120))};
    }
    /// <summary>
    /// Registers the directory distribution output type. Name is the localized display string.
    /// OutputTypeIdentifier and BindingKeywords share the DistributionOutputType:Directory value
    /// that hv also uses, and CommandLineBuilderName is the lower-case word. Across the output
    /// types in this class RelativeImportance is 0.1 here, 0.2 in gg, 0.3 in gh and 0.5 in gi.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // RelativeImportance is boxed as a double, so it must be unboxed as double; an unbox
        // straight to float throws InvalidCastException. Unlike gg and gh, this output type has
        // only the IDistributionOutputType entry and no exposed-property export.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType", "Metadata", StandardDictionaryGeneratorStub.g("Name", "目录", "OutputTypeIdentifier", "DistributionOutputType:Directory", "CommandLineBuilderName", "directory", "BindingKeywords", new string[]{"DistributionOutputType:Directory"}, "RelativeImportance", (object)0.1, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType"), "Accessors", (object)33554493))};
    }
    /// <summary>
    /// Method export for the DistributionOutput element. As with every XmlParserFactoryMethod
    /// export in this class, ExportTypeIdentity ends in the (IElementCreateInfo) parameter list.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DistributionOutput"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionOutput(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664138))};
    }
    /// <summary>
    /// Shared content type License, paired by MemberContentTypeId with fp.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> fz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", "Metadata", StandardDictionaryGeneratorStub.d("MemberContentTypeId", "License", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554504))};
    }
    /// <summary>
    /// The XML element name NativeApplicationOutputTypeProperties and the method named in
    /// ExportTypeIdentity, NativeApplicationComponentSubtypeProperties, use different words. A
    /// search by one name will not reveal this export under the other.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ga(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"NativeApplicationOutputTypeProperties"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.NativeApplicationComponentSubtypeProperties(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664214))};
    }
    /// <summary>
    /// Method export for ComponentDependencyContent. hc registers the matching distribution-side
    /// element, DistributionDependencyContent.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ComponentDependencyContent"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ComponentDependencyContent(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664241))};
    }
    /// <summary>
    /// ProvidedInterface holds two elements: a comma-joined string that starts with the concrete
    /// service type and then lists interfaces and base services, and a separate
    /// IBindOnLoadedService name. ImmediateBind and MustSignalModelLoadedFromUIThread are
    /// one-element bool arrays holding true. The model type BuildSpecification is the one gu
    /// declares for its parser.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.SourceModel.ComponentDependencyTargetExportService,NationalInstruments.SourceModel.IDependencyTargetExport,NationalInstruments.SourceModel.SimpleDependencyExportService,NationalInstruments.SourceModel.Envoys.DependencyTargetExportService,NationalInstruments.SourceModel.Envoys.TransactionStateChangedEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToModelDefinitionType", new string[]{"BuildSpecification"}, "ImmediateBind", new bool[]{true}, "MustSignalModelLoadedFromUIThread", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554513))};
    }
    /// <summary>
    /// Binds by keyword ComponentDefinition, whereas ge and go bind by model definition type with
    /// the same string. These are separate metadata keys, so editing one does not change the other.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.SourceModel.IComponentTypeEnvoyKeywordsInitializer"}, "BindsToKeywords", new string[]{"ComponentDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554516))};
    }
    /// <summary>
    /// Document-lock service for ComponentDefinition. gl provides the same interface for
    /// ReferencedComponentDefinition, and ht for DistributionDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ge(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ILockDocument"}, "BindsToModelDefinitionType", new string[]{"ComponentDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554518))};
    }
    /// <summary>
    /// Binds to a model definition type written in braced namespace-plus-local-name form:
    /// ComponentConfiguration in the component namespace, the element gw parses. The short string
    /// ComponentConfiguration on its own is a different value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.SourceModel.IComponentConfigurationDependencyTargetExport,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToModelDefinitionType", new string[]{"{http://www.ni.com/GComponent.xsd}ComponentConfiguration"}, "ImmediateBind", new bool[]{true}, "MustSignalModelLoadedFromUIThread", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554529))};
    }
    /// <summary>
    /// The NiPackage output type returns three exports. The first is the output type itself. The
    /// second repeats the same metadata under the exposed-property contract, with
    /// VelleviaPackageDistributionOutputType as its type identity. The third exposes the shared base
    /// type.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // RelativeImportance 0.2 sits between the directory type (0.1) and the installer type
        // (0.3). The first two entries share Accessors 33554534 and every metadata value except
        // ExportTypeIdentity. The base-type entry uses 33554536, the same number gh gives its own
        // base-type entry.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType", "Metadata", StandardDictionaryGeneratorStub.i("Name", "包", "OutputTypeIdentifier", "DistributionOutputType:NiPackage", "CommandLineBuilderName", "nipackage", "BindingKeywords", new string[]{"DistributionOutputType:NiPackage"}, "RelativeImportance", (object)0.2, "BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,DistributionOutputType:NiPackage"}, "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputType, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType"), "Accessors", (object)33554534)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", "Metadata", StandardDictionaryGeneratorStub.i("Name", "包", "OutputTypeIdentifier", "DistributionOutputType:NiPackage", "CommandLineBuilderName", "nipackage", "BindingKeywords", new string[]{"DistributionOutputType:NiPackage"}, "RelativeImportance", (object)0.2, "BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,DistributionOutputType:NiPackage"}, "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputType, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputType"), "Accessors", (object)33554534)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", "Metadata", StandardDictionaryGeneratorStub.d("BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,DistributionOutputType:NiPackage,DistributionOutputType:NiPackageInstaller"}, "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputTypeBase, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputTypeBase"), "Accessors", (object)33554536))};
    }
    /// <summary>
    /// Installer counterpart of gg, with RelativeImportance 0.3 and Accessors 33554538 on its first
    /// two entries. Its third entry is character for character the base-type export from gg,
    /// including Accessors 33554536 and a BindingKeyword that names both output-type keywords.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType", "Metadata", StandardDictionaryGeneratorStub.i("Name", "程序包安装程序", "OutputTypeIdentifier", "DistributionOutputType:NiPackageInstaller", "CommandLineBuilderName", "nipackageinstaller", "BindingKeywords", new string[]{"DistributionOutputType:NiPackageInstaller"}, "RelativeImportance", (object)0.3, "BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,DistributionOutputType:NiPackageInstaller"}, "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageInstallerDistributionOutputType, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType"), "Accessors", (object)33554538)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", "Metadata", StandardDictionaryGeneratorStub.i("Name", "程序包安装程序", "OutputTypeIdentifier", "DistributionOutputType:NiPackageInstaller", "CommandLineBuilderName", "nipackageinstaller", "BindingKeywords", new string[]{"DistributionOutputType:NiPackageInstaller"}, "RelativeImportance", (object)0.3, "BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,DistributionOutputType:NiPackageInstaller"}, "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageInstallerDistributionOutputType, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageInstallerDistributionOutputType"), "Accessors", (object)33554538)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", "Metadata", StandardDictionaryGeneratorStub.d("BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,DistributionOutputType:NiPackage,DistributionOutputType:NiPackageInstaller"}, "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputTypeBase, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputTypeBase"), "Accessors", (object)33554536))};
    }
    /// <summary>
    /// The OPackage output type has no exposed-property exports, unlike the two VELLEVIA output types.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // Name is the same Latin word as the identifier suffix, not a localized string, and
        // RelativeImportance 0.5 is the largest among the output types here. ie supplies this
        // type's content provider, with a null BuildQueueJobIdentifier, and no
        // IBuildQueueJobFactory in this class uses a matching job id.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType", "Metadata", StandardDictionaryGeneratorStub.g("Name", "OPackage", "OutputTypeIdentifier", "DistributionOutputType:OPackage", "CommandLineBuilderName", "opackage", "BindingKeywords", new string[]{"DistributionOutputType:OPackage"}, "RelativeImportance", (object)0.5, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType"), "Accessors", (object)33554540))};
    }
    /// <summary>
    /// Palette loader for PaletteEditorResources with Shared creation policy. ii and ik also export
    /// IPaletteLoader, but with PaletteIdentifier PaletteEditor and no creation-policy key.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "PaletteEditorResources", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554544))};
    }
    /// <summary>
    /// Shared content type Palette, paired by MemberContentTypeId with fq.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", "Metadata", StandardDictionaryGeneratorStub.d("MemberContentTypeId", "Palette", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554547))};
    }
    /// <summary>
    /// Document-lock service for ReferencedComponentDefinition, mirroring ge for
    /// ComponentDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ILockDocument"}, "BindsToModelDefinitionType", new string[]{"ReferencedComponentDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554548))};
    }
    /// <summary>
    /// Apart from type identity, the metadata holds only the Shared creation policy. Under MEF an
    /// import that requires NonShared will not match this export.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.SourceModel.IEnvoyAccessibilityProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.MocCommon.SourceModel.IEnvoyAccessibilityProvider", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554551))};
    }
    /// <summary>
    /// Shared content type SupportFile, paired by MemberContentTypeId with ij, whose FileExtension
    /// is the empty string.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", "Metadata", StandardDictionaryGeneratorStub.d("MemberContentTypeId", "SupportFile", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554552))};
    }
    /// <summary>
    /// Envoy initializer for ComponentDefinition. gv and ho export the same interface for
    /// BuildSpecification and ReferencedComponentDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> go(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"}, "BindsToModelDefinitionType", new string[]{"ComponentDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554554))};
    }
    /// <summary>
    /// Only ExportTypeIdentity reaches the metadata call, as in ez. The contract names differ, so
    /// an import for one of the two never selects the other.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.IOwningComponentInformationProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IOwningComponentInformationProvider"), "Accessors", (object)33554557))};
    }
    /// <summary>
    /// Exports the Application subtype twice, as IComponentSubtype and as
    /// ApplicationComponentSubtype. The two entries share Accessors 33554561 and all metadata apart
    /// from ExportTypeIdentity.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // ComponentType is an enum cast from 1, while hi and hp use 0. The boxed value keeps the
        // enum type, so Equals against a boxed int 1 returns false. Identifier Application equals
        // the JobTypeIdentifier of ip.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.f("Identifier", "Application", "ComponentType", (object)(NationalInstruments.MocCommon.Components.SourceModel.ComponentType)1, "HideFromExplicitComponents", (object)false, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554561)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.ApplicationComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.f("Identifier", "Application", "ComponentType", (object)(NationalInstruments.MocCommon.Components.SourceModel.ComponentType)1, "HideFromExplicitComponents", (object)false, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ApplicationComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554561))};
    }
    /// <summary>
    /// Edit notification service for ComponentDefinition, flagged ImmediateBind and
    /// MustSignalModelLoadedFromUIThread like gc and gf. Its first ProvidedInterface element joins
    /// the service type and its EnvoyService base with a comma into a single entry.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.SourceModel.ComponentEditNotificationService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToModelDefinitionType", new string[]{"ComponentDefinition"}, "ImmediateBind", new bool[]{true}, "MustSignalModelLoadedFromUIThread", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554568))};
    }
    /// <summary>
    /// Parser entry first, then ExportDefinitionFactory, with identical metadata and Accessors.
    /// ModelDefinitionType BuildSpecificationReference is shorter than the XmlLocalName
    /// BuildSpecificationReferenceDefinition, so these two keys do not share a value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // Unlike gt and gu, this metadata has no StaticBindingKeywords key, so only the XML name,
        // namespace and model type describe it.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]{"BuildSpecificationReferenceDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ModelDefinitionType", "BuildSpecificationReference", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.BuildSpecificationReferenceDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664625)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]{"BuildSpecificationReferenceDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ModelDefinitionType", "BuildSpecificationReference", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.BuildSpecificationReferenceDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664625))};
    }
    /// <summary>
    /// Parser and factory entries for the ComponentDefinition element. ModelDefinitionType
    /// ComponentDefinition is the string the document type in the method it registers and that many
    /// envoy services bind to. StaticBindingKeywords is a different dotted string ending in Moc,
    /// not the ComponentMoC keyword that jw and jx use.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"ComponentDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ModelDefinitionType", "ComponentDefinition", "StaticBindingKeywords", new string[]{"NationalInstruments.Component.Moc"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ComponentDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664655)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"ComponentDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ModelDefinitionType", "ComponentDefinition", "StaticBindingKeywords", new string[]{"NationalInstruments.Component.Moc"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ComponentDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664655))};
    }
    /// <summary>
    /// Parser and factory entries for BuildSpecificationDefinition, with ModelDefinitionType and
    /// StaticBindingKeywords both set to BuildSpecification. gc and gv bind by that model type and
    /// jv by that keyword, so all these strings must stay equal.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"BuildSpecificationDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ModelDefinitionType", "BuildSpecification", "StaticBindingKeywords", new string[]{"BuildSpecification"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.BuildSpecificationDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664739)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"BuildSpecificationDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ModelDefinitionType", "BuildSpecification", "StaticBindingKeywords", new string[]{"BuildSpecification"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.BuildSpecificationDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664739))};
    }
    /// <summary>
    /// Envoy initializer for BuildSpecification; see go for the ComponentDefinition version.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"}, "BindsToModelDefinitionType", new string[]{"BuildSpecification"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554577))};
    }
    /// <summary>
    /// Parser for the ComponentConfiguration element, the model type that gf names in braced form.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ComponentConfiguration"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ComponentConfiguration(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100664806))};
    }
    /// <summary>
    /// Merge-script data service with no model-type or keyword key. hd exports the same contract
    /// and metadata from another part, and the two differ only in their Accessors numbers.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.c("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554581))};
    }
    /// <summary>
    /// Method export for the ComponentItemProperties element.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ComponentItemProperties"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ComponentItemProperties(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665002))};
    }
    /// <summary>
    /// Namespace schema whose NamespaceName is the namespace string most parser exports here use as
    /// XmlNamespace, along with a SchemaVersion string. It is Shared, so a container hands one
    /// instance to all its imports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> gz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/GComponent.xsd", "SchemaVersion", "6.2.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554587))};
    }
    /// <summary>
    /// File-type add-parent override bound to ProjectSettings, the same model type ir binds its
    /// immediate-bind service to.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ha(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IOverrideFileTypeAddParent"}, "BindsToModelDefinitionType", new string[]{"ProjectSettings"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554619))};
    }
    /// <summary>
    /// Weight is boxed as a float (0.1f). hq and iq use the same value and hr uses 1f, so these
    /// weights must be unboxed as float; unboxing as double throws InvalidCastException.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", (object)0.1f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", (object)33554620))};
    }
    /// <summary>
    /// Method export for DistributionDependencyContent, the distribution-side partner of gb.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DistributionDependencyContent"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionDependencyContent(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665259))};
    }
    /// <summary>
    /// Second merge-script data export. Its contract and metadata equal gx's, so only the Accessors
    /// number distinguishes the two.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.c("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554622))};
    }
    /// <summary>
    /// Project-item info service for DistributionDefinition, the model type jb registers for
    /// distribution documents and hk parses.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> he(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.ProjectExplorer.IProjectItemInfo"}, "BindsToModelDefinitionType", new string[]{"DistributionDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554623))};
    }
    /// <summary>
    /// Create-items-in-scope rules bound by the InProcessNativeDesktopTarget keyword, which hg also
    /// uses.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ICreateItemsInScopeRules"}, "BindsToKeywords", new string[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554628))};
    }
    /// <summary>
    /// Target info service for the same InProcessNativeDesktopTarget keyword as hf.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ITargetInfoService"}, "BindsToKeywords", new string[]{"InProcessNativeDesktopTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554629))};
    }
    /// <summary>
    /// Method export for the GllConfiguration element.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"GllConfiguration"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.GllConfiguration(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665311))};
    }
    /// <summary>
    /// Exports the G Library subtype as IComponentSubtype and as GLibraryComponentSubtype, sharing
    /// Accessors 33554631, with ComponentType as the enum value 0. The Identifier G Library, space
    /// included, equals the JobTypeIdentifier of iu.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.f("Identifier", "G Library", "ComponentType", (object)(NationalInstruments.MocCommon.Components.SourceModel.ComponentType)0, "HideFromExplicitComponents", (object)false, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554631)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.GLibraryComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.f("Identifier", "G Library", "ComponentType", (object)(NationalInstruments.MocCommon.Components.SourceModel.ComponentType)0, "HideFromExplicitComponents", (object)false, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.GLibraryComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554631))};
    }
    /// <summary>
    /// Storage type with a UniqueId held as a string, Scheme ref, null SmallImage and LargeImage,
    /// and Weight 0f boxed as float. The key is spelled UniqueId here but UniqueID in jj and jk.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IStorageType", "Metadata", StandardDictionaryGeneratorStub.h("UniqueId", "55045807-9584-4DF6-AF9D-5C28DB013BD7", "Scheme", "ref", "Name", "Generic project/package reference storage type", "SmallImage", null, "LargeImage", null, "Weight", (object)0f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IStorageType"), "Accessors", (object)33554636))};
    }
    /// <summary>
    /// Parser and factory entries for DistributionDefinition, matching the ModelDefinitionType of
    /// the distribution document type in jb.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]{"DistributionDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ModelDefinitionType", "DistributionDefinition", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665383)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]{"DistributionDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ModelDefinitionType", "DistributionDefinition", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665383))};
    }
    /// <summary>
    /// Method export for the DistributionMemberDependencySource element.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DistributionMemberDependencySource"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberDependencySource(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665464))};
    }
    /// <summary>
    /// Package locator; only ExportTypeIdentity reaches the metadata call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.IPackageLocator", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IPackageLocator"), "Accessors", (object)33554645))};
    }
    /// <summary>
    /// Package upgrade manager; only ExportTypeIdentity reaches the metadata call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.IPackageUpgradeManager", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IPackageUpgradeManager"), "Accessors", (object)33554646))};
    }
    /// <summary>
    /// Envoy initializer for ReferencedComponentDefinition; see go.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ho(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"}, "BindsToModelDefinitionType", new string[]{"ReferencedComponentDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554647))};
    }
    /// <summary>
    /// Exports the Source subtype as IComponentSubtype and SourceLibraryComponentSubtype, with
    /// ComponentType 0 like hi. Application and G Library each have a job factory here with the
    /// same JobTypeIdentifier, but no IBuildQueueJobFactory in this class uses Source.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.f("Identifier", "Source", "ComponentType", (object)(NationalInstruments.MocCommon.Components.SourceModel.ComponentType)0, "HideFromExplicitComponents", (object)false, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554649)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.SourceModel.SourceLibraryComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.f("Identifier", "Source", "ComponentType", (object)(NationalInstruments.MocCommon.Components.SourceModel.ComponentType)0, "HideFromExplicitComponents", (object)false, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.SourceLibraryComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554649))};
    }
    /// <summary>
    /// Project initialization with Weight 0.1f, the same value as hb and iq.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", (object)0.1f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", (object)33554651))};
    }
    /// <summary>
    /// Project initialization with Weight 1f, ten times the 0.1f of hb, hq and iq.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", (object)1f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", (object)33554652))};
    }
    /// <summary>
    /// BindsToModelDefinitionType here is a full dotted type name rather than a short model name
    /// such as ComponentDefinition. The two forms are different strings.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.SourceModel.IPackageExternalFileTypeLoader"}, "BindsToModelDefinitionType", new string[]{"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554657))};
    }
    /// <summary>
    /// ProvidedInterface has two elements: the bare ILockDocument name, and a comma-joined string
    /// starting with the build monitor service that lists ILockDocument again.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ht(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.ComponentEditor.PackageBuilder.DistributionBuildMonitorService,NationalInstruments.SourceModel.Envoys.ILockDocument,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "BindsToModelDefinitionType", new string[]{"DistributionDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554660))};
    }
    /// <summary>
    /// Owning-package retrieval service bound by the FileReference keyword.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.PackageManagement.SourceModel.IOwningPackageRetrievalService"}, "BindsToKeywords", new string[]{"FileReference"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554669))};
    }
    /// <summary>
    /// Content provider for the directory output type. DistributionOutputTypeIdentifier and
    /// BindsToKeywords repeat fx's identifier, BuildQueueJobIdentifier Distribution:Directory
    /// equals hy's JobTypeIdentifier, and BuildQueueJobDisplayName equals fx's localized Name.
    /// Unlike ib and id, it has no IPushCommandContent entry.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider", "Metadata", StandardDictionaryGeneratorStub.f("DistributionOutputTypeIdentifier", "DistributionOutputType:Directory", "BuildQueueJobIdentifier", "Distribution:Directory", "BuildQueueJobDisplayName", "目录", "BindsToKeywords", new string[]{"DistributionOutputType:Directory"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider"), "Accessors", (object)33554700))};
    }
    /// <summary>
    /// Factory for the other-files group, the GroupId that fm, fo, fp, fq and ij bind their members
    /// to.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory", "Metadata", StandardDictionaryGeneratorStub.d("GroupId", "OtherFilesDistributionGroupViewModel", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554731))};
    }
    /// <summary>
    /// Command content bound by keyword to the component document edit control type name, the same
    /// string ev uses as DiagramType.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]{"NationalInstruments.ComponentEditor.Design.ComponentDocumentEditControl"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554733))};
    }
    /// <summary>
    /// Returns two entries with the same contract, JobTypeIdentifier and Accessors 33554768.
    /// Nothing in the metadata tells them apart.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // The job id Distribution:Directory is the BuildQueueJobIdentifier given by hv, which ties
        // this factory to the directory output type.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory", "Metadata", StandardDictionaryGeneratorStub.c("JobTypeIdentifier", "Distribution:Directory", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory"), "Accessors", (object)33554768)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory", "Metadata", StandardDictionaryGeneratorStub.c("JobTypeIdentifier", "Distribution:Directory", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory"), "Accessors", (object)33554768))};
    }
    /// <summary>
    /// Project item info and file support, bound by the NameScopingEnvoy keyword that ex also uses.
    /// The two interface names are separate array elements.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> hz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.ProjectExplorer.IProjectItemInfo", "NationalInstruments.ProjectExplorer.IProjectItemFileSupport"}, "BindsToKeywords", new string[]{"NameScopingEnvoy"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554775))};
    }
    /// <summary>
    /// Two identical entries, as in hy, for the installer job id that id names as its
    /// BuildQueueJobIdentifier.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ia(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory", "Metadata", StandardDictionaryGeneratorStub.c("JobTypeIdentifier", "Distribution:NiPackageInstaller", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory"), "Accessors", (object)33554781)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory", "Metadata", StandardDictionaryGeneratorStub.c("JobTypeIdentifier", "Distribution:NiPackageInstaller", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory"), "Accessors", (object)33554781))};
    }
    /// <summary>
    /// The package output type's content is exposed under two contracts, IPushCommandContent and
    /// IDistributionOutputTypeContentProvider, with the same metadata and Accessors.
    /// BuildQueueJobDisplayName equals gg's localized Name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ib(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // BuildQueueJobIdentifier is the partial-package job id that il's job factory uses. It is
        // not an id formed from the output-type identifier, so the two strings must not be assumed
        // to share a suffix.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.f("DistributionOutputTypeIdentifier", "DistributionOutputType:NiPackage", "BuildQueueJobIdentifier", "Distribution:NiPackagePartial", "BuildQueueJobDisplayName", "包", "BindsToKeywords", new string[]{"DistributionOutputType:NiPackage"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554782)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider", "Metadata", StandardDictionaryGeneratorStub.f("DistributionOutputTypeIdentifier", "DistributionOutputType:NiPackage", "BuildQueueJobIdentifier", "Distribution:NiPackagePartial", "BuildQueueJobDisplayName", "包", "BindsToKeywords", new string[]{"DistributionOutputType:NiPackage"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider"), "Accessors", (object)33554782))};
    }
    /// <summary>
    /// Command content keyed to both VELLEVIA output-type keywords, so it is offered for either output
    /// type.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ic(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // BindsToKeywords holds two array elements, one per output-type keyword, rather than one
        // comma-joined string.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]{"DistributionOutputType:NiPackage", "DistributionOutputType:NiPackageInstaller"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554783))};
    }
    /// <summary>
    /// Installer output type's content under the same two contracts as ib. Its job id equals ia's
    /// JobTypeIdentifier, and its display name equals gh's Name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> id(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // As in ib, both entries share one Accessors number and repeat the same metadata, so a
        // change to one set of values has to be made to the other.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.f("DistributionOutputTypeIdentifier", "DistributionOutputType:NiPackageInstaller", "BuildQueueJobIdentifier", "Distribution:NiPackageInstaller", "BuildQueueJobDisplayName", "程序包安装程序", "BindsToKeywords", new string[]{"DistributionOutputType:NiPackageInstaller"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554784)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider", "Metadata", StandardDictionaryGeneratorStub.f("DistributionOutputTypeIdentifier", "DistributionOutputType:NiPackageInstaller", "BuildQueueJobIdentifier", "Distribution:NiPackageInstaller", "BuildQueueJobDisplayName", "程序包安装程序", "BindsToKeywords", new string[]{"DistributionOutputType:NiPackageInstaller"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider"), "Accessors", (object)33554784))};
    }
    /// <summary>
    /// OPackage content provider whose BuildQueueJobIdentifier is null, so the key is present with
    /// a null value and readers of it must handle null. There is only the content-provider entry,
    /// with no IPushCommandContent.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ie(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider", "Metadata", StandardDictionaryGeneratorStub.f("DistributionOutputTypeIdentifier", "DistributionOutputType:OPackage", "BuildQueueJobIdentifier", null, "BuildQueueJobDisplayName", "OPackage", "BindsToKeywords", new string[]{"DistributionOutputType:OPackage"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider"), "Accessors", (object)33554785))};
    }
    /// <summary>
    /// Command content bound by keyword to the project edit control type name, parallel to hx for
    /// the component edit control.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ig(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]{"NationalInstruments.ProjectExplorer.Design.ProjectEditControl"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554790))};
    }
    /// <summary>
    /// Project document view with Weight boxed as double 0d, unlike the float weights of the
    /// IProjectInitialization exports. Identifier names the package reference management control
    /// type.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ih(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IPushProjectDocumentView", "Metadata", StandardDictionaryGeneratorStub.d("Weight", (object)0d, "Identifier", "NationalInstruments.ComponentEditor.Design.PackageReferenceManagementControl", "ExportTypeIdentity", "NationalInstruments.Design.IPushProjectDocumentView"), "Accessors", (object)33554791))};
    }
    /// <summary>
    /// Palette loader for PaletteEditor with no creation-policy key. ik exports the same contract
    /// and metadata from another part.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ii(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.c("PaletteIdentifier", "PaletteEditor", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader"), "Accessors", (object)33554794))};
    }
    /// <summary>
    /// SupportFile members go to the other-files group with an empty FileExtension, the only member
    /// binding here whose extension is empty. gn supplies the SupportFile content type.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ij(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", "Metadata", StandardDictionaryGeneratorStub.f("GroupId", "OtherFilesDistributionGroupViewModel", "MemberContentTypeId", "SupportFile", "FileExtension", "", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554811))};
    }
    /// <summary>
    /// Second PaletteEditor loader, identical in contract and metadata to ii.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ik(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.c("PaletteIdentifier", "PaletteEditor", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader"), "Accessors", (object)33554817))};
    }
    /// <summary>
    /// Two identical entries for the partial-package job id that ib uses as its
    /// BuildQueueJobIdentifier.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> il(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory", "Metadata", StandardDictionaryGeneratorStub.c("JobTypeIdentifier", "Distribution:NiPackagePartial", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory"), "Accessors", (object)33554821)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory", "Metadata", StandardDictionaryGeneratorStub.c("JobTypeIdentifier", "Distribution:NiPackagePartial", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory"), "Accessors", (object)33554821))};
    }
    /// <summary>
    /// Project explorer initialization whose metadata has no Weight key, while iq exports the same
    /// contract with Weight 0.1f. A reader that looks up Weight will not find one here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> im(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"), "Accessors", (object)33554822))};
    }
    /// <summary>
    /// Project creation participant; only ExportTypeIdentity reaches the metadata call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> io(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProjectCreationParticipant", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IProjectCreationParticipant"), "Accessors", (object)33554823))};
    }
    /// <summary>
    /// Two identical job-factory entries for the Application job id, which equals gq's subtype
    /// Identifier.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ip(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory", "Metadata", StandardDictionaryGeneratorStub.c("JobTypeIdentifier", "Application", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory"), "Accessors", (object)33554825)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory", "Metadata", StandardDictionaryGeneratorStub.c("JobTypeIdentifier", "Application", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory"), "Accessors", (object)33554825))};
    }
    /// <summary>
    /// One part exported under IProjectInitialization and IProjectExplorerInitialization, both with
    /// Weight 0.1f boxed as float and the same Accessors 33554830.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> iq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", (object)0.1f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", (object)33554830)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", (object)0.1f, "ExportTypeIdentity", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"), "Accessors", (object)33554830))};
    }
    /// <summary>
    /// Immediate-bind service for ProjectSettings. ProvidedInterface lists EnvoyService and
    /// IImmediateBindService as separate elements, and ImmediateBind is set while
    /// MustSignalModelLoadedFromUIThread is absent.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ir(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToModelDefinitionType", new string[]{"ProjectSettings"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554831))};
    }
    /// <summary>
    /// Registers the component document and file type. Metadata is filled directly into a
    /// Dictionary&lt;string, object&gt; with capacity 37, equal to the 37 Add calls, so it never
    /// resizes; a 38th key would still be accepted after one growth. Dictionary.Add throws
    /// ArgumentException on a duplicate key, so each key can appear only once.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> it(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(37);
        // Name and MenuName hold the same localized string here. In jb the MenuName instead adds
        // an underscore access-key suffix.
        metadata.Add("Name", "应用程序/库");
        metadata.Add("MenuName", "应用程序/库");
        // ModelDefinitionType ComponentDefinition ties this document type to gt's parser and to
        // the envoy services bound to that model type.
        metadata.Add("ModelDefinitionType", "ComponentDefinition");
        // RelativeImportance 0.498 is boxed as double. The document types in this class use 0.475
        // (ix), 0.498 (here), 0.499 (jb) and 0.5 (je and jg).
        metadata.Add("RelativeImportance", 0.498);
        metadata.Add("FileAssociationIcon", "Icons\\NationalInstruments.Component.ico");
        // The .gcomp extension matches fk's FileExtension for the Component member binding.
        metadata.Add("FileExtension", ".gcomp");
        metadata.Add("FileExtensionName", "");
        // FileDescription has two placeholders, {0} and {1}, as in jb; ix, je and jg use only {1}.
        metadata.Add("FileDescription", "{0} for {1}");
        metadata.Add("DynamicFileTypeSupport", false);
        metadata.Add("DefaultFileName", "Component");
        metadata.Add("Zipped", false);
        metadata.Add("RegistersFileExtension", true);
        metadata.Add("RegisterAsDefaultEditor", true);
        // CommandLineArguments has one placeholder {0}, and every document type in this class uses
        // this same string.
        metadata.Add("CommandLineArguments", "openDocument {0}");
        metadata.Add("AutoCreatesProject", false);
        metadata.Add("CanEditInProject", true);
        // Readiness, UserAddable and similar values are enums cast from integers. The boxed value
        // keeps its enum type, so Equals against a boxed int of the same number returns false.
        metadata.Add("CanEditInProjectAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
        metadata.Add("SmallImage", "");
        metadata.Add("LargeImage", "");
        metadata.Add("CreateNewSmallImage", "");
        // Several image keys hold an empty string while their ResourcePath keys hold null, so an
        // empty-string test and a null test give different answers for these entries.
        metadata.Add("CreateNewSmallImageResourcePath", null);
        metadata.Add("CreateNewLargeImage", "");
        metadata.Add("CreateNewLargeImageResourcePath", null);
        metadata.Add("PaletteImage", "");
        metadata.Add("PaletteImageResourcePath", null);
        metadata.Add("UserCreatable", false);
        // UserAddable is cast from 1 here but from 0 in ix, jb, je and jg. That number is the only
        // difference among those methods' UserAddable entries.
        metadata.Add("UserAddable", (NationalInstruments.Shell.UserAddableState)1);
        metadata.Add("UserCreatableAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
        metadata.Add("CreateNewCommandParent", null);
        metadata.Add("ProvidesOverlayHelp", false);
        metadata.Add("Localizable", false);
        metadata.Add("Targetable", true);
        metadata.Add("SingleThreaded", false);
        // RequiresItemFolder appears only in this document type. The others leave the key out
        // rather than setting it false, so a lookup there finds no entry.
        metadata.Add("RequiresItemFolder", true);
        metadata.Add("DisallowAsComponentMember", true);
        metadata.Add("IsEnvoyManagerContainer", true);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.ComponentDocumentType");
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", (object)33554833))};
    }
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> iu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory", "Metadata", StandardDictionaryGeneratorStub.c("JobTypeIdentifier", "G Library", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory"), "Accessors", (object)33554835)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory", "Metadata", StandardDictionaryGeneratorStub.c("JobTypeIdentifier", "G Library", "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IBuildQueueJobFactory"), "Accessors", (object)33554835))};
    }
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> iv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.IJobCollection", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IJobCollection", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554845))};
    }
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> iw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.Design.ComponentProjectItemInfoService,NationalInstruments.ProjectExplorer.IProjectItemInfo,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems,NationalInstruments.ProjectExplorer.IProjectItemContainerInfo,NationalInstruments.ProjectExplorer.ProjectItemContainerInfoDefaultService,NationalInstruments.ProjectExplorer.ProjectItemInfoSourceFileReferenceDefaultService,NationalInstruments.ProjectExplorer.ProjectItemInfoDefaultService,NationalInstruments.ProjectExplorer.ProjectItemEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "BindsToModelDefinitionType", new string[]{"ComponentDefinition", "ReferencedComponentDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554848))};
    }
    /// <summary>
    /// GLL interface document type, built like the method it but in a dictionary sized exactly to
    /// its 36 Add calls. Compared with it, it has no RequiresItemFolder key and uses the .gll
    /// extension and model type BinaryComponentDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ix(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(36);
        // Name and MenuName are the same string, a short prefix followed by a type name.
        // DefaultFileName follows the same pattern with a different type name.
        metadata.Add("Name", "?: NationalInstruments.ComponentEditor.Design.GllInterfaceDocument");
        metadata.Add("MenuName", "?: NationalInstruments.ComponentEditor.Design.GllInterfaceDocument");
        // BinaryComponentDefinition is the ModelDefinitionType of jq's parser and the
        // BindsToKeywords value of iz.
        metadata.Add("ModelDefinitionType", "BinaryComponentDefinition");
        metadata.Add("RelativeImportance", 0.475);
        metadata.Add("FileAssociationIcon", "Icons\\NationalInstruments.Library.ico");
        metadata.Add("FileExtension", ".gll");
        metadata.Add("FileExtensionName", "");
        metadata.Add("FileDescription", "{1}");
        metadata.Add("DynamicFileTypeSupport", false);
        metadata.Add("DefaultFileName", "?: NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition");
        metadata.Add("Zipped", false);
        metadata.Add("RegistersFileExtension", true);
        metadata.Add("RegisterAsDefaultEditor", true);
        metadata.Add("CommandLineArguments", "openDocument {0}");
        metadata.Add("AutoCreatesProject", false);
        metadata.Add("CanEditInProject", true);
        metadata.Add("CanEditInProjectAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
        // SmallImage and LargeImage are XML CachedImage wrappers whose CDATA sections hold encoded
        // image data. The strings have to be kept exactly as written, escaped quotes and line
        // breaks included.
        metadata.Add("SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Library_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAA7SURBVDhPY6AUMIKIzLzi/2AeiWD6pF5GJiibbMACpcEAZCKUCQbEuIxiFwy8AQMfC6MGDAYDKAQMDACEfAwdQQTADAAAAABJRU5ErkJggg==]]></CachedImage>");
        metadata.Add("LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Library_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAABQSURBVFhHYxjxgBFKM2TmFf+HMukCpk/qBdvNBOYNIBh1AM40AIsjXIDSNDOaBmBg1AGjDhhwB4zWBaMOGHXAqANGHTDqgFEHjDpgpAMGBgDmyxA23U+qiAAAAABJRU5ErkJggg==]]></CachedImage>");
        metadata.Add("CreateNewSmallImage", "");
        metadata.Add("CreateNewSmallImageResourcePath", null);
        metadata.Add("CreateNewLargeImage", "");
        metadata.Add("CreateNewLargeImageResourcePath", null);
        metadata.Add("PaletteImage", "");
        metadata.Add("PaletteImageResourcePath", null);
        metadata.Add("UserCreatable", false);
        metadata.Add("UserAddable", (NationalInstruments.Shell.UserAddableState)0);
        metadata.Add("UserCreatableAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
        metadata.Add("CreateNewCommandParent", null);
        metadata.Add("ProvidesOverlayHelp", false);
        metadata.Add("Localizable", false);
        metadata.Add("Targetable", true);
        metadata.Add("SingleThreaded", false);
        metadata.Add("DisallowAsComponentMember", true);
        metadata.Add("IsEnvoyManagerContainer", true);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.GllInterfaceDocumentType");
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", (object)33554850))};
    }
    /// <summary>
    /// Document part exported NonShared, so under MEF each import gets a new instance. jc, jf, jh
    /// and ji export SourceFileDocument with the same policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> iy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ComponentEditor.Design.GllInterfaceDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.GllInterfaceDocument", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554851))};
    }
    /// <summary>
    /// Referenced-file and dirty-state services are joined into one ProvidedInterface string, bound
    /// by the BinaryComponentDefinition keyword, with Weight 1d boxed as double.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> iz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService"}, "BindsToKeywords", new string[]{"BinaryComponentDefinition"}, "Weight", (object)1d, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554852))};
    }
    /// <summary>
    /// Command content with only type identity and no BindsToKeywords, unlike hx, ic and ig.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ja(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554866))};
    }
    /// <summary>
    /// Distribution document type in a dictionary sized to its 35 Add calls. It is the only
    /// document type here with UserCreatable true and Targetable false, and it has neither
    /// RequiresItemFolder nor IsEnvoyManagerContainer.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(35);
        metadata.Add("Name", "发布");
        // MenuName is the Name string plus an underscore access-key suffix in parentheses, as WPF
        // uses for access keys.
        metadata.Add("MenuName", "发布(_U)");
        metadata.Add("ModelDefinitionType", "DistributionDefinition");
        metadata.Add("RelativeImportance", 0.499);
        metadata.Add("FileAssociationIcon", "Icons\\NationalInstruments.Distribution.ico");
        metadata.Add("FileExtension", ".lvdist");
        metadata.Add("FileExtensionName", "发布");
        metadata.Add("FileDescription", "{0} for {1}");
        metadata.Add("DynamicFileTypeSupport", false);
        metadata.Add("DefaultFileName", "发布");
        metadata.Add("Zipped", false);
        metadata.Add("RegistersFileExtension", true);
        metadata.Add("RegisterAsDefaultEditor", true);
        metadata.Add("CommandLineArguments", "openDocument {0}");
        metadata.Add("AutoCreatesProject", false);
        metadata.Add("CanEditInProject", true);
        metadata.Add("CanEditInProjectAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
        // SmallImage is an XML CachedImage whose CDATA is a second XML document of vector paths,
        // beginning with a byte-order mark. CreateNewSmallImage repeats the identical string, and
        // CreateNewSmallImageResourcePath equals the Uri attribute inside it.
        metadata.Add("SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Distribution_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M13,3v3h3L13,3z M6,11v5h10v-5H6z M12,7V3H6v5h10V7H12z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v8h5V2h1V0H0z M0,11v2h5v-2H0z M7,0v2h2L7,0z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M16,10H0V9h16V10z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>");
        // LargeImage and CreateNewLargeImage are likewise identical, and the large resource path
        // equals their Uri. Editing one copy without the others makes them disagree.
        metadata.Add("LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Distribution_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M26,6v6h6L26,6z M12,22v10h20V22H12z M24,14V6H12v10h20v-2H24z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v16h10V4h2V0H0z M0,22v4h10v-4H0z M14,0v4h4L14,0z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M32,20H0v-2h32V20z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>");
        metadata.Add("CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Distribution_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M13,3v3h3L13,3z M6,11v5h10v-5H6z M12,7V3H6v5h10V7H12z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v8h5V2h1V0H0z M0,11v2h5v-2H0z M7,0v2h2L7,0z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M16,10H0V9h16V10z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>");
        metadata.Add("CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Distribution_16x16.xml");
        metadata.Add("CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Distribution_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M26,6v6h6L26,6z M12,22v10h20V22H12z M24,14V6H12v10h20v-2H24z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v16h10V4h2V0H0z M0,22v4h10v-4H0z M14,0v4h4L14,0z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M32,20H0v-2h32V20z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>");
        metadata.Add("CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Distribution_32x32.xml");
        metadata.Add("PaletteImage", "");
        metadata.Add("PaletteImageResourcePath", null);
        // UserCreatable is true only here among the document types, and only here are the
        // CreateNew image keys filled rather than empty.
        metadata.Add("UserCreatable", true);
        metadata.Add("UserAddable", (NationalInstruments.Shell.UserAddableState)0);
        metadata.Add("UserCreatableAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
        metadata.Add("CreateNewCommandParent", null);
        metadata.Add("ProvidesOverlayHelp", false);
        metadata.Add("Localizable", false);
        metadata.Add("Targetable", false);
        metadata.Add("SingleThreaded", false);
        metadata.Add("DisallowAsComponentMember", true);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionDocumentType");
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", (object)33554874))};
    }
    /// <summary>
    /// NonShared source-file document. jf, jh and ji are separate parts with the same contract and
    /// metadata, distinguished only by Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.SourceFileDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554875))};
    }
    /// <summary>
    /// View models for the distribution document edit control, matching ev's shape for the
    /// component edit control.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.ComponentEditor.Design.DistributionDocumentEditControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", (object)33554876))};
    }
    /// <summary>
    /// Package interface document type built from 36 Add calls into a dictionary of the same
    /// capacity. It covers .niaddon files with model type PackageInterfaceDefinition, the type fc,
    /// ff and fg bind to, and its FileAssociationIcon is empty.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> je(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(36);
        metadata.Add("Name", "PackageInterface");
        metadata.Add("MenuName", "PackageInterface");
        metadata.Add("ModelDefinitionType", "PackageInterfaceDefinition");
        metadata.Add("RelativeImportance", 0.5);
        metadata.Add("FileAssociationIcon", "");
        metadata.Add("FileExtension", ".niaddon");
        metadata.Add("FileExtensionName", "");
        metadata.Add("FileDescription", "{1}");
        metadata.Add("DynamicFileTypeSupport", false);
        metadata.Add("DefaultFileName", "PackageInterface");
        metadata.Add("Zipped", false);
        metadata.Add("RegistersFileExtension", true);
        metadata.Add("RegisterAsDefaultEditor", true);
        metadata.Add("CommandLineArguments", "openDocument {0}");
        metadata.Add("AutoCreatesProject", false);
        metadata.Add("CanEditInProject", true);
        metadata.Add("CanEditInProjectAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
        metadata.Add("SmallImage", "");
        metadata.Add("LargeImage", "");
        metadata.Add("CreateNewSmallImage", "");
        metadata.Add("CreateNewSmallImageResourcePath", null);
        metadata.Add("CreateNewLargeImage", "");
        metadata.Add("CreateNewLargeImageResourcePath", null);
        metadata.Add("PaletteImage", "");
        metadata.Add("PaletteImageResourcePath", null);
        metadata.Add("UserCreatable", false);
        metadata.Add("UserAddable", (NationalInstruments.Shell.UserAddableState)0);
        metadata.Add("UserCreatableAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
        metadata.Add("CreateNewCommandParent", null);
        metadata.Add("ProvidesOverlayHelp", false);
        metadata.Add("Localizable", false);
        metadata.Add("Targetable", true);
        metadata.Add("SingleThreaded", false);
        metadata.Add("DisallowAsComponentMember", true);
        metadata.Add("IsEnvoyManagerContainer", true);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.PackageInterfaceDocumentType");
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", (object)33554877))};
    }
    /// <summary>
    /// NonShared source-file document, the same as jc apart from Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.SourceFileDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554878))};
    }
    /// <summary>
    /// Package references document type built from 34 Add calls into a dictionary of capacity 34.
    /// It has no DisallowAsComponentMember or IsEnvoyManagerContainer key, and its model type
    /// PackageReferencesDefinition appears nowhere else in this class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(34);
        metadata.Add("Name", "PackagesReferences");
        metadata.Add("MenuName", "PackagesReferences");
        metadata.Add("ModelDefinitionType", "PackageReferencesDefinition");
        metadata.Add("RelativeImportance", 0.5);
        metadata.Add("FileAssociationIcon", "");
        metadata.Add("FileExtension", ".lvdeps");
        metadata.Add("FileExtensionName", "");
        metadata.Add("FileDescription", "{1}");
        metadata.Add("DynamicFileTypeSupport", false);
        metadata.Add("DefaultFileName", "PackagesReferences");
        metadata.Add("Zipped", false);
        metadata.Add("RegistersFileExtension", true);
        metadata.Add("RegisterAsDefaultEditor", true);
        metadata.Add("CommandLineArguments", "openDocument {0}");
        metadata.Add("AutoCreatesProject", false);
        metadata.Add("CanEditInProject", true);
        metadata.Add("CanEditInProjectAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
        metadata.Add("SmallImage", "");
        metadata.Add("LargeImage", "");
        metadata.Add("CreateNewSmallImage", "");
        metadata.Add("CreateNewSmallImageResourcePath", null);
        metadata.Add("CreateNewLargeImage", "");
        metadata.Add("CreateNewLargeImageResourcePath", null);
        metadata.Add("PaletteImage", "");
        metadata.Add("PaletteImageResourcePath", null);
        metadata.Add("UserCreatable", false);
        metadata.Add("UserAddable", (NationalInstruments.Shell.UserAddableState)0);
        metadata.Add("UserCreatableAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
        metadata.Add("CreateNewCommandParent", null);
        metadata.Add("ProvidesOverlayHelp", false);
        metadata.Add("Localizable", false);
        metadata.Add("Targetable", true);
        metadata.Add("SingleThreaded", false);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.PackageReferencesDocumentType");
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", (object)33554879))};
    }
    /// <summary>
    /// NonShared source-file document, the same as jc apart from Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.SourceFileDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554880))};
    }
    /// <summary>
    /// NonShared source-file document, the same as jc apart from Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ji(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.SourceFileDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33554887))};
    }
    /// <summary>
    /// Tool-window registration in a Dictionary sized to its 13 Add calls. The default string
    /// comparer is ordinal and case-sensitive, so UniqueID here and UniqueId in hj are different
    /// keys.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(13);
        metadata.Add("UniqueID", "{F5DB0FA5-6425-4B68-BFC5-E7DADC0FB2B8}");
        metadata.Add("SmallImagePath", "Resources/Build_16x16.png");
        metadata.Add("LargeImagePath", "");
        // Creation time, creation mode, location and menu visibility are enums cast from integers,
        // so they compare equal only to values of the same enum type.
        metadata.Add("DefaultCreationTime", (NationalInstruments.Shell.ToolWindowCreationTime)3);
        metadata.Add("DefaultCreationMode", (NationalInstruments.Shell.ToolWindowCreationMode)0);
        metadata.Add("DefaultLocation", (NationalInstruments.Shell.ToolWindowLocation)4);
        metadata.Add("AssociatedDocumentType", "");
        // Weight 0.75 is boxed as double, unlike the float weights of the IProjectInitialization
        // exports.
        metadata.Add("Weight", 0.75);
        metadata.Add("ForceOpenPinned", true);
        // Name and MenuName come after the layout keys here but first in jk. Dictionary lookups do
        // not depend on insertion order.
        metadata.Add("Name", "生成队列");
        metadata.Add("MenuName", "生成队列(_B)");
        metadata.Add("VisibleInApplicationMenu", (NationalInstruments.Shell.VisibilityOption)1);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType");
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", metadata, "Accessors", (object)33554888))};
    }
    /// <summary>
    /// Second tool window with the same 13 keys as jj in a different order. It uses Weight 0.5, and
    /// its enum values for creation time, location and menu visibility differ from jj's.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(13);
        metadata.Add("UniqueID", "{9AF82915-EBBC-4DAA-BBB5-C83432FFABA4}");
        metadata.Add("Name", "程序包引用");
        metadata.Add("MenuName", "程序包引用");
        metadata.Add("SmallImagePath", "Resources/ProjectReferences_16x16.png");
        metadata.Add("LargeImagePath", "");
        metadata.Add("DefaultCreationTime", (NationalInstruments.Shell.ToolWindowCreationTime)1);
        metadata.Add("DefaultCreationMode", (NationalInstruments.Shell.ToolWindowCreationMode)0);
        metadata.Add("DefaultLocation", (NationalInstruments.Shell.ToolWindowLocation)0);
        metadata.Add("AssociatedDocumentType", "");
        metadata.Add("Weight", 0.5);
        metadata.Add("ForceOpenPinned", true);
        metadata.Add("VisibleInApplicationMenu", (NationalInstruments.Shell.VisibilityOption)2);
        metadata.Add("ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType");
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", metadata, "Accessors", (object)33554898))};
    }
    /// <summary>
    /// Feature toggles as parallel arrays: index i of FeatureCategory, FeatureName,
    /// FeatureTogglePreferenceName, RequiredFeatureToggles, EnabledAtReadiness and
    /// UserVisibleAtReadiness together describe toggle i, and each array has eight elements. For
    /// example, index 0 is the in-document alert toggle with category Document, EnabledAtReadiness
    /// 0 and UserVisibleAtReadiness 2, while indexes 1 to 7 have EnabledAtReadiness -1. Adding or
    /// removing a toggle means changing every array at the same index, or later entries shift onto
    /// the wrong names.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // RequiredFeatureToggles is an array of IEnumerable<string> whose eight elements are all
        // empty string arrays. The readiness arrays hold plain ints, not enum values.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.i("Weight", (object)0d, "FeatureCategory", new string[]{"Document", "Application/Library editor", "Application/Library editor", "Application/Library editor", "Application/Library editor", "Application/Library editor", "Application/Library editor", "Application/Library editor"}, "FeatureName", new string[]{"Display In-document alert for installed content", "Conditional compile symbols editing", "Application/Library-level conditional compile symbols editing", "Use new embedded component definition source model", "Do not automatically reference any installed packages on load", "Enable deleting Component configurations that are set active on some target", "Enable multiple component configurations", "Enable drag/drop from Windows Explorer to Application/Library document"}, "FeatureTogglePreferenceName", new string[]{"ComponentEditor.FeatureToggle.DisplayAlertForInstalledContent", "ComponentEditor.FeatureToggle.ConditionalCompileSymbolEditing", "ComponentEditor.FeatureToggle.ComponentLevelConditionalCompileSymbolEditing", "ComponentEditor.FeatureToggle.NewEmbeddedComponentDefinitionSourceModel", "ComponentEditor.FeatureToggle.DontAutoReferencePackages", "ComponentEditor.FeatureToggle.DeleteActiveConfigurations", "ComponentEditor.FeatureToggle.MultipleComponentConfigurations", "ComponentEditor.FeatureToggle.DragDropFromWindowsExplorer"}, "RequiredFeatureToggles", new System.Collections.Generic.IEnumerable<string>[]{new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0]}, "EnabledAtReadiness", new int[]{0, -1, -1, -1, -1, -1, -1, -1}, "UserVisibleAtReadiness", new int[]{2, 2, 2, 2, 2, 2, 2, 2}, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", (object)33554904))};
    }
    /// <summary>
    /// Parser for the CompileSignature element, in a different XML namespace from the component
    /// elements. The method named in ExportTypeIdentity is ComponentExportSignature.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CompileSignature"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.ComponentExportSignature(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667995))};
    }
    /// <summary>
    /// Parser and factory entries for ExportedFunction in the binary-component namespace. Its
    /// ModelDefinitionType ExportedFunction is also the keyword jo binds to.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]{"ExportedFunction"}, "XmlNamespace", new string[]{"http://www.ni.com/BinaryComponent"}, "ModelDefinitionType", "ExportedFunction", "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.ExportedFunction(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668001)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[]{"ExportedFunction"}, "XmlNamespace", new string[]{"http://www.ni.com/BinaryComponent"}, "ModelDefinitionType", "ExportedFunction", "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.ExportedFunction(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668001))};
    }
    /// <summary>
    /// ProvidedInterface has three elements, and IDependencyTargetExport appears both inside the
    /// first comma-joined string and on its own as the second. The service is bound by keyword
    /// ExportedFunction, with ImmediateBind and MustSignalModelLoadedFromUIThread true.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToKeywords", new string[]{"ExportedFunction"}, "ImmediateBind", new bool[]{true}, "MustSignalModelLoadedFromUIThread", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554908))};
    }
    /// <summary>
    /// The element name ImportedFunctionDiagramParameter differs from the
    /// ExportedFunctionDiagramParameter method named in ExportTypeIdentity, so a search for one
    /// name misses the other.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ImportedFunctionDiagramParameter"}, "XmlNamespace", new string[]{"http://www.ni.com/BinaryComponent"}, "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.ExportedFunctionDiagramParameter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668044))};
    }
    /// <summary>
    /// Parser and factory entries for GllInterfaceDefinition with model type
    /// BinaryComponentDefinition. Its StaticBindingKeywords value is exactly the keyword kb binds
    /// its compiler service to.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"GllInterfaceDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ModelDefinitionType", "BinaryComponentDefinition", "StaticBindingKeywords", new string[]{"NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition.Moc"}, "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668052)), CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[]{"GllInterfaceDefinition"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ModelDefinitionType", "BinaryComponentDefinition", "StaticBindingKeywords", new string[]{"NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition.Moc"}, "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668052))};
    }
    /// <summary>
    /// Owning-component provider; only ExportTypeIdentity reaches the metadata call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.IOwningComponentProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.MocCommon.IOwningComponentProvider"), "Accessors", (object)33554914))};
    }
    /// <summary>
    /// Shared ILinkingMessageHandler. jt and ju are two more parts with the same contract and
    /// metadata, so three methods here export this contract.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> js(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.ILinkingMessageHandler", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.ILinkingMessageHandler", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554919))};
    }
    /// <summary>
    /// Second ILinkingMessageHandler export, matching js apart from Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.ILinkingMessageHandler", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.ILinkingMessageHandler", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554920))};
    }
    /// <summary>
    /// Third ILinkingMessageHandler export, matching js apart from Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ju(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Compiler.ILinkingMessageHandler", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Compiler.ILinkingMessageHandler", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554921))};
    }
    /// <summary>
    /// Symbol table provider bound by the BuildSpecification keyword, with IBindOnTargetedService
    /// and ImmediateBind. jx provides the same interface for ComponentMoC without either.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.Compiler.ISymbolTableProvider", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new string[]{"BuildSpecification"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554950))};
    }
    /// <summary>
    /// Compiler service bound by keyword ComponentMoC together with IBindOnTargetedService. ka and
    /// kb use the identical first ProvidedInterface string but pair it with IImmediateBindService
    /// and bind to other keywords.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new string[]{"ComponentMoC"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554952))};
    }
    /// <summary>
    /// Symbol table provider for ComponentMoC with no bind-timing entries, unlike jv.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.Compiler.ISymbolTableProvider"}, "BindsToKeywords", new string[]{"ComponentMoC"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554956))};
    }
    /// <summary>
    /// Shared component compiler plugin. jz, kc and kd export the same contract and metadata from
    /// other parts and differ only in Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554960))};
    }
    /// <summary>
    /// Component compiler plugin, matching jy apart from Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> jz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554963))};
    }
    /// <summary>
    /// Compiler service with IImmediateBindService, bound to a dotted keyword ending in
    /// ExportedFunction.Moc. It shares its first ProvidedInterface element with jw and kb.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ka(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToKeywords", new string[]{"NationalInstruments.ComponentEditor.SourceModel.ExportedFunction.Moc"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554972))};
    }
    /// <summary>
    /// Compiler service bound to the GllInterfaceDefinition Moc keyword that jq declares as its
    /// StaticBindingKeywords value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> kb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToKeywords", new string[]{"NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition.Moc"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554976))};
    }
    /// <summary>
    /// Component compiler plugin, matching jy apart from Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> kc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554982))};
    }
    /// <summary>
    /// Component compiler plugin, matching jy apart from Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> kd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554983))};
    }
    /// <summary>
    /// Exports a nested type. The contract uses the reflection form Outer+Nested, and MembertType
    /// is MemberTypes.NestedType rather than Method, which is the only such value in this class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ke(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.ComponentEditor.SourceModel.ComponentExtensions+ComponentMemberBlacklist", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ComponentExtensions+ComponentMemberBlacklist"), "MembertType", (object)System.Reflection.MemberTypes.NestedType, "Accessors", (object)33555106))};
    }
    /// <summary>
    /// Parser method on a nested type, written as DistributionDefinition+DistributionBuildTarget in
    /// ExportTypeIdentity. The XmlLocalName is only the nested part, DistributionBuildTarget.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> kf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DistributionBuildTarget"}, "XmlNamespace", new string[]{"http://www.ni.com/GComponent.xsd"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionDefinition+DistributionBuildTarget(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100669167))};
    }
}
