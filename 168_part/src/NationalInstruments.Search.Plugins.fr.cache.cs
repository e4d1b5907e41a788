/// <summary>
/// Builds the MEF export definitions for a set of composable parts, one static method per part,
/// from literal values only. Each method takes the part definition and returns a new array, passing
/// that part with a key-value set to CachingStub0.CreateExportDefinition once per definition. Each
/// key-value set holds the keys ContractName, Metadata and Accessors, and in every definition
/// ExportTypeIdentity in the metadata equals ContractName. Every definition from one method shares
/// one Accessors number, and the numbers rise from method to method with no two methods sharing
/// one. The class holds no state, and its methods can be called in any order and any number of
/// times.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// Returns two definitions for the given part, one under the IndexGeneratorNonPersistent
    /// contract and one under IIndexMetadata; their metadata are the same apart from
    /// ExportTypeIdentity, and both carry Accessors 33554436.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> av(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // The metadata helper gets five key-value pairs here, and DisplayName is passed as null
        // instead of a string, unlike the index exports in bv, ca, cb, cc and cd. The category
        // "Palette::All" and the client id beginning CF9EEAA2 appear in no other index metadata in
        // this class, and there is no creation-policy entry.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IndexGeneratorNonPersistent","Metadata",StandardDictionaryGeneratorStub.f("Category","Palette::All","DisplayName",null,"ClientIds",new string[] { "{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IndexGeneratorNonPersistent"),"Accessors",33554436)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IIndexMetadata","Metadata",StandardDictionaryGeneratorStub.f("Category","Palette::All","DisplayName",null,"ClientIds",new string[] { "{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IIndexMetadata"),"Accessors",33554436)) };
    }
    /// <summary>
    /// Returns two NonShared definitions, AttachedSearchBase and ISearchMetadata, whose metadata
    /// match in every pair except ExportTypeIdentity; under MEF's NonShared policy each import gets
    /// its own instance.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // Seven pairs go to the metadata helper here. DisplayNames is an empty array, IndexManager
        // is 0, and ClientIds lists three ids, the only ClientIds list in the class with more than
        // one entry. Each of the three reappears alone later: 823C210B in ca and cb, 7D4F3A7A in
        // ba, cc and cd, and C4421260 in az, bc, be and bv.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.AttachedSearchBase","Metadata",StandardDictionaryGeneratorStub.h("Categories",new string[] { "TextSearchAttachedPlugin" },"DisplayNames",new string[] {  },"IndexManager",0,"ClientIds",new string[] { "{823C210B-5109-4591-BD22-5BEBF4A381C0}", "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}", "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.AttachedSearchBase","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33554437)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.ISearchMetadata","Metadata",StandardDictionaryGeneratorStub.h("Categories",new string[] { "TextSearchAttachedPlugin" },"DisplayNames",new string[] {  },"IndexManager",0,"ClientIds",new string[] { "{823C210B-5109-4591-BD22-5BEBF4A381C0}", "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}", "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.ISearchMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33554437)) };
    }
    /// <summary>
    /// Returns HitActions and IHitActionsMetadata definitions for the "Palette::All" category, both
    /// Shared, so under MEF's policy one instance of the exported value is kept and reused by the
    /// container.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ax(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // This three-pair metadata has no Weight or ClientIds. ay, bb and bd use the same shape,
        // and each differs from this method only in its category string and its Accessors number.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.HitActions","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Palette::All" },"ExportTypeIdentity","NationalInstruments.Search.HitActions","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554445)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Palette::All" },"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554445)) };
    }
    /// <summary>
    /// Same shape as ax but for the "Package Manager" category; az registers the SearchBase and
    /// ISearchMetadata exports under the identical category string.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ay(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // Both definitions carry Accessors 33554446, one above ax, so the two contracts of this
        // part are tied to the same Accessors value.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.HitActions","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Package Manager" },"ExportTypeIdentity","NationalInstruments.Search.HitActions","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554446)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Package Manager" },"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554446)) };
    }
    /// <summary>
    /// Returns SearchBase and ISearchMetadata definitions for the "Package Manager" category, both
    /// NonShared, with identical metadata apart from ExportTypeIdentity.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> az(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // Weight is 0.7 here, against 1.0 in aw and ba, 0.6 in bc and 0.1 in be. Nothing in this
        // class compares these numbers; each is passed through as written. DisplayNames holds one
        // French string and ClientIds the single id C4421260.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.SearchBase","Metadata",StandardDictionaryGeneratorStub.h("Categories",new string[] { "Package Manager" },"DisplayNames",new string[] { "Paquets disponibles" },"IndexManager",0,"ClientIds",new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",0.7,"ExportTypeIdentity","NationalInstruments.Search.SearchBase","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33554447)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.ISearchMetadata","Metadata",StandardDictionaryGeneratorStub.h("Categories",new string[] { "Package Manager" },"DisplayNames",new string[] { "Paquets disponibles" },"IndexManager",0,"ClientIds",new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",0.7,"ExportTypeIdentity","NationalInstruments.Search.ISearchMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33554447)) };
    }
    /// <summary>
    /// Returns SearchBase and ISearchMetadata definitions for the "Reference" category, NonShared,
    /// with Weight 1.0, IndexManager 0 and the single client id 7D4F3A7A.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ba(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // The "Reference" category string also appears as the last entry in the Categories list of
        // bt's HitActions exports, so the two methods share that spelling.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.SearchBase","Metadata",StandardDictionaryGeneratorStub.h("Categories",new string[] { "Reference" },"DisplayNames",new string[] { "?: NationalInstruments.Search.Plugins.Resources.LocalizedStrings" },"IndexManager",0,"ClientIds",new string[] { "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.SearchBase","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33554448)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.ISearchMetadata","Metadata",StandardDictionaryGeneratorStub.h("Categories",new string[] { "Reference" },"DisplayNames",new string[] { "?: NationalInstruments.Search.Plugins.Resources.LocalizedStrings" },"IndexManager",0,"ClientIds",new string[] { "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.ISearchMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33554448)) };
    }
    /// <summary>
    /// Same three-pair HitActions shape as ax, for the "Online Help" category, Shared, with
    /// Accessors 33554449.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // bc holds the matching SearchBase and ISearchMetadata pair for the identical "Online
        // Help" string.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.HitActions","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Online Help" },"ExportTypeIdentity","NationalInstruments.Search.HitActions","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554449)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Online Help" },"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554449)) };
    }
    /// <summary>
    /// Returns SearchBase and ISearchMetadata definitions for "Online Help", NonShared, with Weight
    /// 0.6 and the single client id C4421260.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // The seven keys appear in the same order as in aw, az, ba and be: Categories,
        // DisplayNames, IndexManager, ClientIds, Weight, ExportTypeIdentity and the
        // creation-policy key. Only the values change between these methods, so a key added to one
        // of them is not added to the others.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.SearchBase","Metadata",StandardDictionaryGeneratorStub.h("Categories",new string[] { "Online Help" },"DisplayNames",new string[] { "Manuel en ligne" },"IndexManager",0,"ClientIds",new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",0.6,"ExportTypeIdentity","NationalInstruments.Search.SearchBase","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33554451)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.ISearchMetadata","Metadata",StandardDictionaryGeneratorStub.h("Categories",new string[] { "Online Help" },"DisplayNames",new string[] { "Manuel en ligne" },"IndexManager",0,"ClientIds",new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",0.6,"ExportTypeIdentity","NationalInstruments.Search.ISearchMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33554451)) };
    }
    /// <summary>
    /// HitActions pair for the "Command" category, Shared, Accessors 33554453; be holds the
    /// matching SearchBase pair for the same string.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // As in every HitActions method here, the category array is written out separately in each
        // call, so changing the category means editing both copies.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.HitActions","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Command" },"ExportTypeIdentity","NationalInstruments.Search.HitActions","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554453)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Command" },"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554453)) };
    }
    /// <summary>
    /// SearchBase and ISearchMetadata pair for "Command", NonShared, with 0.1, the lowest Weight
    /// given to any export in this class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> be(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // The backslash before the apostrophe in the display string is a C# escape, so the stored
        // text contains a plain ' and no backslash.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.SearchBase","Metadata",StandardDictionaryGeneratorStub.h("Categories",new string[] { "Command" },"DisplayNames",new string[] { "Menu/Barre d\'outils" },"IndexManager",0,"ClientIds",new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",0.1,"ExportTypeIdentity","NationalInstruments.Search.SearchBase","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33554454)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.ISearchMetadata","Metadata",StandardDictionaryGeneratorStub.h("Categories",new string[] { "Command" },"DisplayNames",new string[] { "Menu/Barre d\'outils" },"IndexManager",0,"ClientIds",new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",0.1,"ExportTypeIdentity","NationalInstruments.Search.ISearchMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33554454)) };
    }
    /// <summary>
    /// Returns one definition, for IEventSourceProvider, with Shared creation; unlike the paired
    /// methods above, it exports no second contract with copied metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // This metadata has only two pairs, ExportTypeIdentity and the creation-policy key. bh,
        // bj, bn, bo, bq and bw use the same two-pair form, and bo is the only one of them set to
        // NonShared.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Core.IEventSourceProvider","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Core.IEventSourceProvider","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554457)) };
    }
    /// <summary>
    /// Returns one definition for IFindProviderFactory whose metadata holds only
    /// ExportTypeIdentity.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // bk, bm, bp, bu, ce and cf use the same single-pair metadata, and none of them supplies a
        // creation-policy entry.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IFindProviderFactory","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Search.IFindProviderFactory"),"Accessors",33554468)) };
    }
    /// <summary>
    /// Returns one Shared definition for IFindReplaceControlProvider with the two-pair metadata
    /// form.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IFindReplaceControlProvider","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Shell.IFindReplaceControlProvider","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554470)) };
    }
    /// <summary>
    /// Returns one definition for IPushCommandContent whose metadata adds BindsToKeywords with the
    /// single keyword "StudioWindow"; no creation policy is set.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // bl exports the same contract with identical metadata under a different Accessors value,
        // 33554503 against 33554471 here. bm exports the contract a third time without
        // BindsToKeywords, so three methods in this class use this contract name.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IPushCommandContent","Metadata",StandardDictionaryGeneratorStub.c("BindsToKeywords",new string[] { "StudioWindow" },"ExportTypeIdentity","NationalInstruments.Shell.IPushCommandContent"),"Accessors",33554471)) };
    }
    /// <summary>
    /// Returns two Shared definitions for one part, under IFindSettings and
    /// IOverridableFindSettings. Their metadata hold the same two keys and differ only in
    /// ExportTypeIdentity, which follows each contract name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // Both definitions take Accessors 33554474, as in the other two-contract methods, where
        // one number covers every definition of the part.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IFindSettings","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Search.IFindSettings","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554474)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Restricted.Search.Plugins.Plugins.Utility.IOverridableFindSettings","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Restricted.Search.Plugins.Plugins.Utility.IOverridableFindSettings","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554474)) };
    }
    /// <summary>
    /// Returns one definition for IProvideCategoryViewModels, with identity-only metadata and no
    /// creation policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // The contract name sits in a Restricted namespace, and it is repeated verbatim as
        // ExportTypeIdentity, as in every other definition here.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup.IProvideCategoryViewModels","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup.IProvideCategoryViewModels"),"Accessors",33554499)) };
    }
    /// <summary>
    /// Repeats bi's contract and metadata, including the "StudioWindow" keyword, with its own
    /// Accessors value 33554503.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IPushCommandContent","Metadata",StandardDictionaryGeneratorStub.c("BindsToKeywords",new string[] { "StudioWindow" },"ExportTypeIdentity","NationalInstruments.Shell.IPushCommandContent"),"Accessors",33554503)) };
    }
    /// <summary>
    /// Third IPushCommandContent export, here with identity-only metadata, so it carries no
    /// BindsToKeywords entry at all rather than an empty list.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IPushCommandContent","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Shell.IPushCommandContent"),"Accessors",33554513)) };
    }
    /// <summary>
    /// Returns one Shared definition for FrequentSearchManager with the two-pair metadata form.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.FrequentSearchManager","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.FrequentSearchManager","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554516)) };
    }
    /// <summary>
    /// Returns one definition for LocalPaletteSearchProvider; it is the only single-contract method
    /// in the class marked NonShared, so each import receives its own instance.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",33554517)) };
    }
    /// <summary>
    /// Returns one definition for IDockedPaletteOverlayElementFactory, with identity-only metadata
    /// and no creation policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Design.IDockedPaletteOverlayElementFactory","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Design.IDockedPaletteOverlayElementFactory"),"Accessors",33554522)) };
    }
    /// <summary>
    /// Returns one Shared definition for QuickDropModel with the two-pair metadata form.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554527)) };
    }
    /// <summary>
    /// Returns one definition for IUserPreferencesProvider with four metadata pairs: Image passed
    /// as null, Weight 0.55, HasIncompleteFeatureToggles false, and ExportTypeIdentity. No creation
    /// policy is set.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> br(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // This is the only export in the class whose metadata has Image or
        // HasIncompleteFeatureToggles keys, and the only one outside the search and index exports
        // that carries a Weight.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IUserPreferencesProvider","Metadata",StandardDictionaryGeneratorStub.e("Image",null,"Weight",0.55,"HasIncompleteFeatureToggles",false,"ExportTypeIdentity","NationalInstruments.Shell.IUserPreferencesProvider"),"Accessors",33554528)) };
    }
    /// <summary>
    /// Returns three Shared definitions: one HitActions and two IHitActionsMetadata entries whose
    /// arguments are identical. Each has the Categories "Document Text Content" and "Document
    /// Object Content", the same two strings used as the categories of the index exports in ca and
    /// cb.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // The two-entry Categories array is written out in each of the three calls and every call
        // uses Accessors 33554534, so editing the list means editing all three copies to keep the
        // definitions alike.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.HitActions","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Document Text Content", "Document Object Content" },"ExportTypeIdentity","NationalInstruments.Search.HitActions","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554534)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Document Text Content", "Document Object Content" },"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554534)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Document Text Content", "Document Object Content" },"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554534)) };
    }
    /// <summary>
    /// Returns five Shared definitions: one HitActions and four identical IHitActionsMetadata
    /// entries, all with four categories. "Project Text Content" and "Project Object Content" match
    /// cc and cd, "Project Files" matches bv, and "Reference" matches ba.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // As in bs, the four-entry category array is repeated literally in all five calls, so a
        // change to the list must be made five times for the definitions to stay the same.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.HitActions","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Project Text Content", "Project Object Content", "Project Files", "Reference" },"ExportTypeIdentity","NationalInstruments.Search.HitActions","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554535)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Project Text Content", "Project Object Content", "Project Files", "Reference" },"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554535)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Project Text Content", "Project Object Content", "Project Files", "Reference" },"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554535)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Project Text Content", "Project Object Content", "Project Files", "Reference" },"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554535)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[] { "Project Text Content", "Project Object Content", "Project Files", "Reference" },"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554535)) };
    }
    /// <summary>
    /// Returns one definition for IEnvoyLoader, with identity-only metadata and no creation policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.IEnvoyLoader","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.IEnvoyLoader"),"Accessors",33554538)) };
    }
    /// <summary>
    /// Index pair for the "Project Files" category. It uses av's singular Category and DisplayName
    /// keys, each holding one string, instead of the plural array keys of the SearchBase exports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // Weight here is 0.4, and the single client id is C4421260, the same id used by the
        // Package Manager, Online Help and Command search exports in az, bc and be.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IndexGeneratorNonPersistent","Metadata",StandardDictionaryGeneratorStub.f("Category","Project Files","DisplayName","Fichiers","ClientIds",new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",0.4,"ExportTypeIdentity","NationalInstruments.Search.IndexGeneratorNonPersistent"),"Accessors",33554539)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IIndexMetadata","Metadata",StandardDictionaryGeneratorStub.f("Category","Project Files","DisplayName","Fichiers","ClientIds",new string[] { "{C4421260-2122-48A1-B7A8-3910667D2D0A}" },"Weight",0.4,"ExportTypeIdentity","NationalInstruments.Search.IIndexMetadata"),"Accessors",33554539)) };
    }
    /// <summary>
    /// Returns one Shared definition for SearchableDirtyFileInfo with the two-pair metadata form.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo","System.ComponentModel.Composition.CreationPolicy",System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",33554540)) };
    }
    /// <summary>
    /// Returns one IEnvoyServiceFactory definition with five metadata pairs, each value other than
    /// ExportTypeIdentity an array: two ProvidedInterface strings, one ImmediateBind flag, one
    /// MustSignalModelLoadedFromUIThread flag, and one BindsToModelDefinitionType name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        // bz exports the same contract with the same first three entries. The two differ in how
        // the binding target is given, a model definition type name here and a keyword in bz, and
        // in their Accessors values.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.f("ProvidedInterface",new string[] { "", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" },"ImmediateBind",new bool[] { true },"MustSignalModelLoadedFromUIThread",new bool[] { true },"BindsToModelDefinitionType",new string[] { "NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager" },"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",33554548)) };
    }
    /// <summary>
    /// Second IEnvoyServiceFactory export, bound through BindsToKeywords with the single keyword
    /// "DefinitionReference" instead of a model definition type; no creation policy is set.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.f("ProvidedInterface",new string[] { "", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" },"ImmediateBind",new bool[] { true },"MustSignalModelLoadedFromUIThread",new bool[] { true },"BindsToKeywords",new string[] { "DefinitionReference" },"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",33554550)) };
    }
    /// <summary>
    /// Index pair for "Document Text Content" with client id 823C210B and Weight 1.0; its display
    /// string is the same one cb uses.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ca(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IndexGeneratorNonPersistent","Metadata",StandardDictionaryGeneratorStub.f("Category","Document Text Content","DisplayName","Rechercher dans le document","ClientIds",new string[] { "{823C210B-5109-4591-BD22-5BEBF4A381C0}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IndexGeneratorNonPersistent"),"Accessors",33554554)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IIndexMetadata","Metadata",StandardDictionaryGeneratorStub.f("Category","Document Text Content","DisplayName","Rechercher dans le document","ClientIds",new string[] { "{823C210B-5109-4591-BD22-5BEBF4A381C0}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IIndexMetadata"),"Accessors",33554554)) };
    }
    /// <summary>
    /// Identical to ca except for the "Document Object Content" category and Accessors 33554555;
    /// together the two cover both categories listed by bs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IndexGeneratorNonPersistent","Metadata",StandardDictionaryGeneratorStub.f("Category","Document Object Content","DisplayName","Rechercher dans le document","ClientIds",new string[] { "{823C210B-5109-4591-BD22-5BEBF4A381C0}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IndexGeneratorNonPersistent"),"Accessors",33554555)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IIndexMetadata","Metadata",StandardDictionaryGeneratorStub.f("Category","Document Object Content","DisplayName","Rechercher dans le document","ClientIds",new string[] { "{823C210B-5109-4591-BD22-5BEBF4A381C0}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IIndexMetadata"),"Accessors",33554555)) };
    }
    /// <summary>
    /// Index pair for "Project Text Content" with client id 7D4F3A7A and Weight 1.0; its display
    /// string is the same one cd uses.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IndexGeneratorNonPersistent","Metadata",StandardDictionaryGeneratorStub.f("Category","Project Text Content","DisplayName","Dans ce projet","ClientIds",new string[] { "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IndexGeneratorNonPersistent"),"Accessors",33554557)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IIndexMetadata","Metadata",StandardDictionaryGeneratorStub.f("Category","Project Text Content","DisplayName","Dans ce projet","ClientIds",new string[] { "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IIndexMetadata"),"Accessors",33554557)) };
    }
    /// <summary>
    /// Differs from cc only in the "Project Object Content" category and Accessors 33554558.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IndexGeneratorNonPersistent","Metadata",StandardDictionaryGeneratorStub.f("Category","Project Object Content","DisplayName","Dans ce projet","ClientIds",new string[] { "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IndexGeneratorNonPersistent"),"Accessors",33554558)), CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IIndexMetadata","Metadata",StandardDictionaryGeneratorStub.f("Category","Project Object Content","DisplayName","Dans ce projet","ClientIds",new string[] { "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}" },"Weight",1.0,"ExportTypeIdentity","NationalInstruments.Search.IIndexMetadata"),"Accessors",33554558)) };
    }
    /// <summary>
    /// Returns one definition for IProvideProjectInformation, with identity-only metadata and no
    /// creation policy.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ce(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IProvideProjectInformation","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IProvideProjectInformation"),"Accessors",33554559)) };
    }
    /// <summary>
    /// Returns one definition for IProjectExplorerInitialization with identity-only metadata; its
    /// Accessors value, 33554560, is the highest in the class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @__composablePart0)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(@__composablePart0,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.ProjectExplorer.IProjectExplorerInitialization","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"),"Accessors",33554560)) };
    }
}
