internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns the exports for a part that offers a palette-category contract. The part definition
    /// is passed unchanged to CreateExportDefinition, and a new one-element array is built on every
    /// call.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ajt(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The dictionary is sized for 16 entries and receives exactly 16. Keys, Types and
        // SerializedValues are parallel five-item lists: the second position pairs DisplayName
        // with typeof(string) and "SDPalette_Synchronization", and the fifth pairs Weight with
        // typeof(double) and "0.559". Adding an item to one list without adding the matching item
        // to the other two breaks this pairing.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new global::System.Collections.Generic.Dictionary<string, object>(16)
            {
                { "ExpandedItemName", "{http://www.ni.com/SystemDesigner/CSeries}Synchronization" },
                { "ErrorMessage", null },
                { "ParentCategory", new global::System.Type[]{null} },
                { "PaletteIconPath", new string[]{null} },
                { "Weight", new double[]{0.0D} },
                { "SmallIconPath", new string[]{null} },
                { "BackgroundImagePath", new string[]{null} },
                { "TooltipResourceKey", new string[]{null} },
                { "ShortNameResourceKey", new string[]{null} },
                { "SynonymResourceKeys", new global::System.Collections.Generic.IEnumerable<string>[]{new string[0]} },
                { "ParentCategories", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new global::System.Type[0]} },
                { "Keys", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{ "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight" }} },
                { "Types", new global::System.Collections.Generic.IEnumerable<global::System.Type>[]{new global::System.Type[]{ typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }} },
                { "SerializedValues", new global::System.Collections.Generic.IEnumerable<string>[]{new string[]{ "NationalInstruments.SystemDiagram.Design.CSeriesSynchronizationPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null", "SDPalette_Synchronization", "{http://www.ni.com/SystemDesigner/CSeries}CSeriesModules", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SynchronizationPaletteCategory_40x40.xml", "0.559" }} },
                { "MetadataErrorMessages", new string[]{"Metadata deserialization failed, hence DefaultMetadataProvider was used."} },
                { "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport" }
            }, "Accessors", 33555951))
        };
    }

    /// <summary>
    /// Returns one IProcessServiceBuilder export whose metadata covers three model namespaces,
    /// where its siblings cover one.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aju(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // AssociatedNamespaces holds three namespace strings, and IsRestrictedToInternalNamespaces
        // is false. CreationPolicy.Shared means MEF gives every import from one container the same
        // part instance instead of building one per import.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Common/SystemModel", "http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/SystemModelCore"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555954))
        };
    }

    /// <summary>
    /// Returns a DocumentSwitcher export whose only metadata is its ExportTypeIdentity.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ajv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // This metadata has no CreationPolicy key, unlike the Shared builder exports elsewhere in
        // this class.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.Design.DocumentSwitcher", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SystemDiagram.Design.DocumentSwitcher"), "Accessors", 33555967))
        };
    }

    /// <summary>
    /// Produces the same contract and metadata as ajv, so the two exports are told apart only by
    /// their Accessors value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ajw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // 33555968 here against 33555967 in ajv is the only argument that differs. Keep the two
        // values distinct when editing either entry.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.Design.DocumentSwitcher", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SystemDiagram.Design.DocumentSwitcher"), "Accessors", 33555968))
        };
    }

    /// <summary>
    /// Returns an IPushCommandContent export that is bound to one keyword.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ajx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // BindsToKeywords is a string array even though it holds a single item. Code that reads
        // this key receives an array, not a bare string.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]{"SystemManagementDefinition"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33555976))
        };
    }

    /// <summary>
    /// Returns an IProcessServiceBuilder export that covers only the SystemModel namespace.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ajy(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // This metadata is identical to the metadata in akd and akk. The three exports differ only
        // in Accessors: 33555982, 33556009 and 33556029.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555982))
        };
    }

    /// <summary>
    /// Returns the AnchoringHelper export.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ajz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Because the policy is Shared, every import of AnchoringHelper from one container gets
        // the same instance, so any state that instance holds is seen by all of its users.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.Design.AnchoringHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemDiagram.Design.AnchoringHelper", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555993))
        };
    }

    /// <summary>
    /// Returns an IShapeBuilder export described by a shape name and a panel type.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aka(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // PanelType is given as the type-name string "System.Windows.Controls.Panel", not as a
        // Type object. A consumer that matches on this key must therefore compare strings.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IShapeBuilder", "Metadata", StandardDictionaryGeneratorStub.d("ShapeType", "SystemHardwareArrow", "PanelType", "System.Windows.Controls.Panel", "ExportTypeIdentity", "NationalInstruments.Design.IShapeBuilder"), "Accessors", 33555999))
        };
    }

    /// <summary>
    /// Returns an IProcessServiceBuilder export for the SystemDiagram namespace.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // This metadata is the same as in akc and akl. Only the Accessors value, 33556005,
        // separates this export from those two.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556005))
        };
    }

    /// <summary>
    /// Returns a second IProcessServiceBuilder export for the SystemDiagram namespace, identical in
    /// metadata to akb.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The Accessors value 33556007 differs from akb's 33556005, so each export still refers to
        // its own accessor.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556007))
        };
    }

    /// <summary>
    /// Returns an IProcessServiceBuilder export for the SystemModel namespace alone, like ajy and
    /// akk.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // This export is Shared with IsRestrictedToInternalNamespaces false. Only Accessors
        // 33556009 sets it apart from ajy and akk.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556009))
        };
    }

    /// <summary>
    /// Returns an IProcessServiceBuilder export for the Common SystemModel namespace.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ake(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The namespace list holds one item, the Common SystemModel string, which ajt also lists
        // among its three.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556010))
        };
    }

    /// <summary>
    /// Returns an IProcessServiceBuilder export whose metadata matches ake exactly.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors 33556012 against ake's 33556010 is the only difference between the two
        // exports.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/Common/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556012))
        };
    }

    /// <summary>
    /// Returns an IProcessServiceBuilder export scoped to the SystemModelCore namespace only.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // No other builder in this class lists SystemModelCore alone. ajt lists it together with
        // two other namespaces.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModelCore"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556015))
        };
    }

    /// <summary>
    /// Returns the LiveSystemDocument export. It is the only export in this class marked NonShared.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // NonShared makes MEF create a new instance for each import, so two importers never hold
        // the same document object. Changing this to Shared would make them share one.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.Design.LiveSystemDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemDiagram.Design.LiveSystemDocument", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33556023))
        };
    }

    /// <summary>
    /// Returns an IEnvoyServiceFactory export that links an interface name to a model definition
    /// type name.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aki(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // ProvidedInterface and BindsToModelDefinitionType are one-item string arrays that hold
        // full type names, not Type objects. They pair IProjectItemInfo with
        // SystemDiagramDefinition.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.ProjectExplorer.IProjectItemInfo"}, "BindsToModelDefinitionType", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556024))
        };
    }

    /// <summary>
    /// Returns an IProcessServiceBuilder export that covers three namespaces, including a
    /// Decoration SystemModel namespace.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The list is the SystemModel, Common SystemModel and Common Decoration SystemModel
        // strings. Like the other builders, this export is Shared and not restricted to internal
        // namespaces.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556026))
        };
    }

    /// <summary>
    /// Returns an IProcessServiceBuilder export for the SystemModel namespace, the third one in
    /// this class with that exact metadata.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Only Accessors 33556029 distinguishes this export from ajy and akd.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemModel"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556029))
        };
    }

    /// <summary>
    /// Returns an IProcessServiceBuilder export for the SystemDiagram namespace, matching akb and
    /// akc.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors 33556048 is the only value that separates this export from akb and akc.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556048))
        };
    }

    /// <summary>
    /// Returns an IContextHelpContentProvider export with nothing but ExportTypeIdentity in its
    /// metadata.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // There is no CreationPolicy or filtering key here, so importers can match this export on
        // contract name and type only.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.IContextHelpContentProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ContextualHelp.IContextHelpContentProvider"), "Accessors", 33556053))
        };
    }

    /// <summary>
    /// Returns an IPushCommandContent export keyed by a model definition type name instead of a
    /// plain keyword.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The keyword is the full name of SystemDiagramDefinition, while ajx uses the short word
        // "SystemManagementDefinition". Both are stored as one-item string arrays.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]{"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33556054))
        };
    }

    /// <summary>
    /// Returns two exports from the same accessor, one under the project explorer initialization
    /// contract and one under the project initialization contract.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ako(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Both entries share Accessors 33556064 and a Weight of 0.03F. The weight is a float,
        // while ajt and akq use doubles, so code that reads this weight must unbox it as a float,
        // not as a double.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.03F, "ExportTypeIdentity", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"), "Accessors", 33556064)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", 0.03F, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", 33556064))
        };
    }

    /// <summary>
    /// Returns two exports from one accessor: HitActions and IHitActionsMetadata.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Both entries use Accessors 33556074 and the single category "Palette::SystemDesigner",
        // the same category string that akq uses. Both are Shared.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[]{"Palette::SystemDesigner"}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556074)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[]{"Palette::SystemDesigner"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556074))
        };
    }

    /// <summary>
    /// Returns two exports from one accessor: IndexGeneratorNonPersistent and IIndexMetadata.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Each metadata set has five pairs: Category, DisplayName, ClientIds, Weight and
        // ExportTypeIdentity. ClientIds holds one GUID string, and Weight is the double 0.8D. Both
        // entries share Accessors 33556075.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::SystemDesigner", "DisplayName", "SystemDesigner palette", "ClientIds", new string[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 0.8D, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", 33556075)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::SystemDesigner", "DisplayName", "SystemDesigner palette", "ClientIds", new string[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 0.8D, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", 33556075))
        };
    }

    /// <summary>
    /// Returns two exports that come from different accessors: an IDiscoveryPalette export and an
    /// XML parser factory.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The second entry adds a "MembertType" key set to MemberTypes.Method and uses Accessors
        // 100674614. Its ExportTypeIdentity is an Element signature that takes IElementCreateInfo.
        // Its XmlLocalName and XmlNamespace are one-item arrays that name DiscoveredItem in the
        // SystemDiagram namespace.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.Design.IDiscoveryPalette", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SystemDiagram.Design.IDiscoveryPalette"), "Accessors", 33556076)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DiscoveredItem"}, "XmlNamespace", new string[]{"http://www.ni.com/SystemDesigner/SystemDiagram"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100674614))
        };
    }

    /// <summary>
    /// Returns a Shared IPaletteLoader export.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aks(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The PaletteIdentifier value is a plain string, not an array, unlike the list-valued keys
        // in the other exports of this class.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556078))
        };
    }

    /// <summary>
    /// Returns an IProvideViewModels export for the system diagram edit control. akt, aku and akv
    /// vary only in SupportedModels and Accessors.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akt(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // SupportedModels here names the SystemDiagram.SourceModel namespace with Accessors
        // 33556084. SupportedEditorType is a full type-name string, not a Type object.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("SupportedEditorType", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl", "SupportedModels", "NationalInstruments.SystemDiagram.SourceModel", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", 33556084))
        };
    }

    /// <summary>
    /// Returns the IProvideViewModels export that targets the base SourceModel namespace for the
    /// same editor type.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aku(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // SupportedModels is the shorter SourceModel string and Accessors is 33556085. Otherwise
        // this metadata matches akt.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("SupportedEditorType", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl", "SupportedModels", "NationalInstruments.SourceModel", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", 33556085))
        };
    }

    /// <summary>
    /// Returns the IProvideViewModels export that targets the Restricted SystemDiagram SourceModel
    /// namespace.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> akv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // SupportedModels names the Restricted SystemDiagram SourceModel namespace and Accessors
        // is 33556086. The other keys are the same as in akt and aku.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("SupportedEditorType", "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl", "SupportedModels", "NationalInstruments.Restricted.SystemDiagram.SourceModel", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", 33556086))
        };
    }
}
