#pragma warning disable CS1591
internal static partial class ExportsDefinitions0 {
    /// <summary>
    /// Returns one export for the user-preferences provider contract, with a null Image, a Weight
    /// of 0.55 boxed as double and HasIncompleteFeatureToggles false. axx exports the same contract
    /// with the same keys, differing only in Weight (0.1), the toggle flag (true) and Accessors, so
    /// a change to the shared keys has to be made in both.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> awz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IUserPreferencesProvider", "Metadata", StandardDictionaryGeneratorStub.e("Image", null, "Weight", (object)0.55, "HasIncompleteFeatureToggles", (object)false, "ExportTypeIdentity", "NationalInstruments.Shell.IUserPreferencesProvider"), "Accessors", (object)33555983))};
    }
    /// <summary>
    /// Returns one export for the document-and-file-type key contract. It is the only method here
    /// whose ExportTypeIdentity (the protected VI document type) differs from its contract name.
    /// The locals only stage the arguments for the single CreateExportDefinition call at the end.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // target is a second reference to the same array, not a copy, so the store through
        // target[index] fills the array that is returned.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        // The array has length 1, so 0 is the only valid slot; any other index would throw
        // IndexOutOfRangeException.
        int index = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition = definition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
        string metadataKey = "Metadata";
        // The capacity 34 equals the number of Add calls below, so filling never resizes the
        // dictionary. Adding a key means the count no longer matches, which costs only a resize,
        // but Add throws ArgumentException if a key is repeated, so every key must stay unique.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(34);
        metadata.Add("Name", "VI");
        // The underscore follows the WPF access-key convention, marking V as the mnemonic of the
        // menu text.
        metadata.Add("MenuName", "VI (_V)");
        // The model type is held as a type-name string, not a Type, so renaming that type does not
        // update this entry.
        metadata.Add("ModelDefinitionType", "NationalInstruments.LabVIEW.VI.Modeling.ProtectedVirtualInstrument");
        // Stored as a boxed double, 0.12, as are all the other fractional values in this file.
        metadata.Add("RelativeImportance", 0.12);
        metadata.Add("FileAssociationIcon", "Icons\\NationalInstruments.LabVIEW.ProtectedVI.ico");
        metadata.Add("FileExtension", ".gvi");
        metadata.Add("FileExtensionName", "");
        // A composite format string with two placeholders; formatting it with fewer than two
        // arguments throws FormatException.
        metadata.Add("FileDescription", "{0} for {1}");
        metadata.Add("DynamicFileTypeSupport", false);
        // A localized default name, kept as written.
        metadata.Add("DefaultFileName", "函数");
        metadata.Add("Zipped", true);
        metadata.Add("RegistersFileExtension", true);
        metadata.Add("RegisterAsDefaultEditor", true);
        // One placeholder, {0}, which a caller fills when it formats this string.
        metadata.Add("CommandLineArguments", "openDocument {0}");
        metadata.Add("AutoCreatesProject", false);
        metadata.Add("CanEditInProject", true);
        // The readiness is stored as the enum value itself, boxed, not as its name or number.
        metadata.Add("CanEditInProjectAtReadiness", NationalInstruments.Core.CodeReadiness.Release);
        // SmallImage and LargeImage each hold a whole XML document as a string: a CachedImage
        // element whose Uri attribute is a pack URI naming a 16x16 or 32x32 resource, and whose
        // CDATA section carries encoded image data. Changing either means replacing the whole
        // string.
        metadata.Add("SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Design/Presentation/Resources/ProtectedVIProjectItem_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAADqSURBVDhPjZPBEQIhDEXBsQBKsATtwC3Fox70qFePnhy92IYdaAdagh24HbD/A8EdZIA3kyVkNp8QQFlrlbDe7mfBbUZTQGvN5C/mBvaEHW/XE8cqTmCzO8zhv3wo0iQ0CSNXTlnCHqiMRj+LCJQoCpUEujAKWaGWClKiECdTfhJk5TeMPht8ZgAwxsbe/fR3Ck7VhyJMTmMrGMWk6X1pC1w55QNj8gJGMVMSkLKFeB+wBW6FYk1NZGKHpPRUHNLEPoxjcjfR9QQnEB/Q+C3wKnPf7PAld4XHiUIUIPjBIDFXjaMqUONfQKkBz45gsW+uVK0AAAAASUVORK5CYII=]]></CachedImage>");
        metadata.Add("LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Design/Presentation/Resources/ProtectedVIProjectItem_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAHdSURBVFhHxVdBTsJAFC2sNC7EE4g7VwZPYHsAE7t3wRFwpYkaILhwWU8gJu7xBuANjCfAG8AJ6nszTJ1SSqdlpr7k8fkT6H/982Y69eI4zvD2ftDaNO6CDX4o3D0MBwg98FAMeN4nOHh+6s9kah+JABTvIryKJAsK6UHIl0ztQRcwRzgWST7eQHaEv7UCXcDfXBRjCEYQspBpdTRXsSz64Byi6ZedULUDOn5A+uNDpuVQtQM66JsJbmAG+nLIHDYEKFyAU4gYg205VAwbU5AHI6Pa7MA6jIxaugO4owZjyY7lGtVlB3ToRu3IIYm6BCjQqBRxJdP6BRB80HGltJgUekDNeRHy/r8FAa49+48OpFDXKljHEmzjWos6OsBi3JQCMARfwC6LIzo34bK5d3R5cBr64BScgB0wOWG5FhDtt/0RIh3Puyf5PdmQXD4LiIB3jhg+Xp+JoqP3b+4BE+TCSy47MOQy4xdVfIXUAdeFAJ4bT1CcJ+wMICb1dLQpgCdnbi50uPGh1YYHcp90mO+t16QPdukA1/cNCnNDyRQ3RVUB3FhYOJJpdegC2MoiJAYDd34nIHQBG127Ag12jqKlDGaCRAAuPEZgazm3CsrZPmj9vVCAq2Cd9b2ex94v5BqG9MqoUVQAAAAASUVORK5CYII=]]></CachedImage>");
        // The CreateNew and Palette image keys are present with empty strings and null resource
        // paths, so a lookup finds the key and reads those values instead of missing.
        metadata.Add("CreateNewSmallImage", "");
        metadata.Add("CreateNewSmallImageResourcePath", null);
        metadata.Add("CreateNewLargeImage", "");
        metadata.Add("CreateNewLargeImageResourcePath", null);
        metadata.Add("PaletteImage", "");
        metadata.Add("PaletteImageResourcePath", null);
        metadata.Add("UserCreatable", false);
        metadata.Add("UserAddable", NationalInstruments.Shell.UserAddableState.DefaultToUserCreatable);
        metadata.Add("UserCreatableAtReadiness", NationalInstruments.Core.CodeReadiness.Release);
        // Dictionary allows null values, so this key is stored with null rather than left out.
        metadata.Add("CreateNewCommandParent", null);
        metadata.Add("ProvidesOverlayHelp", false);
        metadata.Add("Localizable", true);
        metadata.Add("Targetable", true);
        metadata.Add("SingleThreaded", false);
        // Here the identity differs from the contract name passed at the final call, unlike every
        // other method in this file.
        metadata.Add("ExportTypeIdentity", "NationalInstruments.VI.Design.ProtectedVIDocumentType");
        // The only store into the array. The staged locals fill the same key and value positions
        // that the other methods fill with literals, and the Accessors value is boxed to object
        // like theirs.
        target[index] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33555988));
        return exports;
    }
    /// <summary>
    /// Returns one export for the fixed-point configurator analysis contract, whose metadata holds
    /// only ExportTypeIdentity, as in axh.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IFixedPointConfiguratorAnalysis", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Design.IFixedPointConfiguratorAnalysis"), "Accessors", (object)33556004))};
    }
    /// <summary>
    /// Returns one export for the push-command-content contract bound to two keywords: one written
    /// as {namespace}LocalName, the XML qualified-name form, and one written as a type name. axq
    /// exports the same contract with a single type-name keyword.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]{"{http://www.ni.com/LabVIEW.VI}VIDocument", "NationalInstruments.MocCommon.Design.DiagramDocumentEditControl"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33556006))};
    }
    /// <summary>
    /// Returns two exports that share one Accessors value and the same metadata except
    /// ExportTypeIdentity: one under the hit-actions contract and one under its metadata-interface
    /// contract, both in the Palette::Panel category. The key
    /// "System.ComponentModel.Composition.CreationPolicy" is the one MEF reads, and Shared there
    /// means one instance per container. Each entry gets its own Categories array.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[]{"Palette::Panel"}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556012)), CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[]{"Palette::Panel"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556012))};
    }
    /// <summary>
    /// Same shape as axd, but with the Palette::Diagram category and a different Accessors value;
    /// that category string matches the Category that axg gives its index generator.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axe(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[]{"Palette::Diagram"}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556013)), CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[]{"Palette::Diagram"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556013))};
    }
    /// <summary>
    /// Returns two exports, for the non-persistent index generator contract and the index-metadata
    /// contract, sharing Category Palette::Panel, a localized DisplayName, one ClientIds GUID
    /// string, Weight 0.9 and one Accessors value. Unlike axd and axe, they carry no CreationPolicy
    /// entry.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::Panel", "DisplayName", "G前面板选板", "ClientIds", new string[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", (object)0.9, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", (object)33556014)), CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::Panel", "DisplayName", "G前面板选板", "ClientIds", new string[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", (object)0.9, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", (object)33556014))};
    }
    /// <summary>
    /// The Palette::Diagram counterpart of axf, with the same ClientIds GUID and Weight 0.8. Its
    /// DisplayName is the same text that axl uses as PaletteName.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::Diagram", "DisplayName", "G程序框图选板", "ClientIds", new string[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", (object)0.8, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", (object)33556015)), CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::Diagram", "DisplayName", "G程序框图选板", "ClientIds", new string[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", (object)0.8, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", (object)33556015))};
    }
    /// <summary>
    /// Returns one export for the context-help content provider contract, with only
    /// ExportTypeIdentity in its metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ContextualHelp.IContextHelpContentProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ContextualHelp.IContextHelpContentProvider"), "Accessors", (object)33556016))};
    }
    /// <summary>
    /// Returns one shared palette-loader export for the Diagram palette, bound to the keyword
    /// Modes. axj and axk have the same form, with Overloads and Replacements.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[]{"Modes"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556017))};
    }
    /// <summary>
    /// The Overloads variant of axi, and like it a shared export.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[]{"Overloads"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556018))};
    }
    /// <summary>
    /// The Replacements variant of axi, and like it a shared export.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[]{"Replacements"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556019))};
    }
    /// <summary>
    /// Returns one shared palette-type export. Its PaletteIdentifier "Diagram" is the identifier
    /// the Diagram palette loaders in this file use. It carries Weight 0.1, UserCreatable as a
    /// boxed true, and three binding keywords.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteType", "Metadata", StandardDictionaryGeneratorStub.i("PaletteIdentifier", "Diagram", "PaletteTypeIdentifier", "DiagramPaletteType", "PaletteName", "G程序框图选板", "Weight", (object)0.1, "UserCreatable", (object)true, "BindsToKeywords", new string[]{"NativeTarget", "Fpga", "VireoBrowserTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556020))};
    }
    /// <summary>
    /// Returns one export for the protected VI document contract marked NonShared, so under MEF
    /// each request gets a new instance rather than one shared copy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.Design.ProtectedVIDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.VI.Design.ProtectedVIDocument", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33556023))};
    }
    /// <summary>
    /// Returns one NonShared view-model provider export for the VI diagram control type, with
    /// PresentationTypes given as an empty string.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33556095))};
    }
    /// <summary>
    /// Returns one envoy service factory export with three array-valued entries: ProvidedInterface
    /// holds two strings (the first a comma-joined pair of type names), BindsToModelDefinitionType
    /// holds one type name, and ImmediateBind holds one true. It has no CreationPolicy entry.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.VI.Design.NativeTargetRuntimeServices,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToModelDefinitionType", new string[]{"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}, "ImmediateBind", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33556187))};
    }
    /// <summary>
    /// Returns one palette-loader export for the PaletteEditor identifier, with no keywords and no
    /// CreationPolicy entry.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.c("PaletteIdentifier", "PaletteEditor", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader"), "Accessors", (object)33556198))};
    }
    /// <summary>
    /// Returns one push-command-content export bound to the same VI diagram control type that axn
    /// and axr name as DiagramType.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[]{"NationalInstruments.VI.Design.VIDiagramControl"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33556200))};
    }
    /// <summary>
    /// Returns two NonShared view-model provider exports, both built from the same arguments as axn
    /// except for the Accessors value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33556203)), CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33556203))};
    }
    /// <summary>
    /// Returns one shared Diagram palette-loader export bound to NativeTarget and SCL. axt and axv
    /// pass identical contract and metadata and differ only in Accessors, so a change to the
    /// keywords in one leaves the others as they are.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[]{"NativeTarget", "SCL"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556230))};
    }
    /// <summary>
    /// The same contract and metadata as axs, with its own Accessors value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[]{"NativeTarget", "SCL"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556231))};
    }
    /// <summary>
    /// Returns one shared palette-loader export for the VILibrary identifier, with no binding
    /// keywords.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "VILibrary", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556232))};
    }
    /// <summary>
    /// The same contract and metadata as axs and axt, with its own Accessors value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.e("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[]{"NativeTarget", "SCL"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556233))};
    }
    /// <summary>
    /// Returns one shared Diagram palette-loader export bound to the virtual-instrument model type
    /// name. Its ExcludedIfKeywords lists SCL, the keyword that axs, axt and axv list under
    /// BindsToKeywords.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.f("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[]{"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}, "ExcludedIfKeywords", new string[]{"SCL"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556259))};
    }
    /// <summary>
    /// The second user-preferences provider export. It has the same keys as awz, but with Weight
    /// 0.1 and HasIncompleteFeatureToggles set to true.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> axx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IUserPreferencesProvider", "Metadata", StandardDictionaryGeneratorStub.e("Image", null, "Weight", (object)0.1, "HasIncompleteFeatureToggles", (object)true, "ExportTypeIdentity", "NationalInstruments.Shell.IUserPreferencesProvider"), "Accessors", (object)33556260))};
    }
}
