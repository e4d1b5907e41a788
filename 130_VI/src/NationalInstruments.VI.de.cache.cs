#pragma warning disable 1591

internal static partial class ExportsDefinitions0 {

    /// <summary>
    /// Returns exactly one export, under the document-and-file-type key contract, that describes
    /// the VI document: display names, the .gvi extension, shell registration flags, icons and the
    /// type identity of the document type.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> VIDocumentTypeExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // The capacity 36 equals the number of entries listed below, counted from Name through
        // ExportTypeIdentity, so the dictionary never resizes while it is filled; adding a key
        // only costs a resize. The collection initializer calls Add for each entry, so a repeated
        // key throws ArgumentException every time this method runs. Keys use the default ordinal,
        // case-sensitive string comparison, so "name" would be a different key from "Name". Values
        // are boxed as written: 0.1 is stored as a double, while a literal 1 would be stored as an
        // int. The default(...) entries store each enum's zero value.
        var metadata = new global::System.Collections.Generic.Dictionary<string, object>(36) {
            { "Name", "VI" },
            { "MenuName", "_VI" },
            { "ModelDefinitionType", "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" },
            { "RelativeImportance", 0.1 },
            { "FileAssociationIcon", "Icons\\NationalInstruments.VI.ico" },
            { "FileExtension", ".gvi" },
            { "FileExtensionName", "" },
            { "FileDescription", "{0} for {1}" },
            { "DynamicFileTypeSupport", false },
            { "DefaultFileName", "Funktion" },
            { "Zipped", false },
            { "RegistersFileExtension", true },
            { "RegisterAsDefaultEditor", true },
            { "CommandLineArguments", "openDocument {0}" },
            { "AutoCreatesProject", true },
            { "CanEditInProject", true },
            { "CanEditInProjectAtReadiness", default(global::NationalInstruments.Core.CodeReadiness) },
            { "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI;component/Design/Presentation/Resources/VIProjectItem_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAACrSURBVDhPY/z//z8DJYAJSpMN4C7Iyq9wAFILgPgCEE+YNrHjAEicEEA2AN0vB4G4gZBB+LxgD8T7gQYfgLoOKyAmDPAahNMAoNMZoUwYwGoQObEAM6gAxGEBEcgA2WYYG6gYW2IRABEYBsAUgzTj0AgDH0AEOV4ARa8j0IIJIA6+dIAOsKYLYlwAs9EBXTMI4DMAr0YYQA5ERyAG5YUHQEwwCcMAhdmZgQEAm4JTE/nZ6QoAAAAASUVORK5CYII=]]></CachedImage>" },
            { "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI;component/Design/Presentation/Resources/VIProjectItem_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAGRSURBVFhHxZfdUcJAFIWDDUgHYgdagdiBdkAJ8AQzOkOY8cFHOlArwA6MHVACdAAVxHNyTVwI6/6wu/lmLjt3B3IPd0+S3awsy1ZMn/L+qfkY0eNHzex5kWMYIy6riSz7RuSvL/NC0vA0AlB8hOGtStpQyBhC1pKGQxWwwXBVJXo+EOwIvxsEVcDfWphZIJYQspPUn4vf0ZU5YgPR9MtZ+HZAZYugPz4ldcO3Ayr0zQp/oEAMZcqeEAJq7hBfEPGOGMiUmRBLoMPKqCE7cIyVUZ07gH/U4+jYMa1RY3ZARTXqjUwJqQTU0KgU8SBpegGELzreKX0mRg/Ua25C9/t/uMe1iy46cECqu+CYPWKAa+266ACLj1icSWoB3NgMUbx5HqQSwAfRIwqz+MGuKua7gLDd3EEtJW0TswN8GdFo2uIkRgec9o0hO0CD8eFCh1tvWkN0oLMtGQ02QWGus1dx4ivAymA2qALYShM02DUK02RnnwmIKoDnQh002C2KOhnMhsaEBEZMfjg9eWROdzwvsx+xjH5TD8u0/gAAAABJRU5ErkJggg==]]></CachedImage>" },
            { "CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI;component/Design/Presentation/Resources/NewVI_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAACrSURBVDhPY/z//z8DJYAJSpMN4C7Iyq9wAFILgPgCEE+YNrHjAEicEEA2AN0vB4G4gZBB+LxgD8T7gQYfgLoOKyAmDPAahNMAoNMZoUwYwGoQObEAM6gAxGEBEcgA2WYYG6gYW2IRABEYBsAUgzTj0AgDH0AEOV4ARa8j0IIJIA6+dIAOsKYLYlwAs9EBXTMI4DMAr0YYQA5ERyAG5YUHQEwwCcMAhdmZgQEAm4JTE/nZ6QoAAAAASUVORK5CYII=]]></CachedImage>" },
            { "CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.VI;component/Design/Presentation/Resources/NewVI_16x16.png" },
            { "CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI;component/Design/Presentation/Resources/NewVI_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxMAAAsTAQCanBgAAAJYSURBVFhHxZa9bhNBFIUdNwlU4Q2cClHh8ADgvEDCSvSxnwBTpaBgKSio4jwBSR8pES8QwwPkp6TCiBYpWxFFQYTzrcar8TK7s7Ney0c6musf7Tn3ztw72ypCfHy+b8KFom1WF4Yy0THxwpAZkFhf7Jk4XYXssxin3zSMFbMiQrbfxbGYiC9NPBH7YhS/enaqtVFkBoBMfNKCWB5jiW+ZuFGkBiS8roVy74hOA+IB683FZ/63K1IhF5KPH+JHJvaibbK+Fk9ElzhAlN+vH2xu74hvFEciW5UHybT23sbd9JMHbZV2oBXHPPCQLx2gAtHtt6+RKpCIZ/qMoVSsAGdVTKRdIBOJ74BJtPP3d4LoUKzSnpjzmrDbkIeyBWQ7NcNKVXprT7Yot6vkZfCasNsQ8YkqMVbMnlPmgTJ/uvr4+Zf2w/WuYlqSM1MKHcKZ7ipD4R9l4v7u51X059cPyk7mdMFIvBDrTEhnd5SN4pHEX5iYUr4TGVSh2zCF88AWGtBW0GrpKLbAQyq1V1WUVQA0KuaCz0AedAQj+b1YdytmEGrgQAdpLHIzbopFg6syggxI+NKExBORKboh1jYSWoH/YBlhaxhiQZjLgCbcvQkxwtZgAmaV8mHuCuRhjHA+aGMvahkg82n2dmxDJpiajO5S1DKgh6/AfGxDpirdmo1vgYR7IvdFpdf6uQzYmRthblBYeYLOXQGJdkSuaITzd4cXQQYklN1oljA3ZNG7pBelLw4SyJ9uJt6RSKavRecVWwTXYQ3dAjKl1LwbBIkXofEuCMXSDSwZrdY/cXzZQpk9LUQAAAAASUVORK5CYII=]]></CachedImage>" },
            { "CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.VI;component/Design/Presentation/Resources/NewVI_32x32.png" },
            { "PaletteImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI;component/Design/Presentation/Resources/NewVI_40x40.xml\"><![CDATA[\uFEFF<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M30.212,18.964L13.476,9.686C10.464,8.016,8,9.503,8,12.99V31.01c0,3.487,2.464,4.974,5.476,3.304    l16.736-9.279C33.224,23.366,33.224,20.634,30.212,18.964z M21,23h-3v3h-2v-3h-3v-2h3v-3h2v3h3V23z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
            { "PaletteImageResourcePath", "pack://application:,,,/NationalInstruments.VI;component/Design/Presentation/Resources/NewVI_40x40.xml" },
            { "UserCreatable", true },
            { "UserAddable", default(global::NationalInstruments.Shell.UserAddableState) },
            { "UserCreatableAtReadiness", default(global::NationalInstruments.Core.CodeReadiness) },
            { "CreateNewCommandParent", null },
            { "ProvidesOverlayHelp", true },
            { "Localizable", true },
            { "Targetable", true },
            { "SingleThreaded", false },
            { "AllowableAsTypeMember", true },
            { "AllowableAsTypeFriend", true },
            { "ExportTypeIdentity", "NationalInstruments.VI.Design.VIDocumentType" }
        };
        // A one-slot array. The single export is stored in the next statement; an unassigned slot
        // would hand callers a null element.
        var exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // The arguments to StandardDictionaryGeneratorStub.d alternate between a key and its
        // value: the contract name, then the metadata dictionary built above, then the Accessors
        // number. The image entries in that dictionary hold XML text whose CachedImage element
        // names a pack URI and carries the image data inline. The CreateNew and Palette images
        // also have separate ResourcePath entries that repeat the same pack URIs, so moving one of
        // those resources means editing both the XML and the path entry.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", 33556264));
        // A new array is returned on each call, so a caller that changes it affects no other
        // caller.
        return exports;
    }

    /// <summary>
    /// Exports a presentation-resources provider whose DictionaryType is the VirtualInstrument
    /// model definition type. It uses the same contract as the diagram-control provider further
    /// down and differs from it only in DictionaryType and the Accessors number.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> VIPresentationResourcesExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // PresentationTypes is stored as an explicit null. The key is therefore present and the
        // lookup succeeds, but its value is null.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvidePresentationResources", "Metadata", StandardDictionaryGeneratorStub.d("DictionaryType", "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", "PresentationTypes", null, "ExportTypeIdentity", "NationalInstruments.Shell.IProvidePresentationResources"), "Accessors", 33556265))
        };
    }

    /// <summary>
    /// Exports a palette loader with the identifier "Diagram". Its BindsToKeywords array has two
    /// entries, NativeTarget and SCL.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> VIDiagramPaletteLoaderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // The value under the "System.ComponentModel.Composition.CreationPolicy" key is the one
        // MEF reads as the part's creation policy. Shared means one instance per container, handed
        // to every import that matches.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[] { "NativeTarget", "SCL" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556266))
        };
    }

    /// <summary>
    /// Has the same shape as VIPresentationResourcesExports, but its DictionaryType names the VI
    /// diagram control rather than the model type.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> DiagramControlPresentationResourcesExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // If the DictionaryType string does not match the intended type name exactly, the provider
        // is still exported but is keyed to a different type.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvidePresentationResources", "Metadata", StandardDictionaryGeneratorStub.d("DictionaryType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", null, "ExportTypeIdentity", "NationalInstruments.Shell.IProvidePresentationResources"), "Accessors", 33556267))
        };
    }

    /// <summary>
    /// Exports a view-model provider for the VI diagram control, bound to the "UserSettings"
    /// keyword.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> SimpleVIDiagramViewModelProviderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // This metadata has no creation-policy entry, so MEF falls back to its default of Any. The
        // importer then decides whether the instance is shared.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "BindsToKeywords", new string[] { "UserSettings" }, "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", 33556327))
        };
    }

    /// <summary>
    /// Exports view-model providers for the test panel diagram control type.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> TestPanelDiagramViewModelProviderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // Both definitions use NonShared, so MEF creates a new provider instance for each import
        // it satisfies instead of reusing one.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.TestPanel.TestPanelDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33556332)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.TestPanel.TestPanelDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33556332))
        };
    }

    /// <summary>
    /// Returns one export describing a second document type that also uses the .gvi extension,
    /// under the same document-and-file-type contract as the VI document. Several fields differ
    /// from the VI document: RelativeImportance is 0.9 here and 0.1 there, UserCreatable and
    /// ProvidesOverlayHelp are false, and both AllowableAsType entries are missing.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> TestPanelVIDocumentTypeExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // The capacity 34 matches the entries below. That is the 36 keys of the VI document
        // without AllowableAsTypeMember and AllowableAsTypeFriend, so a consumer that looks those
        // two up finds no key at all, not a false value. FileDescription refers only to
        // placeholder index 1. If this text is passed to string.Format, two arguments are still
        // needed, because a single argument makes index 1 throw FormatException. The ResourcePath
        // entries are null.
        var metadata = new global::System.Collections.Generic.Dictionary<string, object>(34) {
            { "Name", "?: NationalInstruments.VI.Design.TestPanel.TestPanelVIDocument" },
            { "MenuName", "?: NationalInstruments.VI.Design.TestPanel.TestPanelVIDocument" },
            { "ModelDefinitionType", "TestPanelVIDocument" },
            { "RelativeImportance", 0.9 },
            { "FileAssociationIcon", "" },
            { "FileExtension", ".gvi" },
            { "FileExtensionName", "" },
            { "FileDescription", "{1}" },
            { "DynamicFileTypeSupport", false },
            { "DefaultFileName", "Funktion" },
            { "Zipped", false },
            { "RegistersFileExtension", true },
            { "RegisterAsDefaultEditor", true },
            { "CommandLineArguments", "openDocument {0}" },
            { "AutoCreatesProject", true },
            { "CanEditInProject", true },
            { "CanEditInProjectAtReadiness", default(global::NationalInstruments.Core.CodeReadiness) },
            { "SmallImage", "" },
            { "LargeImage", "" },
            { "CreateNewSmallImage", "" },
            { "CreateNewSmallImageResourcePath", null },
            { "CreateNewLargeImage", "" },
            { "CreateNewLargeImageResourcePath", null },
            { "PaletteImage", "" },
            { "PaletteImageResourcePath", null },
            { "UserCreatable", false },
            { "UserAddable", default(global::NationalInstruments.Shell.UserAddableState) },
            { "UserCreatableAtReadiness", default(global::NationalInstruments.Core.CodeReadiness) },
            { "CreateNewCommandParent", null },
            { "ProvidesOverlayHelp", false },
            { "Localizable", true },
            { "Targetable", true },
            { "SingleThreaded", false },
            { "ExportTypeIdentity", "NationalInstruments.VI.Design.TestPanel.TestPanelVIDocumentType" }
        };
        // As in the VI document method, one slot is filled by the next statement.
        var exports = new global::System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // The contract name matches the VI document export. The two are told apart by their
        // metadata and by their different Accessors numbers.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", 33556335));
        // Each call returns a new single-element array.
        return exports;
    }

    /// <summary>
    /// Exports the test panel document itself under a contract named after its own type. The
    /// metadata holds only the type identity and a creation policy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> TestPanelVIDocumentExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // NonShared means each import of this contract gets its own document instance, so no state
        // is shared between importers through MEF. MEF checks the ExportTypeIdentity value against
        // an import's required type identity, so renaming it here alone would stop typed imports
        // from matching.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.Design.TestPanel.TestPanelVIDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.VI.Design.TestPanel.TestPanelVIDocument", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33556336))
        };
    }

    /// <summary>
    /// Exports an envoy service factory for the debug service, bound by model definition type to
    /// the VirtualInstrument model.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> DebugServiceFactoryExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // Each ProvidedInterface element is one string that lists several type names separated by
        // commas. This array has two such strings. ImmediateBind holds a one-element bool array,
        // not a plain bool, so a consumer reading it as a bool would fail the cast.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.MocCommon.Execution.DebugService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556342))
        };
    }

    /// <summary>
    /// Exports a compiler service factory bound by keyword, not by model definition type, to the
    /// menu definition keyword.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> CompilerServiceForMenuModelExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // This ProvidedInterface array is word for word the same in the menu, UdrDefinition,
        // UdrClass, MyMoc and VI-model compiler exports; only the binding key and its value
        // differ. A change to the interfaces the compiler service provides therefore has to be
        // copied into all five places.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new string[] { "NationalInstruments.PanelCommon.SourceModel.MenuDefinition.Moc" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556347))
        };
    }

    /// <summary>
    /// Exports an execution service factory for the VirtualInstrument model definition type.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> LabviewScriptExecutionServiceExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // ProvidedInterface has four strings here, and the lock-document interface appears in
        // three of them. The BindsToModelDefinitionType and ImmediateBind arrays each still hold a
        // single element.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Compiler.IFunctionExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556354))
        };
    }

    /// <summary>
    /// Exports a compiler service factory bound to the UdrDefinition model definition type.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> CompilerServiceForUdrDefinitionExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // The model definition type is written as a namespace in braces followed by a local name,
        // not as a dotted type name like the other exports. Any consumer that compares these
        // strings has to use exactly this form.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToModelDefinitionType", new string[] { "{http://www.ni.com/LabVIEW.VI}UdrDefinition" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556359))
        };
    }

    /// <summary>
    /// Exports a compiler service factory bound by model definition type to the dotted name of
    /// UdrClass.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> CompilerServiceForUdrClassExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // The metadata is the same as the other compiler exports except for the value in
        // BindsToModelDefinitionType and the Accessors number.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.VI.SourceModel.UdrClass" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556361))
        };
    }

    /// <summary>
    /// Exports the node overloads cache under a contract named after its own type.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> NodeOverloadsCacheExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // The only metadata key is ExportTypeIdentity. With no creation-policy entry, MEF's
        // default of Any applies, so sharing is decided by the importing side.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.Compiler.NodeOverloadsCache", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.VI.Compiler.NodeOverloadsCache"), "Accessors", 33556365))
        };
    }

    /// <summary>
    /// Exports a compiler service factory bound by keyword to "NationalInstruments.MyMoc".
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> CompilerServiceForMyMocExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // The keyword is matched as a whole string, so a keyword that only starts with this text
        // does not match it.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new string[] { "NationalInstruments.MyMoc" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556370))
        };
    }

    /// <summary>
    /// Exports a compiler service factory bound by keyword to the VirtualInstrument Moc keyword.
    /// This is a keyword binding, separate from the model-definition-type bindings used by the
    /// debug and execution services.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> CompilerServiceForVIModelExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // Apart from the keyword value and the Accessors number, this metadata is the same as in
        // the menu and MyMoc compiler exports.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToKeywords", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument.Moc" }, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33556373))
        };
    }

    /// <summary>
    /// Exports a web socket service handler factory whose Path metadata is "/remotepanel".
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> RemotePanelWebSocketServiceHandlerFactoryExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // The path is stored as a literal with a leading slash. Any change has to stay in step
        // with whatever the handlers are looked up by.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.WebServer.IWebSocketServiceHandlerFactory", "Metadata", StandardDictionaryGeneratorStub.c("Path", "/remotepanel", "ExportTypeIdentity", "NationalInstruments.WebServer.IWebSocketServiceHandlerFactory"), "Accessors", 33556386))
        };
    }

    /// <summary>
    /// Exports one content provider under two contracts, the application web server content
    /// provider and the VI HTTP content provider. Both carry ContentProviderName "HtmlVI" and
    /// Shared creation policy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> HtmlVIContentProviderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part) {
        // Both definitions pass the same Accessors number and Shared policy. If the provider
        // should stay reachable through both contracts, changes here have to be made to both
        // entries together.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.WebServer.IApplicationWebServerContentProvider", "Metadata", StandardDictionaryGeneratorStub.d("ContentProviderName", "HtmlVI", "ExportTypeIdentity", "NationalInstruments.WebServer.IApplicationWebServerContentProvider", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556387)),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.WebServer.VIHttpContentProvider", "Metadata", StandardDictionaryGeneratorStub.d("ContentProviderName", "HtmlVI", "ExportTypeIdentity", "NationalInstruments.VI.WebServer.VIHttpContentProvider", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33556387))
        };
    }
}

#pragma warning restore 1591
