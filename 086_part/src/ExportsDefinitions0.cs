/*
 * Builds the MEF export definitions that a composable part advertises, with one static method per
 * exported member, each returning a new array of one or two ExportDefinition objects from
 * CachingStub0.CreateExportDefinition. Every call forwards the caller's part definition unchanged,
 * together with name/value arguments for a contract name, a metadata set and an Accessors integer,
 * and exports of methods add a MembertType entry. No fields exist here, so the methods may be
 * called in any order and any number of times. Many strings recur across methods, such as one
 * qualified kind name, two model definition types and two XML namespaces, and they agree only
 * because they are typed identically, so renaming one means updating every copy. Every metadata
 * set has an ExportTypeIdentity entry, which MEF compares with an import's required type identity
 * when matching.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Declares no fields, so nothing is carried between calls; each method's result depends only on
/// its argument and on what CachingStub0 does with it.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// The outer call passes six arguments, alternating a string name and a value. The metadata
    /// mixes a scalar Weight with six one-element arrays. Because all six arrays have length one
    /// they line up at index zero, and growing one without the others would break that alignment.
    /// Weight is written as 0d so that the boxed value is a double. Unboxing an object that holds
    /// an int as double throws InvalidCastException, so a plain 0 would fail any reader that
    /// unboxes it as double.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ao(ComposablePartDefinition @as)
    {
        // RequiredFeatureToggles puts an empty string array in its single slot, so the entry
        // exists but lists nothing. That differs from a null or absent entry.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.i("Weight", 0d, "FeatureCategory", new string[] { null }, "FeatureName", new string[] { null }, "FeatureTogglePreferenceName", new string[] { "Matlab.FeatureToggle.OpenInMatlabButton" }, "RequiredFeatureToggles", new IEnumerable<string>[] { new string[0] }, "EnabledAtReadiness", new int[] { 0 }, "UserVisibleAtReadiness", new int[] { 2 }, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", 33554434)), };
    }
    /// <summary>
    /// Builds the metadata as an explicit Dictionary&lt;string, object&gt; with capacity 25,
    /// exactly its entry count, so the table is sized once. Capacity is only a hint, so adding a
    /// key merely causes a resize. The collection initializer calls Add per entry, so a repeated
    /// key would throw ArgumentException each time this method runs. Most values are null, which
    /// Dictionary accepts as values. FullyQualifiedCatalogItemName is the same qualified name that
    /// ar and at repeat, so all three copies must change together.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ap(ComposablePartDefinition @as)
    {
        // Weight is the double 0.5. ModelDefinitionTypeLocalName equals the first serialized value
        // in ar and the XmlLocalName in av, which ties the three exports to one local name.
        return new ExportDefinition[] { 
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", new Dictionary<string, object>(25) { 
                    { "ErrorMessage", null },
                    { "DisplayName", null },
                    { "ShortName", null },
                    { "Synonyms", new string[0] },
                    { "Tooltip", null },
                    { "FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette" },
                    { "DisplayNameResourceKey", null },
                    { "TooltipResourceKey", null },
                    { "ShortNameResourceKey", null },
                    { "SynonymResourceKeys", null },
                    { "FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/Matlab/SystemModel}Process.MatlabInterface" },
                    { "IconViewIconPath", null },
                    { "LargeIconPath", null },
                    { "PaletteIconPath", null },
                    { "PartsViewIconPath", null },
                    { "SmallIconPath", null },
                    { "Weight", 0.5 },
                    { "ModelDefinitionTypeLocalName", "MatlabDefinition" },
                    { "ModelDefinitionTypeNamespace", null },
                    { "ContextHelpDomain", null },
                    { "ContextHelpId", null },
                    { "ContextHelpMoc", null },
                    { "ContextHelpDifferentiator", null },
                    { "ExampleIdentifier", null },
                    { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo" }
                }, "Accessors", 33554435))
         };
    }
    /// <summary>
    /// AssociatedNamespaces lists the one namespace whose schema au registers. The key
    /// System.ComponentModel.Composition.CreationPolicy is the metadata name MEF reads as an
    /// export's creation policy. Setting it to Shared means an import that requires NonShared will
    /// not match this export, while imports asking for Any or Shared will.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aq(ComposablePartDefinition @as)
    {
        // IsRestrictedToInternalNamespaces is stored as a boxed bool. The outer call passes the
        // usual six arguments, and the metadata call passes eight because of the extra
        // creation-policy pair.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] { "http://www.ni.com/SystemDesigner/Matlab/SystemModel" }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554436)), };
    }
    /// <summary>
    /// Describes one catalog item through Keys, Types and SerializedValues. Each of these holds one
    /// inner array of four entries, and the entries run in step by position. For example, the
    /// fourth key pairs with typeof(bool) and the text False, which bool.Parse reads back as false,
    /// while the first three keys pair typeof(string) with plain strings. MetadataErrorMessages
    /// also has exactly one element, matching the single row in the other three.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ar(ComposablePartDefinition @as)
    {
        // ExpandedItemName and ExpandedKindName repeat the qualified name from ap and at. The
        // first serialized value repeats ap's local name, the second repeats av's XmlNamespace,
        // and the third ends in the .mli extension that bl registers, so each of these copies must
        // be edited alongside its source.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.j("AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Restricted, "ExpandedItemName", "{http://www.ni.com/SystemDesigner/Matlab/SystemModel}Process.MatlabInterface", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/Matlab/SystemModel}Process.MatlabInterface", "ErrorMessage", null, "Keys", new IEnumerable<string>[] { new string[] { "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeNamespaceName", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess" } }, "Types", new IEnumerable<Type>[] { new Type[] { typeof(string), typeof(string), typeof(string), typeof(bool) } }, "SerializedValues", new IEnumerable<string>[] { new string[] { "MatlabDefinition", "http://www.ni.com/Matlab", "MatlabFunction.mli", "False" } }, "MetadataErrorMessages", new string[] { "" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", 33554438)), };
    }
    /// <summary>
    /// Declares a concrete kind, since IsAbstract is false. Its FullyQualifiedKindName is the
    /// string that ap and ar also use. FullyQualifiedBaseKindName names a kind in a different
    /// namespace, and no method in this class exports that kind.
    /// </summary>
    internal static IEnumerable<ExportDefinition> at(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.f("IsAbstract", false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/Matlab/SystemModel}Process.MatlabInterface", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", 33554439)), };
    }
    /// <summary>
    /// Registers a schema and version string for the namespace listed in aq, and like aq it marks
    /// the export Shared through the creation-policy key. be, bh and bi repeat this shape with
    /// other namespaces.
    /// </summary>
    internal static IEnumerable<ExportDefinition> au(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDesigner/Matlab/SystemModel", "SchemaVersion", "5.3.1f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554440)), };
    }
    /// <summary>
    /// Returns two definitions that differ only in the outer ContractName: one uses the parser
    /// factory contract and one uses ExportDefinitionFactory. Their metadata and Accessors value
    /// are identical, so an edit to one must be copied to the other. Each outer call adds the pair
    /// MembertType = MemberTypes.Method, so it passes eight arguments where the type exports above
    /// pass six.
    /// </summary>
    internal static IEnumerable<ExportDefinition> av(ComposablePartDefinition @as)
    {
        // ExportTypeIdentity is a member signature with a parameter list, not the contract name,
        // so an import that matches by type identity must give that exact string.
        // ModelDefinitionType joins the one-element XmlNamespace and XmlLocalName as
        // {namespace}local; for example, namespace N and local name L give {N}L.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[] { "MatlabDefinition" }, "XmlNamespace", new string[] { "http://www.ni.com/Matlab" }, "ModelDefinitionType", "{http://www.ni.com/Matlab}MatlabDefinition", "StaticBindingKeywords", new string[] { "{http://www.ni.com/Matlab}Matlab.Moc", "ProjectItemInfoDefaultService", "ExternalLibraryPaletteSupport" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663324)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[] { "MatlabDefinition" }, "XmlNamespace", new string[] { "http://www.ni.com/Matlab" }, "ModelDefinitionType", "{http://www.ni.com/Matlab}MatlabDefinition", "StaticBindingKeywords", new string[] { "{http://www.ni.com/Matlab}Matlab.Moc", "ProjectItemInfoDefaultService", "ExternalLibraryPaletteSupport" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663324)), };
    }
    /// <summary>
    /// Follows av's parser-factory shape but yields a single definition. Its metadata has only
    /// XmlLocalName, XmlNamespace and ExportTypeIdentity, so the inner call passes six arguments.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aw(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "MatlabDiagramParameter" }, "XmlNamespace", new string[] { "http://www.ni.com/Matlab" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabDiagramParameter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663334)), };
    }
    /// <summary>
    /// Same shape as aw. Only the local name, the signature string and the Accessors number change.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ax(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "MatlabDiagramParameterCacheInfo" }, "XmlNamespace", new string[] { "http://www.ni.com/Matlab" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabDiagramParameterCacheInfo(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663339)), };
    }
    /// <summary>
    /// Like av, yields a parser-factory definition and an ExportDefinitionFactory definition with
    /// identical metadata and Accessors. Its ModelDefinitionType is the type that az binds to, and
    /// its first StaticBindingKeywords entry is the keyword that bq binds to, so renaming either
    /// here alone would leave those exports pointing at the old string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ay(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[] { "MatlabEntryPoint" }, "XmlNamespace", new string[] { "http://www.ni.com/Matlab" }, "ModelDefinitionType", "{http://www.ni.com/Matlab}MatlabEntryPoint", "StaticBindingKeywords", new string[] { "{http://www.ni.com/Matlab}MatlabEntryPoint.Moc", "ExternalEntryPointPaletteSupport" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabEntryPoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663351)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[] { "MatlabEntryPoint" }, "XmlNamespace", new string[] { "http://www.ni.com/Matlab" }, "ModelDefinitionType", "{http://www.ni.com/Matlab}MatlabEntryPoint", "StaticBindingKeywords", new string[] { "{http://www.ni.com/Matlab}MatlabEntryPoint.Moc", "ExternalEntryPointPaletteSupport" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabEntryPoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663351)), };
    }
    /// <summary>
    /// ProvidedInterface has three entries, while BindsToModelDefinitionType, ImmediateBind and
    /// MustSignalModelLoadedFromUIThread have one each. These arrays therefore do not line up by
    /// index with ProvidedInterface. The first ProvidedInterface entry packs two type names into
    /// one comma-separated string, which keeps the array at three entries rather than four.
    /// </summary>
    internal static IEnumerable<ExportDefinition> az(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" }, "BindsToModelDefinitionType", new string[] { "{http://www.ni.com/Matlab}MatlabEntryPoint" }, "ImmediateBind", new bool[] { true }, "MustSignalModelLoadedFromUIThread", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554445)), };
    }
    /// <summary>
    /// Another single parser-factory export in aw's shape, using its own local name and signature.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ba(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "MatlabEntryPointSignatureCache" }, "XmlNamespace", new string[] { "http://www.ni.com/Matlab" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabEntryPointSignatureCache(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663367)), };
    }
    /// <summary>
    /// Same shape as aw and ba. The XML namespace here is the one whose schema be registers.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bb(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "MatlabErrorDiagramParameter" }, "XmlNamespace", new string[] { "http://www.ni.com/Matlab" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabErrorDiagramParameter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663375)), };
    }
    /// <summary>
    /// The metadata holds only ExportTypeIdentity, equal to the contract name itself, which is the
    /// smallest metadata shape in this class. bk and bm use it too.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bc(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.SourceModel.IExportData", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.SourceModel.IExportData"), "Accessors", 33554449)), };
    }
    /// <summary>
    /// Binds to the same model definition type as av's. ExcludedIfKeywords adds a one-element list
    /// alongside the one-element ProvidedInterface and BindsToModelDefinitionType arrays.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bd(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.IIconLayerProvider" }, "ExcludedIfKeywords", new string[] { "ContentReference" }, "BindsToModelDefinitionType", new string[] { "{http://www.ni.com/Matlab}MatlabDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554450)), };
    }
    /// <summary>
    /// Registers the schema for the namespace that every parser-factory export here (av, aw, ax,
    /// ay, ba, bb, bf) uses as XmlNamespace. It uses the same version string as au and the same
    /// Shared creation policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> be(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/Matlab", "SchemaVersion", "5.3.1f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554451)), };
    }
    /// <summary>
    /// The last parser-factory export, again in aw's single-definition shape.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bf(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "MatlabParameter" }, "XmlNamespace", new string[] { "http://www.ni.com/Matlab" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.SourceModel.MatlabParameter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663398)), };
    }
    /// <summary>
    /// ProvidedInterface lists two separate type names, not one joined string. It binds to av's
    /// model definition type and, unlike az, carries no ImmediateBind entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bg(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.ProjectExplorer.IProjectItemInfo", "NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems" }, "BindsToModelDefinitionType", new string[] { "{http://www.ni.com/Matlab}MatlabDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554455)), };
    }
    /// <summary>
    /// bh and bi register two further namespaces. They share one version string that differs from
    /// the one used by au and be.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bh(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/MScript", "SchemaVersion", "4.5.0f1", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554457)), };
    }
    internal static IEnumerable<ExportDefinition> bi(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/SystemDiagram/MScript/SystemModel", "SchemaVersion", "4.5.0f1", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554459)), };
    }
    /// <summary>
    /// AssemblyName names the same assembly that appears in the Uri attributes of bl's image
    /// strings. ProvidedResourcesPrefix is passed as a separate entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bj(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IAssemblyResources", "Metadata", StandardDictionaryGeneratorStub.d("AssemblyName", "NationalInstruments.Matlab", "ProvidedResourcesPrefix", "", "ExportTypeIdentity", "NationalInstruments.Core.IAssemblyResources"), "Accessors", 33554463)), };
    }
    /// <summary>
    /// Like bc, exports only a type identity equal to the contract name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bk(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Matlab.Interop.MatlabSessionManager", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.Interop.MatlabSessionManager"), "Accessors", 33554469)), };
    }
    /// <summary>
    /// Builds its metadata as an explicit Dictionary with capacity 34, exactly its entry count. As
    /// in ap, a duplicate key would make Add throw ArgumentException when the method runs. Name and
    /// MenuName hold the same localized text. FileExtension is the .mli extension that ar's third
    /// serialized value ends with. ExportTypeIdentity names a document type rather than the
    /// contract name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bl(ComposablePartDefinition @as)
    {
        // FileDescription and CommandLineArguments hold composite-format placeholders ({1} and
        // {0}) that are stored here unformatted. SmallImage and CreateNewSmallImage are the same
        // XML string, and so are LargeImage and CreateNewLargeImage. Each ResourcePath entry
        // repeats the Uri attribute of its matching image, so changing an icon means updating all
        // four copies consistently.
        return new ExportDefinition[] { 
            CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", new Dictionary<string, object>(34) { 
                    { "Name", "MATLAB®용 인터페이스" },
                    { "MenuName", "MATLAB®용 인터페이스" },
                    { "ModelDefinitionType", "{http://www.ni.com/Matlab}MatlabDefinition" },
                    { "RelativeImportance", 0.9 },
                    { "FileAssociationIcon", "Icons/NationalInstruments.Gmath.ico" },
                    { "FileExtension", ".mli" },
                    { "FileExtensionName", "" },
                    { "FileDescription", "{1}" },
                    { "DynamicFileTypeSupport", false },
                    { "DefaultFileName", "인터페이스" },
                    { "Zipped", false },
                    { "RegistersFileExtension", true },
                    { "RegisterAsDefaultEditor", true },
                    { "CommandLineArguments", "openDocument {0}" },
                    { "AutoCreatesProject", false },
                    { "CanEditInProject", true },
                    { "CanEditInProjectAtReadiness", NationalInstruments.Core.CodeReadiness.Release },
                    { "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Matlab, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MathLibrary_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAADGSURBVDhPY8zMK/7PQAFggtJkA2IMeADEiUDsCMULgBgOCBkA0mw4fVIvSBOIDQIPoTQYEDJgIlDzB2A4OQDZ94F4PxDXgyRggJABF6A0yACsAJcBIOceAGKYASAA4n+AMBEAVzQ2Ap3eAGXDAVAtyAsorsGXDg4ADQGFOkgjzrSCLwzAoQ7UrADm4QD4DIBFF9kGbIDS/lAaK0A3oBGIQf5WBPr/AtD5AkB2AkgCF0A3QB5KKwA1gzSeB2KQITjBQOdGBgYAb1kzD5iUFhsAAAAASUVORK5CYII=]]></CachedImage>" },
                    { "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Matlab, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MathLibrary_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAFGSURBVFhH7ZbRbcJAEESPVJASKCEdBDqAChI++QmKUkBCAQjID58JFcQdQAmkA0qgA5hn70mWcewLsWSh3EijXZvjdu5mT+fO+Onl6FrEjcXW0LqAWgtW77OOpRehbv7rsYCV5Gmv/4zYhPEURAuigCggCohfRL8R8Cn2jeSNIFRAojthpHgr9sQuL5tAqIClxQ/xVUREIwgVsLPIDnjwbpilpeB37KpEnYAt17F44MGu5im58CzOs9RhzyJL06Jb8U5kpyr7JeQYIqKvcY/KsQDsRYpu0ifnEEhhb40XVhx3hhAL0tUL+cZj4jywZiKh7AI94lHbrCECvi3eWwTFiRG51C69KbJij6LQM1QJwGu40MQUzHe+F+ALUJSVQ8QkIliLD1lajioBNBIciGUe4jONCL5ExgHGknMK+D+98yP++13g3AlyB1o+ubSKlAAAAABJRU5ErkJggg==]]></CachedImage>" },
                    { "CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Matlab, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MathLibrary_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAADGSURBVDhPY8zMK/7PQAFggtJkA2IMeADEiUDsCMULgBgOCBkA0mw4fVIvSBOIDQIPoTQYEDJgIlDzB2A4OQDZ94F4PxDXgyRggJABF6A0yACsAJcBIOceAGKYASAA4n+AMBEAVzQ2Ap3eAGXDAVAtyAsorsGXDg4ADQGFOkgjzrSCLwzAoQ7UrADm4QD4DIBFF9kGbIDS/lAaK0A3oBGIQf5WBPr/AtD5AkB2AkgCF0A3QB5KKwA1gzSeB2KQITjBQOdGBgYAb1kzD5iUFhsAAAAASUVORK5CYII=]]></CachedImage>" },
                    { "CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.Matlab, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MathLibrary_16x16.png" },
                    { "CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Matlab, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MathLibrary_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAFGSURBVFhH7ZbRbcJAEESPVJASKCEdBDqAChI++QmKUkBCAQjID58JFcQdQAmkA0qgA5hn70mWcewLsWSh3EijXZvjdu5mT+fO+Onl6FrEjcXW0LqAWgtW77OOpRehbv7rsYCV5Gmv/4zYhPEURAuigCggCohfRL8R8Cn2jeSNIFRAojthpHgr9sQuL5tAqIClxQ/xVUREIwgVsLPIDnjwbpilpeB37KpEnYAt17F44MGu5im58CzOs9RhzyJL06Jb8U5kpyr7JeQYIqKvcY/KsQDsRYpu0ifnEEhhb40XVhx3hhAL0tUL+cZj4jywZiKh7AI94lHbrCECvi3eWwTFiRG51C69KbJij6LQM1QJwGu40MQUzHe+F+ALUJSVQ8QkIliLD1lajioBNBIciGUe4jONCL5ExgHGknMK+D+98yP++13g3AlyB1o+ubSKlAAAAABJRU5ErkJggg==]]></CachedImage>" },
                    { "CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.Matlab, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MathLibrary_32x32.png" },
                    { "PaletteImage", "" },
                    { "PaletteImageResourcePath", null },
                    { "UserCreatable", true },
                    { "UserAddable", NationalInstruments.Shell.UserAddableState.Addable },
                    { "UserCreatableAtReadiness", NationalInstruments.Core.CodeReadiness.Release },
                    { "CreateNewCommandParent", null },
                    { "ProvidesOverlayHelp", false },
                    { "Localizable", false },
                    { "Targetable", true },
                    { "SingleThreaded", false },
                    { "ExportTypeIdentity", "NationalInstruments.Restricted.Matlab.Design.MatlabDocumentType" }
                }, "Accessors", 33554477))
         };
    }
    /// <summary>
    /// Another export whose metadata holds only a type identity matching the contract name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bm(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IImportData", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IImportData"), "Accessors", 33554484)), };
    }
    /// <summary>
    /// ProvidedInterface has a single entry that joins two type names with a comma. It binds to
    /// av's model definition type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bn(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.MocCommon.SourceModel.ComponentItemPaletteContentGenerator,NationalInstruments.SourceModel.Envoys.EnvoyService" }, "BindsToModelDefinitionType", new string[] { "{http://www.ni.com/Matlab}MatlabDefinition" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554485)), };
    }
    /// <summary>
    /// The metadata call passes four arguments: one BindsToKeywords array with a single keyword,
    /// plus the type identity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bo(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[] { "{http://www.ni.com/Matlab}MatlabDocument" }, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554489)), };
    }
    /// <summary>
    /// DiagramType is stored as a type-name string. PresentationTypes is a separate string entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bp(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.Restricted.Matlab.Design.MatlabDocumentEditor", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", 33554493)), };
    }
    /// <summary>
    /// bq and bs are identical except for the keyword in BindsToKeywords and the Accessors value.
    /// bq's keyword is the one listed in ay's StaticBindingKeywords. The first ProvidedInterface
    /// entry joins seven type names with commas, so ProvidedInterface has two entries while
    /// BindsToKeywords and ImmediateBind have one each.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bq(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new string[] { "{http://www.ni.com/Matlab}MatlabEntryPoint.Moc" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554499)), };
    }
    /// <summary>
    /// ResourceDictionary names a resource dictionary by string. The metadata call passes two
    /// name/value pairs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> br(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "MatlabMessages", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", 33554504)), };
    }
    /// <summary>
    /// Twin of bq. Its keyword is the first entry of av's StaticBindingKeywords, so a change to
    /// either shared ProvidedInterface list should be made in both methods.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bs(ComposablePartDefinition @as)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new string[] { "{http://www.ni.com/Matlab}Matlab.Moc" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554505)), };
    }
}
