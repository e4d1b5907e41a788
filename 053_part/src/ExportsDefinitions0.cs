/// <summary>
/// Builds the export descriptions that a group of composable parts offer to the Managed
/// Extensibility Framework. Each method takes the ComposablePartDefinition that owns the exports
/// and returns a new array of ExportDefinition values built from fixed contract names and metadata.
/// Every method follows the same path: literal key/value arguments for "ContractName", "Metadata"
/// and "Accessors" go through StandardDictionaryGeneratorStub into
/// CachingStub0.CreateExportDefinition together with partDefinition, and each result fills one slot
/// of the returned array. The methods share no state, so they can be called in any order and any
/// number of times; each call allocates its own arrays and metadata. The exports fall into
/// families: process service builders, namespace schemas, element kinds with their base kinds,
/// catalog items with their display information, envoy service factories, an element factory method
/// and push command content.
/// </summary>
internal static class ExportsDefinitions0 {
    /// <summary>
    /// Returns one export under the IProcessServiceBuilder contract. Its metadata ties the builder
    /// to the desktop system model namespace, sets IsRestrictedToInternalNamespaces to false and
    /// requests CreationPolicy.Shared, which under MEF means a container hands one shared instance
    /// to every importer. Nine other methods below repeat this metadata exactly, and only their
    /// Accessors numbers differ.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> an(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The metadata is nested as the value of the "Metadata" key rather than spread among the
        // outer keys. MEF metadata is read by exact key string, so a misspelled key such as
        // "AssociatedNamespaces" would go unnoticed by the compiler.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554434))};
    }
    /// <summary>
    /// Returns two exports for the same member, one under the "ExportDefinitionFactory" contract
    /// and one under XmlParserFactoryMethod. The two metadata blocks are identical and share one
    /// Accessors number, so a change to the element's XML name, namespace or keywords has to be
    /// made in both entries to keep them in step.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ao(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // MembertType (spelled as it stands) is MemberTypes.Method, and ExportTypeIdentity names a
        // member that takes IElementCreateInfo and returns Element, so these exports describe a
        // method, not a type. XmlLocalName and XmlNamespace split the expanded name in
        // ModelDefinitionType: for "{namespace}DevSystem" the local name is DevSystem and the
        // namespace is the braced part. StaticBindingKeywords holds the element's own expanded
        // name plus a second keyword from another namespace.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem", "StaticBindingKeywords", new string[]{"{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem", "{http://www.ni.com/MocCommon}DefaultCompiledTarget"}, "XmlLocalName", new string[]{"DevSystem"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663302)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem", "StaticBindingKeywords", new string[]{"{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem", "{http://www.ni.com/MocCommon}DefaultCompiledTarget"}, "XmlLocalName", new string[]{"DevSystem"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100663302))};
    }
    /// <summary>
    /// Publishes DevSystem as a catalog item. ExpandedItemName and ExpandedKindName use the
    /// "{namespace}Name" form; the kind given here, Process.DevSystem, is the one bf declares, and
    /// the item name is the one bc supplies display information for.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ap(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // AccessModifier is an integer cast to CatalogAccessModifier; this entry and bm use 1,
        // while bn uses 0. ErrorMessage is passed as null, so the key is present with a null value
        // instead of being absent.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (object)(NationalInstruments.SourceModel.CatalogAccessModifier)1, "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DevSystem", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (object)33554436))};
    }
    /// <summary>
    /// Registers an envoy service factory for elements tagged with the DevSystem keyword.
    /// ProvidedInterface lists ITargetInfoService and ICreateItemsInScopeRules as strings rather
    /// than types, so renaming either interface is not caught by the compiler here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Weight is the double 1.0. ax, the other envoy factory in this class, sets no Weight and
        // binds to a different keyword, so the two do not bind to the same keyword.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ITargetInfoService", "NationalInstruments.SourceModel.Envoys.ICreateItemsInScopeRules"}, "BindsToKeywords", new string[]{"{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem"}, "Weight", (object)1d, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554437))};
    }
    /// <summary>
    /// A second IProcessServiceBuilder export whose metadata equals an's; the Accessors value is
    /// the only thing that distinguishes the two.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ar(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554438))};
    }
    /// <summary>
    /// Declares the schema for the desktop namespace. NamespaceName and SchemaVersion together
    /// identify it; at, av and bo share one SchemaVersion string, and bh carries a different one.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> at(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // CreationPolicy.Shared appears again inside the metadata, so a container creates at most
        // one schema instance for this export and shares it.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Desktop", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554439))};
    }
    /// <summary>
    /// Another copy of the IProcessServiceBuilder metadata; its Accessors value is unique among the
    /// methods in this class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> au(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554440))};
    }
    /// <summary>
    /// Schema for the system diagram plugins namespace, the only one of the four schemas here whose
    /// namespace lies outside the desktop path used by at, bh and bo.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> av(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDiagram/SystemDiagramPlugins", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554441))};
    }
    /// <summary>
    /// IProcessServiceBuilder export again; keep its metadata identical to an's if the shared
    /// builder settings ever change, since none of the copies refers to another.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554442))};
    }
    /// <summary>
    /// Envoy service factory that provides IProvideNameScopingInfo for anything tagged with the
    /// DefaultCompiledTarget keyword, which is the same second keyword that ao's
    /// StaticBindingKeywords carries.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ax(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The metadata has only three pairs, with no Weight and no creation policy, so this export
        // does not request CreationPolicy.Shared the way the builder and schema exports do.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IProvideNameScopingInfo"}, "BindsToKeywords", new string[]{"{http://www.ni.com/MocCommon}DefaultCompiledTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554443))};
    }
    /// <summary>
    /// Same IProcessServiceBuilder contract and metadata as an; only the Accessors number is new.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ay(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554444))};
    }
    /// <summary>
    /// IProcessServiceBuilder export; the Accessors numbers skip ahead here and are not consecutive
    /// across methods, so they cannot be computed from a method's position.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> az(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554446))};
    }
    /// <summary>
    /// IProcessServiceBuilder export, identical to the others apart from Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ba(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554449))};
    }
    /// <summary>
    /// IProcessServiceBuilder export; one more instance of the repeated builder metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554451))};
    }
    /// <summary>
    /// Builds the display information for the DevSystem catalog item in separate steps: a one-slot
    /// array, a 25-entry metadata dictionary, and a single CreateExportDefinition call whose result
    /// is stored at index 0.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // One slot only, so callers enumerating the result see exactly one export.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] definitions = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // target and definitions refer to the same array, so the store through target below fills
        // the array that is returned.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] target = definitions;
        // index stays 0; with a length-1 array any other value would throw
        // IndexOutOfRangeException at the store.
        int index = 0;
        // An alias of partDefinition, passed on unchanged.
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
        string metadataKey = "Metadata";
        // Capacity 25 equals the number of Add calls that follow, so the dictionary does not
        // resize while it is filled. Dictionary.Add throws ArgumentException on a repeated key, so
        // accidentally adding a key twice fails at runtime instead of overwriting the first value.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(25);
        // A resource key is stored next to the literal DisplayName below; both end up in the
        // metadata, and nothing here chooses between them.
        metadata.Add("DisplayNameResourceKey", (object)"DevSystemDisplayName");
        // The two palette icon paths are pack URIs, the WPF scheme for resources inside an
        // assembly.
        metadata.Add("SmallIconPath", (object)"pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/Palette_PC16x16.xml");
        metadata.Add("PaletteIconPath", (object)"pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/Palette_PC40x40.xml");
        // Keys with null values are still added, so all 25 keys are present and indexing the
        // dictionary by any of them returns null instead of throwing KeyNotFoundException.
        metadata.Add("ErrorMessage", (object)null);
        // DisplayName, ShortName and Tooltip hold the same literal text, so changing the visible
        // name means editing all three.
        metadata.Add("DisplayName", (object)"这台电脑");
        metadata.Add("ShortName", (object)"这台电脑");
        // Synonyms is an empty string array, while SynonymResourceKeys below is null; code that
        // reads both has to handle both forms.
        metadata.Add("Synonyms", (object)new string[0]);
        metadata.Add("Tooltip", (object)"这台电脑");
        // Places this item under a NotInPalette parent, whereas bq places its item under a PC
        // parent in the desktop namespace.
        metadata.Add("FullyQualifiedParentName", (object)"{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("TooltipResourceKey", (object)null);
        metadata.Add("ShortNameResourceKey", (object)null);
        metadata.Add("SynonymResourceKeys", (object)null);
        // Matches the ExpandedItemName exported by ap, so both describe the same expanded
        // DevSystem name.
        metadata.Add("FullyQualifiedCatalogItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem");
        // Three of the icon path keys hold empty strings here, while bq fills two of them with
        // pack URIs.
        metadata.Add("IconViewIconPath", (object)"");
        metadata.Add("LargeIconPath", (object)"");
        metadata.Add("PartsViewIconPath", (object)"");
        // Boxed as a double 0.5 (bq uses 0.1); unboxing requires the exact type, so a reader must
        // unbox with (double), not (float) or (decimal).
        metadata.Add("Weight", (object)0.5);
        // The model definition type and context help entries are all null for this item.
        metadata.Add("ModelDefinitionTypeLocalName", (object)null);
        metadata.Add("ModelDefinitionTypeNamespace", (object)null);
        metadata.Add("ContextHelpDomain", (object)null);
        metadata.Add("ContextHelpId", (object)null);
        metadata.Add("ContextHelpMoc", (object)null);
        metadata.Add("ContextHelpDifferentiator", (object)null);
        metadata.Add("ExampleIdentifier", (object)null);
        // Repeats the contract name, as most exports in this class do; ao is the exception, where
        // ExportTypeIdentity names a method signature.
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // The filled dictionary becomes the value of the "Metadata" key, and the single export
        // lands in slot 0 before the array is returned.
        target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33554454));
        return definitions;
    }
    /// <summary>
    /// IProcessServiceBuilder export with the shared builder metadata and its own Accessors number.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554455))};
    }
    /// <summary>
    /// The last of the ten IProcessServiceBuilder exports; all ten carry the same four metadata
    /// pairs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> be(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554457))};
    }
    /// <summary>
    /// Declares the non-abstract kind Process.DevSystem, whose base kind is the desktop
    /// Process.Host. With bg, where Process.Host in turn derives from the system model's
    /// Process.Target, this forms the chain DevSystem, then Host, then Target.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Each name is matched as a whole string, so a typo in either braced namespace yields a
        // name that no longer matches the kind declared in bg.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DevSystem", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.Host", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554459))};
    }
    /// <summary>
    /// Declares Process.Host in the desktop namespace with a base kind in the general system model
    /// namespace; bf and bk both name this kind as their base.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.Host", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Target", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554461))};
    }
    /// <summary>
    /// Schema for the desktop system model namespace, which holds most of the kinds and catalog
    /// items in this class; its SchemaVersion differs from the one the other three schemas share.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Desktop/SystemModel", "SchemaVersion", "5.1.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554462))};
    }
    /// <summary>
    /// DesktopPlatform derives from the system model's Process.Platform; bm publishes the
    /// HostPlatform catalog item of this kind.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DesktopPlatform", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Platform", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554464))};
    }
    /// <summary>
    /// Process.Desktop derives from Process.Chassis; bn's Desktop catalog item uses this kind.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.Desktop", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Chassis", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554465))};
    }
    /// <summary>
    /// DesktopHost, like DevSystem in bf, derives from the desktop Process.Host, so the two are
    /// siblings under one base.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DesktopHost", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.Host", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554466))};
    }
    /// <summary>
    /// DesktopModule derives from Process.Module; none of the catalog items in this class uses it.
    /// All six kinds declared here set IsAbstract to false.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", (object)false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DesktopModule", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Module", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object)33554467))};
    }
    /// <summary>
    /// Catalog item HostPlatform of kind Process.DesktopPlatform. Here the item's local name
    /// differs from the kind's, unlike ap and bn, where both share one local name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (object)(NationalInstruments.SourceModel.CatalogAccessModifier)1, "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}HostPlatform", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DesktopPlatform", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (object)33554468))};
    }
    /// <summary>
    /// Desktop catalog item, the only one here with AccessModifier 0; bq supplies its display
    /// information.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", (object)(NationalInstruments.SourceModel.CatalogAccessModifier)0, "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Desktop", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.Desktop", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (object)33554469))};
    }
    /// <summary>
    /// Schema for the desktop system diagram namespace, sharing its SchemaVersion string with at
    /// and av.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Desktop/SystemDiagram", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554470))};
    }
    /// <summary>
    /// Push command content bound to the SystemDiagramDefinition keyword, which is a dotted
    /// type-style name rather than the braced XML form the other BindsToKeywords entries use. Its
    /// metadata has just two pairs and sets no creation policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554471))};
    }
    /// <summary>
    /// Display information for the Desktop catalog item, assembled the same way as bc: a one-slot
    /// array, a 25-entry dictionary and one export at index 0. Unlike bc, it fills IconViewIconPath
    /// and PartsViewIconPath and places the item under a PC parent.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] definitions = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] target = definitions;
        int index = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
        string metadataKey = "Metadata";
        // If keys are added or removed, the capacity should be kept in step; a mismatch only costs
        // a resize or spare space, not correctness.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(25);
        // The resource key differs from bc's, while both entries share the same two palette icon
        // paths below.
        metadata.Add("DisplayNameResourceKey", (object)"DesktopComputerDisplayName");
        metadata.Add("SmallIconPath", (object)"pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/Palette_PC16x16.xml");
        metadata.Add("PaletteIconPath", (object)"pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/Palette_PC40x40.xml");
        metadata.Add("ErrorMessage", (object)null);
        // DisplayName, ShortName and Tooltip all read "PC".
        metadata.Add("DisplayName", (object)"PC");
        metadata.Add("ShortName", (object)"PC");
        metadata.Add("Synonyms", (object)new string[0]);
        metadata.Add("Tooltip", (object)"PC");
        // The parent is a PC node in the desktop namespace, so this item sits in a palette group,
        // unlike bc's NotInPalette parent.
        metadata.Add("FullyQualifiedParentName", (object)"{http://www.ni.com/SystemDesigner/Desktop}PC");
        metadata.Add("TooltipResourceKey", (object)null);
        metadata.Add("ShortNameResourceKey", (object)null);
        metadata.Add("SynonymResourceKeys", (object)null);
        // Matches bn's ExpandedItemName for the Desktop item.
        metadata.Add("FullyQualifiedCatalogItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Desktop");
        metadata.Add("IconViewIconPath", (object)"pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/IconView_PC.xml");
        metadata.Add("LargeIconPath", (object)"");
        metadata.Add("PartsViewIconPath", (object)"pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/PartsView_PC40x40.xml");
        // Boxed double 0.1, lower than bc's 0.5; read it back by unboxing as double.
        metadata.Add("Weight", (object)0.1);
        metadata.Add("ModelDefinitionTypeLocalName", (object)null);
        metadata.Add("ModelDefinitionTypeNamespace", (object)null);
        metadata.Add("ContextHelpDomain", (object)null);
        metadata.Add("ContextHelpId", (object)null);
        metadata.Add("ContextHelpMoc", (object)null);
        metadata.Add("ContextHelpDifferentiator", (object)null);
        metadata.Add("ExampleIdentifier", (object)null);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // Stored in slot 0 of the one-element array; the Accessors number here is the largest in
        // the class, and apart from ao's shared pair no two methods use the same one.
        target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33554472));
        return definitions;
    }
}
