internal static partial class ExportsDefinitions0 {

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> wy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // This entry and the one in wz carry the same contract name and the same
        // TopLevelPageIdentifier. They differ only in Weight (0.2 here, 0.1 there) and in the
        // Accessors number. Editing the identifier in one method without the other would make the
        // two exports point at different pages.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.View.SubpageFactory", "Metadata", StandardDictionaryGeneratorStub.d("TopLevelPageIdentifier", "{8B6BE161-DF25-4FEA-88F4-3307019192DB}", "Weight", ((object)(double)0.2), "ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.SubpageFactory"), "Accessors", ((object)(int)33557443)))};
    }

    /// <summary>
    /// Twin of wy with a Weight of 0.1 and its own Accessors number. Both methods export the same
    /// contract from whatever part definition they receive, so a consumer of that contract sees two
    /// separate exports rather than one.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> wz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.View.SubpageFactory", "Metadata", StandardDictionaryGeneratorStub.d("TopLevelPageIdentifier", "{8B6BE161-DF25-4FEA-88F4-3307019192DB}", "Weight", ((object)(double)0.1), "ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.SubpageFactory"), "Accessors", ((object)(int)33557446)))};
    }

    /// <summary>
    /// Returns one export for the launcher search view model. Its only metadata entry is the
    /// ExportTypeIdentity, which repeats the contract name. This one-entry metadata shape recurs in
    /// most of the simple methods below.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.View.LauncherSearchViewModel", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.LauncherSearchViewModel"), "Accessors", ((object)(int)33557465)))};
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Both entries pass the same Accessors number and differ only in contract name and
        // identity. If the number is changed, it must be changed in both entries, or the two
        // contracts stop agreeing.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.View.ILauncherViewModelCache", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.ILauncherViewModelCache"), "Accessors", ((object)(int)33557489))), 
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.Model.ILauncherModelCache", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.Launcher.Model.ILauncherModelCache"), "Accessors", ((object)(int)33557489)))};
    }

    /// <summary>
    /// Single export for the examples page. Contract name and ExportTypeIdentity are the same
    /// string, and no other metadata is attached.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.View.ExamplesPage", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.ExamplesPage"), "Accessors", ((object)(int)33557494)))};
    }

    /// <summary>
    /// Single export for the templates page, built the same way as the other page exports in this
    /// class. Only the type name and the Accessors number differ from its neighbours.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.Model.TemplatesPage", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.Launcher.Model.TemplatesPage"), "Accessors", ((object)(int)33557557)))};
    }

    /// <summary>
    /// Single export for the lessons page. Its Accessors number is one above the one in xd, but
    /// nothing in this class relies on those numbers being consecutive.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xe(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.Model.LessonsPage", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.Launcher.Model.LessonsPage"), "Accessors", ((object)(int)33557558)))};
    }

    /// <summary>
    /// Single export for the learning page, with identity-only metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.Model.LearningPage", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.Launcher.Model.LearningPage"), "Accessors", ((object)(int)33557563)))};
    }

    /// <summary>
    /// Single export for the projects page, with identity-only metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.Model.ProjectsPage", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.Launcher.Model.ProjectsPage"), "Accessors", ((object)(int)33557564)))};
    }

    /// <summary>
    /// Single export for the recent files page, with identity-only metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.Model.RecentFilesPage", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.Launcher.Model.RecentFilesPage"), "Accessors", ((object)(int)33557565)))};
    }

    /// <summary>
    /// Single export for the launcher page file system contract. The contract name and the identity
    /// string must stay equal, as they are in every export here except the one in xv.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem"), "Accessors", ((object)(int)33557578)))};
    }

    /// <summary>
    /// Exports an envoy service factory. ProvidedInterface and BindsToModelDefinitionType are
    /// passed as string arrays even though each holds one element. A consumer that reads these
    /// entries as arrays would get a plain string instead if either were reduced to a single value,
    /// so keep the array form when adding or removing names.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] {
                                    "NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"}, "BindsToModelDefinitionType", new string[] {
                                    "NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", ((object)(int)33557622)))};
    }

    /// <summary>
    /// Returns two exports from one part definition: a push-command-content contract and a
    /// user-settings serializer configuration contract. Both pass the same Accessors number.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", ((object)(int)33557625))), 
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.SourceModel.Persistence.IUserSettingsSerializerConfiguration", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.SourceModel.Persistence.IUserSettingsSerializerConfiguration"), "Accessors", ((object)(int)33557625)))};
    }

    /// <summary>
    /// Exports a presentation-resource provider with DictionaryType set to "StudioWindow".
    /// PresentationTypes is given as null here, while the view-model providers further down pass an
    /// empty string. Code that compares or type-checks this entry will see those two cases as
    /// different values.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvidePresentationResources", "Metadata", StandardDictionaryGeneratorStub.d("DictionaryType", "StudioWindow", "PresentationTypes", null, "ExportTypeIdentity", "NationalInstruments.Shell.IProvidePresentationResources"), "Accessors", ((object)(int)33557637)))};
    }

    /// <summary>
    /// Exports the view-model factory manager. Its metadata includes the key MEF uses for part
    /// creation policy, set to Shared, which means one instance per container. Across this class,
    /// StandardDictionaryGeneratorStub.b is called with one key/value pair, c with two, d with
    /// three, e with four and f with five; keep that pattern when adding or removing an entry.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.ViewModelFactoryManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Design.ViewModelFactoryManager", "System.ComponentModel.Composition.CreationPolicy", ((object)System.ComponentModel.Composition.CreationPolicy.Shared)), "Accessors", ((object)(int)33557652)))};
    }

    /// <summary>
    /// Exports an envoy service factory that lists two provided interfaces and binds by keyword
    /// instead of by model definition type, as xj does. ImmediateBind and
    /// MustSignalModelLoadedFromUIThread are one-element bool arrays, not plain bools, for the same
    /// array-shaped reading as the string lists. With five pairs, the call uses f.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[] {
                                    "NationalInstruments.SourceModel.Envoys.ILockDocument",
                                    "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToKeywords", new string[] {
                                    "SourceFileReference"}, "ImmediateBind", new bool[] {
                                    true}, "MustSignalModelLoadedFromUIThread", new bool[] {
                                    true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", ((object)(int)33557658)))};
    }

    /// <summary>
    /// Exports the push-command-content contract again, from whatever part definition this method
    /// receives. Its Accessors number differs from the one in xk, so the two are distinct exports
    /// of the same contract.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", ((object)(int)33557695)))};
    }

    /// <summary>
    /// Exports a tool window type. Its thirteen metadata entries are built in a local Dictionary
    /// and not inline, unlike the smaller exports. The enum entries are integer literals cast to
    /// their enum types, so each is stored as a boxed enum value rather than a boxed int, and type
    /// checks on the metadata value see the enum type.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The capacity of 13 equals the number of entries below, so filling the dictionary causes
        // no resize. The collection initializer calls Add for each line, so a repeated key would
        // throw ArgumentException every time this method runs, not only at startup.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(13) {
                { "UniqueID", "{BE3E01C3-0792-4C1C-B1A2-70E3BB642AB1}" },
                { "Name", "文档" },
                { "MenuName", "文档" },
                { "SmallImagePath", "Resources/DocumentPane_16x16.png" },
                { "LargeImagePath", "" },
                { "DefaultCreationTime", ((object)(NationalInstruments.Shell.ToolWindowCreationTime)(1)) },
                { "DefaultCreationMode", ((object)(NationalInstruments.Shell.ToolWindowCreationMode)(2)) },
                { "DefaultLocation", ((object)(NationalInstruments.Shell.ToolWindowLocation)(2)) },
                { "AssociatedDocumentType", "" },
                { "Weight", ((object)(double)0.6) },
                { "ForceOpenPinned", ((object)(bool)true) },
                { "VisibleInApplicationMenu", ((object)(NationalInstruments.Shell.VisibilityOption)(2)) },
                { "ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType" }
        };
        // The finished dictionary goes in as the Metadata value, and the contract name matches the
        // ExportTypeIdentity entry inside it. Weight here is 0.6, compared with 0.5 in xq and 0.1
        // in xr.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", metadata, "Accessors", ((object)(int)33557810)))};
    }

    /// <summary>
    /// A second tool window type with the same UniqueID-plus-names layout as xp but different
    /// values. It has no image paths, no ForceOpenPinned entry, and adds ShouldSerialize set to
    /// false. It still totals thirteen entries, matching the capacity given.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Its creation time and mode are different enum values from xp's, while DefaultLocation
        // and VisibleInApplicationMenu match xp. The UniqueID string is the entry that tells this
        // window type apart from the others.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(13) {
                { "UniqueID", "{CBA08891-37C5-40CC-B901-DB9C17626430}" },
                { "Name", "Dynamic" },
                { "MenuName", "Dynamic" },
                { "SmallImagePath", "" },
                { "LargeImagePath", "" },
                { "DefaultCreationTime", ((object)(NationalInstruments.Shell.ToolWindowCreationTime)(3)) },
                { "DefaultCreationMode", ((object)(NationalInstruments.Shell.ToolWindowCreationMode)(0)) },
                { "DefaultLocation", ((object)(NationalInstruments.Shell.ToolWindowLocation)(2)) },
                { "AssociatedDocumentType", "" },
                { "Weight", ((object)(double)0.5) },
                { "VisibleInApplicationMenu", ((object)(NationalInstruments.Shell.VisibilityOption)(2)) },
                { "ShouldSerialize", ((object)(bool)false) },
                { "ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType" }
        };
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", metadata, "Accessors", ((object)(int)33557811)))};
    }

    /// <summary>
    /// Third tool window type. It is the only one here that sets a MinWidth and ActivateByDefault,
    /// and its VisibleInApplicationMenu value is 0 where xp and xq use 2.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Capacity 15 matches the fifteen entries. MinWidth is cast to double, so 303 is stored as
        // a boxed double and not a boxed int; a reader expecting a double gets one.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(15) {
                { "UniqueID", "{668F5CEE-765E-4A0A-B915-AB1ED88CDF68}" },
                { "Name", "项" },
                { "MenuName", "项" },
                { "SmallImagePath", "Shell/Images/ItemWrench_16x16.png" },
                { "LargeImagePath", "" },
                { "DefaultCreationTime", ((object)(NationalInstruments.Shell.ToolWindowCreationTime)(1)) },
                { "DefaultCreationMode", ((object)(NationalInstruments.Shell.ToolWindowCreationMode)(2)) },
                { "DefaultLocation", ((object)(NationalInstruments.Shell.ToolWindowLocation)(2)) },
                { "MinWidth", ((object)(double)303) },
                { "AssociatedDocumentType", "" },
                { "ActivateByDefault", ((object)(bool)true) },
                { "Weight", ((object)(double)0.1) },
                { "ForceOpenPinned", ((object)(bool)true) },
                { "VisibleInApplicationMenu", ((object)(NationalInstruments.Shell.VisibilityOption)(0)) },
                { "ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType" }
        };
        // Same construction as xp and xq; only the Accessors number and the dictionary contents
        // tell the three tool window exports apart.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IToolWindowType", "Metadata", metadata, "Accessors", ((object)(int)33557816)))};
    }

    /// <summary>
    /// Exports a shape builder tagged with ShapeType "Line". PanelType is given as a type-name
    /// string, not a Type object, so any consumer must compare it as text.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IShapeBuilder", "Metadata", StandardDictionaryGeneratorStub.d("ShapeType", "Line", "PanelType", "System.Windows.Controls.Panel", "ExportTypeIdentity", "NationalInstruments.Design.IShapeBuilder"), "Accessors", ((object)(int)33557846)))};
    }

    /// <summary>
    /// Exports a data type configurator with identity-only metadata. xu exports the same contract
    /// with identical metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IDataTypeConfigurator", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Design.IDataTypeConfigurator"), "Accessors", ((object)(int)33557865)))};
    }

    /// <summary>
    /// Identical to xt except for the Accessors number, so the two yield distinct exports that
    /// metadata alone cannot tell apart.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IDataTypeConfigurator", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Design.IDataTypeConfigurator"), "Accessors", ((object)(int)33557882)))};
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // With four pairs this call uses e; the extra pair is keyed "MembertType" and holds
        // MemberTypes.Method. Key strings are matched by exact text, so keep the key as written.
        // XmlLocalName and XmlNamespace are one-element string arrays, in the same array form as
        // the envoy lists. The Accessors number is far larger than the others in this class.
        global::System.ComponentModel.Composition.Primitives.ExportDefinition[] @by = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
                                    "Setter"}, "XmlNamespace", new string[] {
                                    "http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.Design.ThemeSetter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", ((object)System.Reflection.MemberTypes.Method), "Accessors", ((object)(int)100700116)))
        };
        // Returning the local array gives the same result as the inline returns elsewhere; a new
        // array is still created on each call.
        return @by;
    }

    /// <summary>
    /// Exports a palette loader identified by PaletteIdentifier. Its metadata also carries the
    /// creation-policy key set to Shared, as in xm.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "ModesPaletteEditor", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", ((object)System.ComponentModel.Composition.CreationPolicy.Shared)), "Accessors", ((object)(int)33557993)))};
    }

    /// <summary>
    /// Exports a view-model provider keyed by DiagramType. xy, xz, yb and yc repeat this shape with
    /// other diagram types, and each passes an empty string for PresentationTypes.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.Design.PaletteEditor", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", ((object)(int)33558004)))};
    }

    /// <summary>
    /// View-model provider for the modes palette editor diagram type; it pairs with the palette
    /// loader exported in xw under the same palette identifier text.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.Design.ModesPaletteEditor", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", ((object)(int)33558005)))};
    }

    /// <summary>
    /// View-model provider for the palette author editor diagram type. Only the DiagramType value
    /// and the Accessors number differ from xx.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> xz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.Design.PaletteAuthorEditor", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", ((object)(int)33558006)))};
    }

    /// <summary>
    /// Exports a placement helper tool whose metadata has two pairs, Key and identity, and so uses
    /// c.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ya(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IPlacementHelperTool", "Metadata", StandardDictionaryGeneratorStub.c("Key", "ShapeBuilder", "ExportTypeIdentity", "NationalInstruments.Design.IPlacementHelperTool"), "Accessors", ((object)(int)33558063)))};
    }

    /// <summary>
    /// View-model provider for the icon document edit control diagram type.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> yb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.Design.IconDocumentEditControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", ((object)(int)33558080)))};
    }

    /// <summary>
    /// View-model provider for the document edit control. Its DiagramType belongs to a different
    /// namespace from the other four view-model providers.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> yc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.Shell.DocumentEditControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", ((object)(int)33558204)))};
    }

    /// <summary>
    /// Exports the custom type serialization manager with identity-only metadata and no creation
    /// policy entry.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> yd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.CustomTypeSerializationManager", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.CommonModel.CustomTypeSerializationManager"), "Accessors", ((object)(int)33558514)))};
    }

    /// <summary>
    /// Returns two exports from one part definition: the auto layouter contract and its metadata
    /// contract. They carry the same ComponentOrder, ExportName, LayouterDescription and NonShared
    /// creation policy, which in MEF means a new instance per request.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ye(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The two entries differ only in contract name and identity and share one Accessors
        // number. If ExportName, ComponentOrder or LayouterDescription changes in one, it must
        // change in the other, or a lookup through one contract disagrees with the other.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.AutoLayout.IAutoLayouter", "Metadata", StandardDictionaryGeneratorStub.f("ComponentOrder", ((object)(int)0), "ExportName", "KielerRemoteJson", "LayouterDescription", ((object)(NationalInstruments.AutoLayout.LayouterDescriptions)(2)), "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouter", "System.ComponentModel.Composition.CreationPolicy", ((object)System.ComponentModel.Composition.CreationPolicy.NonShared)), "Accessors", ((object)(int)33558616))), 
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "Metadata", StandardDictionaryGeneratorStub.f("ComponentOrder", ((object)(int)0), "ExportName", "KielerRemoteJson", "LayouterDescription", ((object)(NationalInstruments.AutoLayout.LayouterDescriptions)(2)), "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "System.ComponentModel.Composition.CreationPolicy", ((object)System.ComponentModel.Composition.CreationPolicy.NonShared)), "Accessors", ((object)(int)33558616)))};
    }

    /// <summary>
    /// Same two-contract layout as ye for a second layouter. Its ExportName and LayouterDescription
    /// enum value differ, while ComponentOrder is still 0 and the policy is still NonShared.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> yf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // As in ye, both entries must keep identical metadata apart from identity. Since both
        // layouters use ComponentOrder 0, that entry alone does not set an order between ye and
        // yf.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.AutoLayout.IAutoLayouter", "Metadata", StandardDictionaryGeneratorStub.f("ComponentOrder", ((object)(int)0), "ExportName", "StagedLayouter", "LayouterDescription", ((object)(NationalInstruments.AutoLayout.LayouterDescriptions)(3)), "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouter", "System.ComponentModel.Composition.CreationPolicy", ((object)System.ComponentModel.Composition.CreationPolicy.NonShared)), "Accessors", ((object)(int)33558624))), 
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "Metadata", StandardDictionaryGeneratorStub.f("ComponentOrder", ((object)(int)0), "ExportName", "StagedLayouter", "LayouterDescription", ((object)(NationalInstruments.AutoLayout.LayouterDescriptions)(3)), "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "System.ComponentModel.Composition.CreationPolicy", ((object)System.ComponentModel.Composition.CreationPolicy.NonShared)), "Accessors", ((object)(int)33558624)))};
    }
}
