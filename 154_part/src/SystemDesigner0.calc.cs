/// <summary>
/// Builds MEF export definitions for one composable part. Each method takes the part's
/// ComposablePartDefinition and passes it unchanged as the first argument to
/// CachingStub0.CreateExportDefinition. It then returns a new array holding the resulting export or
/// exports. The second argument is a nested key/value structure with ContractName, Metadata and
/// Accessors keys (plus MembertType in ap), built by StandardDictionaryGeneratorStub calls or, for
/// the two 25-entry display records, by a Dictionary literal. The methods share no state, can be
/// called in any order and allocate fresh arrays on every call.
/// </summary>
internal static class ExportsDefinitions0 {
    
    /// <summary>
    /// Exports the IProcessServiceBuilder contract with one associated namespace, not restricted to
    /// internal namespaces. The CreationPolicy key is MEF's standard creation-policy metadata name,
    /// and Shared asks the container for one shared instance rather than one per import. Nine other
    /// methods (at, av, ax, az, ba, bb, bc, be, bf) export this contract with identical metadata
    /// and differ only in the Accessors number. A change meant for all of them has to be repeated
    /// in each of the ten.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ao(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Across this class, StandardDictionaryGeneratorStub.b is called with one key/value pair,
        // c with two, d with three, e with four and f with five. Here d gets ContractName,
        // Metadata and Accessors, and the nested e gets the four metadata pairs. Adding or
        // removing a pair changes which of these calls matches the argument count.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
                                "http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554434))};
    }
    
    /// <summary>
    /// Returns the only two-element array in the class: an ExportDefinitionFactory export and an
    /// XmlParserFactoryMethod export with identical metadata. Both carry the same Accessors value,
    /// which no other method uses. Both describe a method member (MembertType is
    /// MemberTypes.Method) whose ExportTypeIdentity reads as a function from IElementCreateInfo to
    /// Element. They are keyed to the DevSystem model definition type and the DevSystem local XML
    /// name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ap(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The outer call here has four pairs, MembertType being the extra one, and each inner
        // metadata call has five. StaticBindingKeywords lists two keywords, DevSystem and
        // DefaultCompiledTarget, while XmlLocalName and XmlNamespace are one-element arrays. The
        // two blocks below are copies, so an edit to one that is not made to the other leaves the
        // two exports describing the member differently.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem", "StaticBindingKeywords", new string[] {
                                "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem",
                                "{http://www.ni.com/MocCommon}DefaultCompiledTarget"}, "XmlLocalName", new string[] {
                                "DevSystem"}, "XmlNamespace", new string[] {
                                "http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663302)),
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem", "StaticBindingKeywords", new string[] {
                                "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem",
                                "{http://www.ni.com/MocCommon}DefaultCompiledTarget"}, "XmlLocalName", new string[] {
                                "DevSystem"}, "XmlNamespace", new string[] {
                                "http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663302))};
    }
    
    /// <summary>
    /// Publishes DevSystem as a catalog item of kind Process.DevSystem with Published access. The
    /// kind name matches the FullyQualifiedKindName declared in bg, and the item name matches the
    /// FullyQualifiedCatalogItemName of bd's display record.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // ErrorMessage is passed as a literal null, so the metadata keeps the key with a null
        // value instead of leaving it out.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DevSystem", "AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554436))};
    }
    
    /// <summary>
    /// Registers an envoy service factory that lists two provided interfaces, ITargetInfoService
    /// and ICreateItemsInScopeRules, for the DevSystem keyword. Both lists are string arrays, so a
    /// single interface or keyword still needs a one-element array, as in ay.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ar(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Weight is the double literal 1.0, so it is stored boxed as a double. Writing the int 1
        // instead would box an int, and unboxing that as double throws InvalidCastException.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] {
                                "NationalInstruments.SourceModel.Envoys.ITargetInfoService",
                                "NationalInstruments.SourceModel.Envoys.ICreateItemsInScopeRules"}, "BindsToKeywords", new string[] {
                                "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554437))};
    }
    
    /// <summary>
    /// Same IProcessServiceBuilder export as ao; only the Accessors value differs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> at(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
                                "http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554438))};
    }
    
    /// <summary>
    /// Declares a Shared namespace schema export with a NamespaceName and a SchemaVersion string.
    /// aw, bi and bp have the same shape for other namespaces; au, aw and bp share one version
    /// string and bi has a different one.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> au(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Desktop", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554439))};
    }
    
    /// <summary>
    /// Same IProcessServiceBuilder export as ao; only the Accessors value differs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> av(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
                                "http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554440))};
    }
    
    /// <summary>
    /// Schema export for a system-diagram plugins namespace, with the same version string as au and
    /// bp.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDiagram/SystemDiagramPlugins", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554441))};
    }
    
    /// <summary>
    /// Same IProcessServiceBuilder export as ao; only the Accessors value differs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ax(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
                                "http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554442))};
    }
    
    /// <summary>
    /// Envoy service factory that provides IProvideNameScopingInfo and binds to the
    /// DefaultCompiledTarget keyword instead of DevSystem. Unlike ar it passes no Weight key, so
    /// its metadata has three pairs and is built with d rather than e.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ay(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] {
                                "NationalInstruments.SourceModel.Envoys.IProvideNameScopingInfo"}, "BindsToKeywords", new string[] {
                                "{http://www.ni.com/MocCommon}DefaultCompiledTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554443))};
    }
    
    /// <summary>
    /// Same IProcessServiceBuilder export as ao; only the Accessors value differs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> az(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
                                "http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554444))};
    }
    
    /// <summary>
    /// Same IProcessServiceBuilder export as ao; only the Accessors value differs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ba(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
                                "http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554446))};
    }
    
    /// <summary>
    /// Same IProcessServiceBuilder export as ao; only the Accessors value differs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
                                "http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554449))};
    }
    
    /// <summary>
    /// Same IProcessServiceBuilder export as ao; only the Accessors value differs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
                                "http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554451))};
    }
    
    /// <summary>
    /// Exports the display record for the DevSystem catalog item published by aq. Display name,
    /// short name and tooltip all read This Computer, and the parent name is a NotInPalette entry.
    /// Only the palette and small icon paths are non-empty strings; the other icon paths are the
    /// empty string. Weight is 0.5, compared with 0.1 in br's PC record.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The 25 pairs go into a Dictionary literal rather than one of the helper calls, the
        // largest of which takes five pairs. The capacity of 25 equals the entry count, so filling
        // it needs no resize. Each initializer entry calls Add, so a repeated key throws
        // ArgumentException when this method runs, and null values are stored as given. Synonyms
        // is an empty array while SynonymResourceKeys is null. Lookup is by key, so the listed
        // order does not matter and differs from br's.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(25) {
            { "ErrorMessage", null },
            { "DisplayName", "This Computer" },
            { "ShortName", "This Computer" },
            { "Synonyms", new string[0] },
            { "Tooltip", "This Computer" },
            { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
            { "DisplayNameResourceKey", "DevSystemDisplayName" },
            { "TooltipResourceKey", null },
            { "ShortNameResourceKey", null },
            { "SynonymResourceKeys", null },
            { "FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem" },
            { "IconViewIconPath", "" },
            { "LargeIconPath", "" },
            { "PaletteIconPath", "pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/Palette_PC40x40.xml" },
            { "PartsViewIconPath", "" },
            { "SmallIconPath", "pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/Palette_PC16x16.xml" },
            { "Weight", 0.5 },
            { "ModelDefinitionTypeLocalName", null },
            { "ModelDefinitionTypeNamespace", null },
            { "ContextHelpDomain", null },
            { "ContextHelpId", null },
            { "ContextHelpMoc", null },
            { "ContextHelpDifferentiator", null },
            { "ExampleIdentifier", null },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
        };
        // The prebuilt dictionary is passed as the Metadata value, so the outer call still has the
        // usual three pairs.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33554454))};
    }
    
    /// <summary>
    /// Same IProcessServiceBuilder export as ao; only the Accessors value differs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> be(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
                                "http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554455))};
    }
    
    /// <summary>
    /// Same IProcessServiceBuilder export as ao; only the Accessors value differs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
                                "http://www.ni.com/SystemDesigner/Desktop/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554457))};
    }
    
    /// <summary>
    /// Declares the concrete kind Process.DevSystem with base kind Process.Host. The base name
    /// matches the kind declared in bh, and the kind name matches the ExpandedKindName in aq.
    /// Renaming any of these strings means renaming every matching string in the class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DevSystem", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.Host", "IsAbstract", false, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554459))};
    }
    
    /// <summary>
    /// Declares Process.Host, whose base Process.Target lies in a different namespace from the
    /// kinds declared here; bg and bl both name Process.Host as their base. IsAbstract comes first
    /// here instead of last, which changes only the argument order, not the pairs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.Host", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Target", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554461))};
    }
    
    /// <summary>
    /// Schema export for the namespace that holds this class's kinds and catalog items. Its version
    /// string differs from the one shared by au, aw and bp.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Desktop/SystemModel", "SchemaVersion", "5.1.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554462))};
    }
    
    /// <summary>
    /// Declares Process.DesktopPlatform, deriving from Process.Platform in the other namespace; bn
    /// publishes the HostPlatform item of this kind.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DesktopPlatform", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Platform", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554464))};
    }
    
    /// <summary>
    /// Declares Process.Desktop, deriving from Process.Chassis; bo exports the Desktop item of this
    /// kind and br its display record.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.Desktop", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Chassis", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554465))};
    }
    
    /// <summary>
    /// Declares Process.DesktopHost with base Process.Host. Apart from DevSystem, it is the only
    /// kind here whose base kind is also declared in this class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DesktopHost", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.Host", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554466))};
    }
    
    /// <summary>
    /// Declares Process.DesktopModule, deriving from Process.Module; no catalog item or display
    /// record in this class names this kind.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DesktopModule", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Module", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554467))};
    }
    
    /// <summary>
    /// Publishes HostPlatform as a Published catalog item of kind Process.DesktopPlatform. Unlike
    /// aq's item, no display record for it is exported here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published, "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}HostPlatform", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.DesktopPlatform", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554468))};
    }
    
    /// <summary>
    /// Exports the Desktop item with Restricted access, the only catalog item in this class not
    /// marked Published; br supplies its display record.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.f("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Restricted, "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Desktop", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Process.Desktop", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554469))};
    }
    
    /// <summary>
    /// Schema export for a second system-diagram namespace, with the same version string as au and
    /// aw.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Desktop/SystemDiagram", "SchemaVersion", "4.5.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554470))};
    }
    
    /// <summary>
    /// Registers IPushCommandContent bound by keyword to a system diagram definition type name. Its
    /// metadata has only BindsToKeywords and ExportTypeIdentity, so it is built with c.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[] {
                                "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554471))};
    }
    
    /// <summary>
    /// Display record for the Desktop catalog item exported by bo, with names and tooltip reading
    /// PC. The parent name places it under a PC entry. The icon-view, parts-view, palette and small
    /// icon paths are set, while LargeIconPath is the empty string.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> br(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Holds the same 25 keys as bd in a different order, with the same capacity and
        // duplicate-key rules. Nothing ties the two key sets together, so a key added to one
        // record appears in the other only if added there by hand. Weight 0.1 is a double literal,
        // like bd's 0.5.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(25) {
            { "DisplayNameResourceKey", "DesktopComputerDisplayName" },
            { "SmallIconPath", "pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/Palette_PC16x16.xml" },
            { "PaletteIconPath", "pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/Palette_PC40x40.xml" },
            { "ErrorMessage", null },
            { "DisplayName", "PC" },
            { "ShortName", "PC" },
            { "Synonyms", new string[0] },
            { "Tooltip", "PC" },
            { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/Desktop}PC" },
            { "TooltipResourceKey", null },
            { "ShortNameResourceKey", null },
            { "SynonymResourceKeys", null },
            { "FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}Desktop" },
            { "IconViewIconPath", "pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/IconView_PC.xml" },
            { "LargeIconPath", "" },
            { "PartsViewIconPath", "pack://application:,,,/NationalInstruments.Desktop.SystemDesign;component/Images/PartsView_PC40x40.xml" },
            { "Weight", 0.1 },
            { "ModelDefinitionTypeLocalName", null },
            { "ModelDefinitionTypeNamespace", null },
            { "ContextHelpDomain", null },
            { "ContextHelpId", null },
            { "ContextHelpMoc", null },
            { "ContextHelpDifferentiator", null },
            { "ExampleIdentifier", null },
            { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
        };
        // Accessors values are distinct across methods and rise in method order, apart from ap's,
        // whose two exports share one value.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", 33554472))};
    }
    
    /// <summary>
    /// Exports ITargetSelectorSection with ExportTypeIdentity as its only metadata pair, the single
    /// call to b in this class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.ITargetSelectorSection", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.ITargetSelectorSection"), "Accessors", 33554476))};
    }
}
