internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns the single export of a part offering the IPaletteLoader contract, labelled with the
    /// palette identifier IconTemplates. ug and um build the same shape with other identifiers. An
    /// importer choosing a loader by PaletteIdentifier can tell the three apart only by that value,
    /// so giving two of them the same identifier would make them indistinguishable.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // A new one-element array is built on each call. The outer call passes three key/value
        // pairs: ContractName, Metadata and Accessors. The nested metadata also passes three
        // pairs. ExportTypeIdentity repeats the contract name; MEF's default import matching
        // compares that key with an importer's required type identity. The CreationPolicy entry
        // set to Shared means an import that demands a NonShared instance will not match this
        // export.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", global::StandardDictionaryGeneratorStub.d("PaletteIdentifier", "IconTemplates", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556800))
        };
    }

    /// <summary>
    /// Same construction as uf, but the palette identifier is IconTemplatesForIconLayerProvider.
    /// Consumers that key on PaletteIdentifier therefore see it as a separate palette, not a second
    /// copy of IconTemplates.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ug(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Only the PaletteIdentifier text and the Accessors number differ from uf. When copying or
        // moving these methods, keep each Accessors number attached to its own export rather than
        // reusing a neighbour's.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", global::StandardDictionaryGeneratorStub.d("PaletteIdentifier", "IconTemplatesForIconLayerProvider", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556801))
        };
    }

    /// <summary>
    /// First of five IShapeBuilder exports, uh through ul, which differ only in ShapeType and the
    /// Accessors number. Here ShapeType is Arc, so an importer that selects a builder by ShapeType
    /// gets this part for arcs.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // PanelType holds the full type name of the WPF Panel class as a string, not a Type
        // object, so it stays plain text in the metadata. Unlike the palette loaders, this
        // metadata has no CreationPolicy entry, so the export itself does not restrict sharing.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IShapeBuilder", "Metadata", global::StandardDictionaryGeneratorStub.d("ShapeType", "Arc", "PanelType", "System.Windows.Controls.Panel", "ExportTypeIdentity", "NationalInstruments.Design.IShapeBuilder"), "Accessors", 33556806))
        };
    }

    /// <summary>
    /// Same IShapeBuilder pattern as uh, with ShapeType Pencil. Each ShapeType string here is
    /// distinct from the other four, so no two shape builders in this file claim the same shape.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ui(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Apart from ShapeType and Accessors, the metadata is identical to uh, including the
        // PanelType string and the absence of a creation policy.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IShapeBuilder", "Metadata", global::StandardDictionaryGeneratorStub.d("ShapeType", "Pencil", "PanelType", "System.Windows.Controls.Panel", "ExportTypeIdentity", "NationalInstruments.Design.IShapeBuilder"), "Accessors", 33556812))
        };
    }

    /// <summary>
    /// IShapeBuilder export for ShapeType Pen. uk registers StraightPen separately, so the two are
    /// different shape types by string even though one name contains the other.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Three metadata pairs: ShapeType, PanelType and ExportTypeIdentity, matching the other
        // shape builders exactly except for the shape string.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IShapeBuilder", "Metadata", global::StandardDictionaryGeneratorStub.d("ShapeType", "Pen", "PanelType", "System.Windows.Controls.Panel", "ExportTypeIdentity", "NationalInstruments.Design.IShapeBuilder"), "Accessors", 33556814))
        };
    }

    /// <summary>
    /// IShapeBuilder export for ShapeType StraightPen, the fourth of the five shape builders in
    /// this file.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Same metadata layout as uh through uj. Only the ShapeType text and the Accessors number
        // mark it as a different export.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IShapeBuilder", "Metadata", global::StandardDictionaryGeneratorStub.d("ShapeType", "StraightPen", "PanelType", "System.Windows.Controls.Panel", "ExportTypeIdentity", "NationalInstruments.Design.IShapeBuilder"), "Accessors", 33556815))
        };
    }

    /// <summary>
    /// Last of the five IShapeBuilder exports, with ShapeType Rectangle.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ul(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // As with the other shape builders, PanelType names the WPF Panel class and
        // ExportTypeIdentity equals the contract name.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IShapeBuilder", "Metadata", global::StandardDictionaryGeneratorStub.d("ShapeType", "Rectangle", "PanelType", "System.Windows.Controls.Panel", "ExportTypeIdentity", "NationalInstruments.Design.IShapeBuilder"), "Accessors", 33556817))
        };
    }

    /// <summary>
    /// Third IPaletteLoader export, alongside uf and ug, with the palette identifier Icon.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> um(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Shares the three-pair metadata layout and Shared creation policy of uf and ug. The
        // identifiers Icon, IconTemplates and IconTemplatesForIconLayerProvider are three distinct
        // strings, so each loader stays separately addressable.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", global::StandardDictionaryGeneratorStub.d("PaletteIdentifier", "Icon", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556824))
        };
    }

    /// <summary>
    /// Single export of the IUserPreferencesProvider contract, whose metadata describes an image, a
    /// weight and a feature-toggle flag.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> un(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The nested metadata passes four pairs. Image is null, Weight is the double 0.0 and
        // HasIncompleteFeatureToggles is false. Metadata values are boxed as object, so code that
        // unboxes Weight here must use double. The storage-type exports in us and uu box Weight as
        // a float instead, and unboxing to the wrong numeric type throws InvalidCastException.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IUserPreferencesProvider", "Metadata", global::StandardDictionaryGeneratorStub.e("Image", null, "Weight", 0.0, "HasIncompleteFeatureToggles", false, "ExportTypeIdentity", "NationalInstruments.Shell.IUserPreferencesProvider"), "Accessors", 33556844))
        };
    }

    /// <summary>
    /// Single export of the IProvidePresentationResources contract, with DictionaryType set to
    /// StudioWindow.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // PresentationTypes is stored as null, not as an empty array, so any code reading this
        // entry receives null and must not assume a collection.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvidePresentationResources", "Metadata", global::StandardDictionaryGeneratorStub.d("DictionaryType", "StudioWindow", "PresentationTypes", null, "ExportTypeIdentity", "NationalInstruments.Shell.IProvidePresentationResources"), "Accessors", 33556850))
        };
    }

    /// <summary>
    /// Exports the PathLocking class under its own name as the contract, rather than under an
    /// interface, and marks it Shared.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> up(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The metadata has two pairs: ExportTypeIdentity, equal to the contract name, and the
        // Shared creation policy. Importers asking for this contract by class name get one
        // instance per container.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.SourceModel.PathLocking", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.PathLocking", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556864))
        };
    }

    /// <summary>
    /// Same two-pair pattern as up, here for the RuleRegistrarManager class contract, which is also
    /// marked Shared.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Contract name and ExportTypeIdentity are the same string, which is the combination the
        // default MEF import match needs when an importer asks for this class.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.SourceModel.RuleRegistrarManager", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.RuleRegistrarManager", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556870))
        };
    }

    /// <summary>
    /// Single export of the BatchRuleFactory contract. It states which definition types the factory
    /// supports and sets no creation policy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ur(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // SupportedDefinitionTypes is a single string naming the Definition type, not an array.
        // This differs from the array-valued entries in uy and vb, so code reading it must expect
        // a string here.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.BatchRuleFactory", "Metadata", global::StandardDictionaryGeneratorStub.c("SupportedDefinitionTypes", "NationalInstruments.SourceModel.Definition", "ExportTypeIdentity", "NationalInstruments.SourceModel.BatchRuleFactory"), "Accessors", 33556871))
        };
    }

    /// <summary>
    /// One of two IStorageType exports, the other being uu. This one declares the scheme repoMgr.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> us(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The nested metadata passes seven pairs. UniqueId is a braced GUID kept as a string. Name
        // is a string starting with a question mark and colon followed by a type name. Both images
        // are null, and Weight is boxed as the float 0f. uu uses a different UniqueId and Scheme,
        // and those values are what separate the two exports of the same contract.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IStorageType", "Metadata", global::StandardDictionaryGeneratorStub.h("UniqueId", "{92277ECF-ED64-4AB6-A590-AE78AADA4582}", "Scheme", "repoMgr", "Name", "?: NationalInstruments.Restricted.SourceModel.RepositoryManagerStorageType", "SmallImage", null, "LargeImage", null, "Weight", 0f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IStorageType"), "Accessors", 33556874))
        };
    }

    /// <summary>
    /// Exports the DocumentationCache class under its own name, marked Shared like the other
    /// class-named exports up, uq and uv.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ut(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Two metadata pairs: the type identity matching the contract name, and the Shared
        // creation policy.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.SourceModel.DocumentationCache", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.DocumentationCache", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556915))
        };
    }

    /// <summary>
    /// Second IStorageType export, with the scheme niaggregate and its own UniqueId GUID string.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Same seven-pair layout as us: Name starts with the same question-mark prefix, both
        // images are null, and Weight is again a float 0f. Changing the numeric type of Weight
        // would alter the boxed type that readers unbox.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IStorageType", "Metadata", global::StandardDictionaryGeneratorStub.h("UniqueId", "{96CB79B8-380D-4154-BFAD-AD956BB422DD}", "Scheme", "niaggregate", "Name", "?: NationalInstruments.Restricted.SourceModel.AggregateStorageType", "SmallImage", null, "LargeImage", null, "Weight", 0f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IStorageType"), "Accessors", 33556920))
        };
    }

    /// <summary>
    /// Exports the PropertyExpressionSerializerImports class under its own name, marked Shared.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Same two-pair metadata as up: the type identity equals the contract, with the Shared
        // creation policy.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.SourceModel.UIModeling.PropertyExpressionSerializerImports", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.UIModeling.PropertyExpressionSerializerImports", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556952))
        };
    }

    /// <summary>
    /// Exports the IResourceManager contract with the smallest metadata in this file, a single
    /// ExportTypeIdentity pair.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Has no CreationPolicy entry, unlike the shared exports, so this export places no sharing
        // restriction on importers.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IResourceManager", "Metadata", global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Core.IResourceManager"), "Accessors", 33556954))
        };
    }

    /// <summary>
    /// Exports the PropertySerializationManager class contract with only its type identity in the
    /// metadata, so no creation policy is set.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ux(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The single metadata pair, ExportTypeIdentity, repeats the contract name, which is enough
        // for the default type-identity match.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.SourceModel.Persistence.PropertySerializationManager", "Metadata", global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Persistence.PropertySerializationManager"), "Accessors", 33556968))
        };
    }

    /// <summary>
    /// Exports the IEnvoyServiceFactory contract with metadata describing the interfaces it
    /// provides, the keyword it binds to, and two boolean flags.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uy(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Five metadata pairs. Every value except ExportTypeIdentity is an array, even those
        // holding one element. ProvidedInterface lists three interface names, while
        // BindsToKeywords, ImmediateBind and MustSignalModelLoadedFromUIThread each hold one
        // element. Because the array lengths differ, nothing here pairs them up by index.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", global::StandardDictionaryGeneratorStub.f("ProvidedInterface", new[]{
                                            "NationalInstruments.Restricted.SourceModel.Envoys.IEnvoyManagerResolveHints", 
                                            "NationalInstruments.Restricted.SourceModel.Envoys.IEnvoyManagerEnvoyIndexHints", 
                                            "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"
                                        }, "BindsToKeywords", new[]{
                                            "EnvoyManager"
                                        }, "ImmediateBind", new[]{
                                            true
                                        }, "MustSignalModelLoadedFromUIThread", new[]{
                                            true
                                        }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556982))
        };
    }

    /// <summary>
    /// First of ten exports of the XmlParserFactoryMethod contract: uz and vc through vl, excluding
    /// ve. Each exports a method rather than a type, and each ties one XML element name to a
    /// factory. Here the element name is EnvoyManagerCache.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> uz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The outer call passes four pairs, adding MembertType, kept as spelled, set to
        // MemberTypes.Method. ExportTypeIdentity uses MEF's form for a method: the return type,
        // then its parameter types in parentheses. So this factory takes one IElementCreateInfo
        // and returns EnvoyManagerCache. XmlLocalName and XmlNamespace are one-element arrays, and
        // all ten parser exports use the same namespace string.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{
                                            "EnvoyManagerCache"
                                        }, "XmlNamespace", new[]{
                                            "http://www.ni.com/PlatformFramework"
                                        }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Envoys.EnvoyManagerCache(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100690065))
        };
    }

    /// <summary>
    /// Exports the ProjectServiceManager class contract with only the type identity as metadata, so
    /// no creation policy is set.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> va(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The single ExportTypeIdentity pair equals the contract name, as in uw and ux.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.SourceModel.Envoys.ProjectServiceManager", "Metadata", global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Envoys.ProjectServiceManager"), "Accessors", 33556989))
        };
    }

    /// <summary>
    /// Second IEnvoyServiceFactory export. Its metadata carries only a ProvidedInterface list and
    /// the type identity, with none of the binding keywords or flags that uy sets.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // ProvidedInterface is still an array, even with the single ILockDocument entry, which
        // keeps its value type the same as in uy.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", global::StandardDictionaryGeneratorStub.c("ProvidedInterface", new[]{
                                            "NationalInstruments.SourceModel.Envoys.ILockDocument"
                                        }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556992))
        };
    }

    /// <summary>
    /// XmlParserFactoryMethod export for the FileReference element. Its factory method returns
    /// FileReference from one IElementCreateInfo argument.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Same four-pair outer call and three-pair metadata as uz. Only the element name, the type
        // identity and the Accessors number change.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{
                                            "FileReference"
                                        }, "XmlNamespace", new[]{
                                            "http://www.ni.com/PlatformFramework"
                                        }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Envoys.FileReference(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100690132))
        };
    }

    /// <summary>
    /// XmlParserFactoryMethod export for the SourceFileReference element. Its factory returns
    /// SourceFileReference.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Shares the namespace string and the MemberTypes.Method marker with the other parser
        // exports. The element name matches the returned type's name.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{
                                            "SourceFileReference"
                                        }, "XmlNamespace", new[]{
                                            "http://www.ni.com/PlatformFramework"
                                        }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Envoys.SourceFileReference(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100690212))
        };
    }

    /// <summary>
    /// Exports the IFileTypeManager contract marked Shared. It is the only interface contract in
    /// the envoy group here with a creation policy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ve(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Two metadata pairs: the type identity equal to the contract name, and the Shared
        // creation policy.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IFileTypeManager", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IFileTypeManager", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556995))
        };
    }

    /// <summary>
    /// XmlParserFactoryMethod export for the NameScopingContentReference element. Its factory
    /// returns NameScopingContentReference.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Follows the same layout as uz. vi registers the shorter ContentReference element
        // separately, so the two element names are different strings with different factories.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{
                                            "NameScopingContentReference"
                                        }, "XmlNamespace", new[]{
                                            "http://www.ni.com/PlatformFramework"
                                        }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Envoys.NameScopingContentReference(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100690267))
        };
    }

    /// <summary>
    /// XmlParserFactoryMethod export for the EnvoyReference element. Its factory returns
    /// EnvoyReference.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Same element and namespace arrays as the other parser exports. The single-element arrays
        // hold this element's name and the shared namespace string.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{
                                            "EnvoyReference"
                                        }, "XmlNamespace", new[]{
                                            "http://www.ni.com/PlatformFramework"
                                        }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Envoys.EnvoyReference(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100690322))
        };
    }

    /// <summary>
    /// XmlParserFactoryMethod export for the SparseEnvoyManagerDependencySource element. Its
    /// factory returns the class of the same name.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The type identity again has the return-type-then-parameter form, with IElementCreateInfo
        // as the only parameter.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{
                                            "SparseEnvoyManagerDependencySource"
                                        }, "XmlNamespace", new[]{
                                            "http://www.ni.com/PlatformFramework"
                                        }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Envoys.SparseEnvoyManagerDependencySource(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100690342))
        };
    }

    /// <summary>
    /// XmlParserFactoryMethod export for the ContentReference element. Its factory returns
    /// ContentReference.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vi(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Only the element name, the identity and the Accessors number distinguish it from vf's
        // NameScopingContentReference.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{
                                            "ContentReference"
                                        }, "XmlNamespace", new[]{
                                            "http://www.ni.com/PlatformFramework"
                                        }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Envoys.ContentReference(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100690351))
        };
    }

    /// <summary>
    /// XmlParserFactoryMethod export for the EmbeddedDefinitionReference element. Its factory
    /// returns EmbeddedDefinitionReference.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Same four outer pairs as the other parser exports, with MembertType marking the exported
        // member as a method.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{
                                            "EmbeddedDefinitionReference"
                                        }, "XmlNamespace", new[]{
                                            "http://www.ni.com/PlatformFramework"
                                        }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Envoys.EmbeddedDefinitionReference(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100690421))
        };
    }

    /// <summary>
    /// XmlParserFactoryMethod export for the ProjectSettings element. Unlike the other parser
    /// exports, the element name differs from the returned type: the factory produces
    /// EnvoyManagerRootEnvoy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The XmlLocalName value and the return type in ExportTypeIdentity are independent
        // strings. Renaming the element or the type means editing each one on its own.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{
                                            "ProjectSettings"
                                        }, "XmlNamespace", new[]{
                                            "http://www.ni.com/PlatformFramework"
                                        }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Envoys.EnvoyManagerRootEnvoy(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100690443))
        };
    }

    /// <summary>
    /// Last XmlParserFactoryMethod export here, for the NameScopingEnvoy element. Its factory
    /// returns NameScopingEnvoy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Identical layout to uz, with the same namespace string, a one-element name array, and a
        // method-form type identity.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new[]{
                                            "NameScopingEnvoy"
                                        }, "XmlNamespace", new[]{
                                            "http://www.ni.com/PlatformFramework"
                                        }, "ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Envoys.NameScopingEnvoy(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100690454))
        };
    }

    /// <summary>
    /// Exports the IDebugHost interface contract, marked Shared.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Two metadata pairs: the matching type identity and the Shared creation policy, so a
        // NonShared import of IDebugHost will not match this export.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IDebugHost", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.IDebugHost", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33557022))
        };
    }

    /// <summary>
    /// Exports the RootDebugHost class under its own name, marked Shared. This is a separate
    /// contract from IDebugHost, so importers of IDebugHost do not receive it through this export.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Metadata follows the two-pair shared pattern, with the type identity equal to the
        // class-name contract.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Shell.RootDebugHost", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Shell.RootDebugHost", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33557031))
        };
    }

    /// <summary>
    /// Exports the IDocumentManager contract with only its type identity in the metadata, so no
    /// creation policy is set.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // A single ExportTypeIdentity pair, matching the contract name, as in uw, ux and va.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IDocumentManager", "Metadata", global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IDocumentManager"), "Accessors", 33557046))
        };
    }

    /// <summary>
    /// Exports the IToolWindowType contract. Unlike every other method here, it fills the metadata
    /// dictionary by hand and passes it in whole, describing a tool window's identity, menu text,
    /// icon and default placement.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> vp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The capacity of 13 equals the number of Add calls below, so the dictionary does not grow
        // while being filled. Dictionary.Add throws ArgumentException on a duplicate key, so
        // repeating a key would fail on every call to vp. The default string comparer is
        // case-sensitive.
        global::System.Collections.Generic.Dictionary<string, object> metadata = new global::System.Collections.Generic.Dictionary<string, object>(13);
        // The key is spelled UniqueID, while us and uu use UniqueId. With the case-sensitive
        // comparer, these count as different keys.
        metadata.Add("UniqueID", "{F847A3C9-11C3-48da-8524-AF86770691C5}");
        // Name and MenuName hold the same string, so changing the window's label means editing
        // both entries.
        metadata.Add("Name", "输出");
        metadata.Add("MenuName", "输出");
        // SmallImagePath is a relative path stored as text, not a loaded image, unlike the null
        // image objects in us and uu.
        metadata.Add("SmallImagePath", "Shell/Images/Output.png");
        metadata.Add("LargeImagePath", "");
        // The three placement defaults (creation time, creation mode and location) are stored as
        // boxed enum values, so readers must unbox them to those enum types.
        metadata.Add("DefaultCreationTime", global::NationalInstruments.Shell.ToolWindowCreationTime.OnApplicationStartup);
        metadata.Add("DefaultCreationMode", global::NationalInstruments.Shell.ToolWindowCreationMode.OnActivation);
        metadata.Add("DefaultLocation", global::NationalInstruments.Shell.ToolWindowLocation.Bottom);
        metadata.Add("AssociatedDocumentType", "");
        // Weight is boxed as the double 0.5 here, matching un's double rather than the float used
        // by the storage types.
        metadata.Add("Weight", 0.5);
        metadata.Add("ForceOpenPinned", false);
        // VisibleInApplicationMenu is an enum value, while ForceOpenPinned above it is a plain
        // boolean.
        metadata.Add("VisibleInApplicationMenu", global::NationalInstruments.Shell.VisibilityOption.Show);
        // ExportTypeIdentity matches the contract name passed below, which the default
        // type-identity match relies on.
        metadata.Add("ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType");
        // The filled dictionary is passed directly as the Metadata value, so this export uses
        // three outer pairs like the other non-method exports.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", metadata, "Accessors", 33557047))
        };
    }
}
