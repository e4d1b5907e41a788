/// <summary>
/// Supplies MEF export definitions for a set of composable parts: each method takes the part's
/// ComposablePartDefinition and returns a newly allocated array of ExportDefinition objects, one
/// entry per contract offered. Every entry comes from CachingStub0.CreateExportDefinition, given
/// the same part plus an argument list of alternating keys and values for ContractName, Metadata
/// and an Accessors integer. The methods keep no state and never call one another, so they may be
/// invoked in any order and any number of times. Within one method, entries differ at most in
/// contract name and ExportTypeIdentity, and they always share one Accessors value.
/// </summary>
static internal class ExportsDefinitions0 {
    
    /// <summary>
    /// Returns an index-generator export and an index-metadata export that carry the same Category,
    /// Weight 1.0 and single ClientIds entry. The {CF9EEAA2-...} id appears only here; every other
    /// ClientIds value in this class belongs to the three ids listed in ax. DisplayName is passed
    /// as an explicitly typed null, so the key is still present in the argument list with a null
    /// value rather than left out.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Both entries use Accessors 33554436. Every method keeps its entries on one shared value,
        // so an edit to one entry's number should be made to its sibling as well.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::All", "DisplayName", ((string)(null)), "ClientIds", new string[] {
                                    "{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", 33554436)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Palette::All", "DisplayName", ((string)(null)), "ClientIds", new string[] {
                                    "{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", 33554436))};
    }
    
    /// <summary>
    /// Builds the attached-search pair, the only export in this class whose ClientIds array lists
    /// three ids. Each of those ids also appears alone in later methods: bd, bg, bi and bx use
    /// {C4421260-...}; be, ce and cf use {7D4F3A7A-...}; cc and cd use {823C210B-...}. Editing an
    /// id here does not update those methods, and the two sides would then stop sharing it.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ax(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The CreationPolicy entry uses MEF's own metadata key with NonShared, so each import
        // receives its own instance. DisplayNames is an empty array rather than null, and
        // IndexManager is 0, as in every other search export here.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.AttachedSearchBase", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[] {
                                    "TextSearchAttachedPlugin"}, "DisplayNames", new string[0], "IndexManager", 0, "ClientIds", new string[] {
                                    "{823C210B-5109-4591-BD22-5BEBF4A381C0}",
                                    "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}",
                                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.AttachedSearchBase", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554437)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.ISearchMetadata", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[] {
                                    "TextSearchAttachedPlugin"}, "DisplayNames", new string[0], "IndexManager", 0, "ClientIds", new string[] {
                                    "{823C210B-5109-4591-BD22-5BEBF4A381C0}",
                                    "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}",
                                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.ISearchMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554437))};
    }
    
    /// <summary>
    /// Pairs a hit-actions contract with its metadata contract for the Palette::All category, which
    /// is the same string aw uses as its Category. The metadata holds only Categories,
    /// ExportTypeIdentity and a Shared CreationPolicy, so the container hands out one instance. The
    /// same three-key shape recurs in bc, bf, bh, bu and bv, which differ in category strings,
    /// entry count and Accessors value.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ay(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Palette::All"}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554444)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Palette::All"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554444))};
    }
    
    /// <summary>
    /// Single export whose contract name equals its ExportTypeIdentity, with Shared policy and no
    /// other metadata. Across this class, every call to b passes one key-value pair, c two, d
    /// three, e four, f five and h seven. A metadata key added or removed here therefore changes
    /// which of those calls the argument list matches.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> az(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554445))};
    }
    
    /// <summary>
    /// The metadata carries only ExportTypeIdentity and no CreationPolicy key. Unlike az or bj,
    /// this export's metadata therefore states neither Shared nor NonShared, and MEF treats it as
    /// CreationPolicy.Any.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ba(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IQuickDropShortcutProvider", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Search.IQuickDropShortcutProvider"), "Accessors", 33554446))};
    }
    
    /// <summary>
    /// The user-preferences export passes Image as a typed null, Weight 0.55 and
    /// HasIncompleteFeatureToggles as the boolean false, with no CreationPolicy key. The 0.55 is
    /// the only weight in this class that is not a whole tenth; the search and index exports use
    /// 0.1, 0.4, 0.6, 0.7 and 1.0.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Weight is written as a double literal, like every Weight in this class, so a reader of
        // the metadata gets a double, not an int or a string.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IUserPreferencesProvider", "Metadata", StandardDictionaryGeneratorStub.e("Image", ((string)(null)), "Weight", 0.55, "HasIncompleteFeatureToggles", false, "ExportTypeIdentity", "NationalInstruments.Shell.IUserPreferencesProvider"), "Accessors", 33554447))};
    }
    
    /// <summary>
    /// Hit-actions pair for the Package Manager category, with Shared policy. bd's search exports
    /// use the identical category string, so the two methods stay linked only while both spellings
    /// agree character for character.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Both entries use Accessors 33554452. Apart from the category string, only this value
        // separates these entries from the ones in ay, bf and bh.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Package Manager"}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554452)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Package Manager"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554452))};
    }
    
    /// <summary>
    /// Search pair for the Package Manager category, with the display name "Available packages",
    /// Weight 0.7, IndexManager 0 and a single {C4421260-...} client id, which is one of the three
    /// ids ax lists. Each import gets a new instance because the policy is NonShared, unlike the
    /// Shared hit-actions exports in bc.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The seven keys follow the same order as in ax, be, bg and bi. Only the values and
        // ExportTypeIdentity differ between the two entries.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.SearchBase", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[] {
                                    "Package Manager"}, "DisplayNames", new string[] {
                                    "Available packages"}, "IndexManager", 0, "ClientIds", new string[] {
                                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 0.7, "ExportTypeIdentity", "NationalInstruments.Search.SearchBase", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554453)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.ISearchMetadata", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[] {
                                    "Package Manager"}, "DisplayNames", new string[] {
                                    "Available packages"}, "IndexManager", 0, "ClientIds", new string[] {
                                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 0.7, "ExportTypeIdentity", "NationalInstruments.Search.ISearchMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554453))};
    }
    
    /// <summary>
    /// Search pair for the Reference category, with Weight 1.0 and the {7D4F3A7A-...} client id
    /// shared with ax, ce and cf. The single DisplayNames string is passed through verbatim.
    /// Reference is also one of the four categories in bv's hit-actions exports.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> be(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.SearchBase", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[] {
                                    "Reference"}, "DisplayNames", new string[] {
                                    "?: NationalInstruments.Search.Plugins.Resources.LocalizedStrings"}, "IndexManager", 0, "ClientIds", new string[] {
                                    "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.SearchBase", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554454)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.ISearchMetadata", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[] {
                                    "Reference"}, "DisplayNames", new string[] {
                                    "?: NationalInstruments.Search.Plugins.Resources.LocalizedStrings"}, "IndexManager", 0, "ClientIds", new string[] {
                                    "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.ISearchMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554454))};
    }
    
    /// <summary>
    /// Hit-actions pair for the Online Help category, with Shared policy and the same three-key
    /// metadata as ay and bc. bg's search exports use the identical category string.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Online Help"}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554455)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Online Help"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554455))};
    }
    
    /// <summary>
    /// Search pair for Online Help, with the display name "Online manual", Weight 0.6 and the
    /// {C4421260-...} client id. The weight sits between bd's 0.7 and bx's 0.4, so a reader
    /// comparing weights sees these exports in that relative position.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Accessors is 33554457 for both entries. The values in this class rise in file order, and
        // both entries of this pair use the same one.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.SearchBase", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[] {
                                    "Online Help"}, "DisplayNames", new string[] {
                                    "Online manual"}, "IndexManager", 0, "ClientIds", new string[] {
                                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 0.6, "ExportTypeIdentity", "NationalInstruments.Search.SearchBase", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554457)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.ISearchMetadata", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[] {
                                    "Online Help"}, "DisplayNames", new string[] {
                                    "Online manual"}, "IndexManager", 0, "ClientIds", new string[] {
                                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 0.6, "ExportTypeIdentity", "NationalInstruments.Search.ISearchMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554457))};
    }
    
    /// <summary>
    /// Hit-actions pair for the Command category, with Shared policy. The category string matches
    /// bi's search exports, so a rename here should be repeated there.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Command"}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554459)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Command"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554459))};
    }
    
    /// <summary>
    /// Search pair for the Command category, with the display name "Menu/Toolbar" and the
    /// {C4421260-...} client id. Its Weight of 0.1 is the smallest value in this class, against 1.0
    /// for ax, be, aw, cc, cd, ce and cf.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.SearchBase", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[] {
                                    "Command"}, "DisplayNames", new string[] {
                                    "Menu/Toolbar"}, "IndexManager", 0, "ClientIds", new string[] {
                                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 0.1, "ExportTypeIdentity", "NationalInstruments.Search.SearchBase", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554460)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.ISearchMetadata", "Metadata", StandardDictionaryGeneratorStub.h("Categories", new string[] {
                                    "Command"}, "DisplayNames", new string[] {
                                    "Menu/Toolbar"}, "IndexManager", 0, "ClientIds", new string[] {
                                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 0.1, "ExportTypeIdentity", "NationalInstruments.Search.ISearchMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554460))};
    }
    
    /// <summary>
    /// Single event-source-provider export with Shared policy, so one instance serves every import
    /// of this contract from a given container.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Core.IEventSourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Core.IEventSourceProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554463))};
    }
    
    /// <summary>
    /// Single find-provider-factory export. Its only metadata is ExportTypeIdentity, with no
    /// CreationPolicy key and no search keys such as Weight or ClientIds.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IFindProviderFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Search.IFindProviderFactory"), "Accessors", 33554474))};
    }
    
    /// <summary>
    /// Single find/replace control-provider export with Shared policy. The metadata has the same
    /// two-key shape as az, bj, br and bz.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IFindReplaceControlProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Shell.IFindReplaceControlProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554476))};
    }
    
    /// <summary>
    /// Push-command-content export with a BindsToKeywords array holding "StudioWindow" and no
    /// CreationPolicy key. bp declares exactly the same contract and metadata under a different
    /// Accessors value. bq declares the same contract without BindsToKeywords.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // BindsToKeywords is an array even with one element, so a reader of this metadata receives
        // string[], not a single string.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[] {
                                    "StudioWindow"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554477))};
    }
    
    /// <summary>
    /// Returns two Shared exports with different contract names from one Accessors value, 33554480.
    /// Unlike the other pairs in this class, neither contract name appears elsewhere, and neither
    /// entry carries Categories or Weight.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Each entry's ExportTypeIdentity equals its own ContractName. If one is renamed, the
        // matching identity string must change with it to keep that equality.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IFindSettings", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Search.IFindSettings", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554480)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Search.Plugins.Plugins.Utility.IOverridableFindSettings", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.Plugins.Utility.IOverridableFindSettings", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554480))};
    }
    
    /// <summary>
    /// Single export for a category-view-model provider, with ExportTypeIdentity as its only
    /// metadata. The shape is the same as in ba, bk, bt and bw.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup.IProvideCategoryViewModels", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup.IProvideCategoryViewModels"), "Accessors", 33554506))};
    }
    
    /// <summary>
    /// Same contract and BindsToKeywords metadata as bm, with Accessors 33554510 instead of
    /// 33554477. The two exports are therefore told apart only by that number and by the part each
    /// call receives.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", new string[] {
                                    "StudioWindow"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554510))};
    }
    
    /// <summary>
    /// A third push-command-content export, built with b instead of c because it has no
    /// BindsToKeywords entry. Its metadata therefore names no keyword, unlike bm and bp.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554520))};
    }
    
    /// <summary>
    /// Single Shared export for a frequent-search manager, so imports within one container share
    /// one instance.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> br(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.FrequentSearchManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.FrequentSearchManager", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554523))};
    }
    
    /// <summary>
    /// Single export with NonShared policy. Among the methods here that return just one entry, this
    /// is the only one that asks for a new instance per import; az, bj, bl, br and bz all use
    /// Shared.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554524))};
    }
    
    /// <summary>
    /// Single overlay-element-factory export with ExportTypeIdentity as its only metadata and no
    /// creation policy.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Design.IDockedPaletteOverlayElementFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Design.IDockedPaletteOverlayElementFactory"), "Accessors", 33554529))};
    }
    
    /// <summary>
    /// Hit-actions exports for two categories, which match the Category values of the index
    /// generators in cc and cd. The array holds one hit-actions entry followed by two identical
    /// metadata entries. The number of metadata entries equals the number of category strings,
    /// which is two here and four in bv, so a consumer enumerating the result sees three exports.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // All three entries share Accessors 33554534 and the same two-element Categories array, in
        // the same order.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Document Text Content",
                                    "Document Object Content"}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554534)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Document Text Content",
                                    "Document Object Content"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554534)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Document Text Content",
                                    "Document Object Content"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554534))};
    }
    
    /// <summary>
    /// Hit-actions exports for four categories. Those categories match the Category values in ce,
    /// cf and bx, and the Reference category of be. The result is five entries: one hit-actions
    /// contract and four identical metadata entries, one per category string. A change to the
    /// category list changes both the arrays and how many entries are returned.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Each of the five entries repeats the full four-string Categories array. An edited
        // category must be changed in all five, or the entries will no longer carry identical
        // metadata.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.HitActions", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Project Text Content",
                                    "Project Object Content",
                                    "Project Files",
                                    "Reference"}, "ExportTypeIdentity", "NationalInstruments.Search.HitActions", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554535)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Project Text Content",
                                    "Project Object Content",
                                    "Project Files",
                                    "Reference"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554535)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Project Text Content",
                                    "Project Object Content",
                                    "Project Files",
                                    "Reference"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554535)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Project Text Content",
                                    "Project Object Content",
                                    "Project Files",
                                    "Reference"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554535)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IHitActionsMetadata", "Metadata", StandardDictionaryGeneratorStub.d("Categories", new string[] {
                                    "Project Text Content",
                                    "Project Object Content",
                                    "Project Files",
                                    "Reference"}, "ExportTypeIdentity", "NationalInstruments.Search.IHitActionsMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554535))};
    }
    
    /// <summary>
    /// Single envoy-loader export with ExportTypeIdentity as its only metadata.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.IEnvoyLoader", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.IEnvoyLoader"), "Accessors", 33554538))};
    }
    
    /// <summary>
    /// Index-generator pair for the Project Files category, with the display name "Files", Weight
    /// 0.4 and the {C4421260-...} client id. Project Files is also one of bv's hit-actions
    /// categories.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Unlike aw, DisplayName here is a plain string rather than a typed null.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Project Files", "DisplayName", "Files", "ClientIds", new string[] {
                                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 0.4, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", 33554539)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Project Files", "DisplayName", "Files", "ClientIds", new string[] {
                                    "{C4421260-2122-48A1-B7A8-3910667D2D0A}"}, "Weight", 0.4, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", 33554539))};
    }
    
    /// <summary>
    /// Single Shared export for dirty-file information, so every import within one container
    /// receives the same instance.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554540))};
    }
    
    /// <summary>
    /// Envoy-service-factory export whose metadata values are all arrays except ExportTypeIdentity:
    /// ProvidedInterface has two strings, while ImmediateBind, MustSignalModelLoadedFromUIThread
    /// and BindsToModelDefinitionType each hold one element. cb repeats the first three keys but
    /// binds by keyword instead of by model definition type.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ca(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // No CreationPolicy key is passed, so, unlike the Shared and NonShared exports elsewhere,
        // this metadata states no policy.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[] {
                                    "",
                                    "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "ImmediateBind", new bool[] {
                                    true}, "MustSignalModelLoadedFromUIThread", new bool[] {
                                    true}, "BindsToModelDefinitionType", new string[] {
                                    "NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554548))};
    }
    
    /// <summary>
    /// Same envoy-service-factory contract and first three metadata keys as ca. The fourth key is
    /// BindsToKeywords with "DefinitionReference" instead of BindsToModelDefinitionType, so the two
    /// exports differ only in that key and in Accessors.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[] {
                                    "",
                                    "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "ImmediateBind", new bool[] {
                                    true}, "MustSignalModelLoadedFromUIThread", new bool[] {
                                    true}, "BindsToKeywords", new string[] {
                                    "DefinitionReference"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554550))};
    }
    
    /// <summary>
    /// Index-generator pair for the Document Text Content category, with the display name "Find in
    /// document", Weight 1.0 and the {823C210B-...} client id. cd is identical except for Category
    /// and Accessors, and both categories are the ones bu's hit actions list.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Document Text Content", "DisplayName", "Find in document", "ClientIds", new string[] {
                                    "{823C210B-5109-4591-BD22-5BEBF4A381C0}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", 33554554)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Document Text Content", "DisplayName", "Find in document", "ClientIds", new string[] {
                                    "{823C210B-5109-4591-BD22-5BEBF4A381C0}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", 33554554))};
    }
    
    /// <summary>
    /// The Document Object Content counterpart of cc, with Accessors 33554555. Its display name,
    /// weight and client id are kept identical to cc's.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Document Object Content", "DisplayName", "Find in document", "ClientIds", new string[] {
                                    "{823C210B-5109-4591-BD22-5BEBF4A381C0}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", 33554555)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Document Object Content", "DisplayName", "Find in document", "ClientIds", new string[] {
                                    "{823C210B-5109-4591-BD22-5BEBF4A381C0}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", 33554555))};
    }
    
    /// <summary>
    /// Index-generator pair for the Project Text Content category, with the display name "In this
    /// project" and the {7D4F3A7A-...} client id shared with ax, be and cf. Weight is 1.0.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ce(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Project Text Content", "DisplayName", "In this project", "ClientIds", new string[] {
                                    "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", 33554557)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Project Text Content", "DisplayName", "In this project", "ClientIds", new string[] {
                                    "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", 33554557))};
    }
    
    /// <summary>
    /// The Project Object Content counterpart of ce, differing only in Category and in Accessors
    /// 33554558. Both categories appear in bv's hit-actions arrays.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IndexGeneratorNonPersistent", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Project Object Content", "DisplayName", "In this project", "ClientIds", new string[] {
                                    "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.IndexGeneratorNonPersistent"), "Accessors", 33554558)),
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Search.IIndexMetadata", "Metadata", StandardDictionaryGeneratorStub.f("Category", "Project Object Content", "DisplayName", "In this project", "ClientIds", new string[] {
                                    "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}"}, "Weight", 1.0, "ExportTypeIdentity", "NationalInstruments.Search.IIndexMetadata"), "Accessors", 33554558))};
    }
    
    /// <summary>
    /// Single project-information-provider export with ExportTypeIdentity as its only metadata and
    /// no creation policy.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProvideProjectInformation", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProvideProjectInformation"), "Accessors", 33554559))};
    }
    
    /// <summary>
    /// Single project-explorer initialization export. Its Accessors value, 33554560, is the largest
    /// in this class, continuing the rising sequence that runs through the methods in file order.
    /// </summary>
    static internal System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ch(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {
                CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"), "Accessors", 33554560))};
    }
}
