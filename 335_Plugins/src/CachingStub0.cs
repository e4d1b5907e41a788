/*
 * Publishes a prebuilt composition catalog for the plugin assembly, made of three parts: a
 * metadata dictionary describing the assembly, an index from contract-type names to raw addresses
 * of PartDefinitions0 members, and a constant catalog identifier. Callers of the index get plain
 * IntPtr values with no signature attached, so they must cast each one back to the pointer type it
 * was taken as. CreatePartDefinition, CreateExportDefinition and CreateImportDefinition do no
 * building themselves. They forward to three public static delegate fields shared by every caller,
 * so those fields must be assigned before any Create method runs.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Search.Plugins;

/// <summary>
/// A static class holding only process-wide state, so any assignment to the factory fields is seen
/// by every caller.
/// </summary>
public static class CachingStub0
{
    /// <summary>
    /// Called by CreateExportDefinition with the owning part definition and the catalog metadata.
    /// Like every static field, it starts as null until something assigns it.
    /// </summary>
    public static Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ExportDefinition>
        ExportDefinitionFactory;

    /// <summary>
    /// The import-side counterpart of ExportDefinitionFactory, called by CreateImportDefinition
    /// with the same two arguments and also null until assigned.
    /// </summary>
    public static Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ImportDefinition>
        ImportDefinitionFactory;

    /// <summary>
    /// Takes the catalog metadata plus two optional functions that compute a part's imports and
    /// exports from the part itself, and returns the part definition. Either function argument may
    /// be null, because CreatePartDefinition passes null when the matching pointer is zero.
    /// </summary>
    public static Func<IDictionary<string, object>, Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>,
                       Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>,
                       System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;

    /// <summary>
    /// Pure pass-through: the result, and any exception it throws, come from
    /// ExportDefinitionFactory. If the field is still null, invoking it throws
    /// NullReferenceException.
    /// </summary>
    internal static System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition, IDictionary<string, object> catalogMetadata)
    {
        return ExportDefinitionFactory(definition, catalogMetadata);
    }

    /// <summary>
    /// Same pass-through as CreateExportDefinition, routed to ImportDefinitionFactory, with the
    /// same NullReferenceException when that field is unassigned.
    /// </summary>
    internal static System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition, IDictionary<string, object> catalogMetadata)
    {
        return ImportDefinitionFactory(definition, catalogMetadata);
    }

    /// <summary>
    /// Turns each nonzero pointer into a Func that casts the IntPtr back to a managed function
    /// pointer taking a part definition and calls it. That cast and call happen only when the Func
    /// runs, so nothing is called here and any failure shows up later. A zero pointer becomes null.
    /// For example, IntPtr.Zero for imports and a nonzero exports pointer yield
    /// PartDefinitionFactory(metadata, null, exportsFunc). The unsafe modifier is required by the
    /// function-pointer cast.
    /// </summary>
    internal static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreatePartDefinition(
        IDictionary<string, object> catalogMetadata, IntPtr getImportsPtr, IntPtr getExportsPtr) =>
        PartDefinitionFactory(catalogMetadata, getImportsPtr != IntPtr.Zero ? new Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, IEnumerable<System.ComponentModel
                                                                                                                                                      .Composition.Primitives.ImportDefinition>>(
                                                                                   definition => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition,
                                                                                                      IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(void*)getImportsPtr)(definition)) : null, getExportsPtr != IntPtr.Zero ?
                                                                               new Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition,
                                                                                   IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>(
                                                                                   definition => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition,
                                                                                                      IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(void*)getExportsPtr)(definition)) :
                                                                               null);

    /// <summary>
    /// Builds a new two-entry dictionary on every call, so callers may change the result without
    /// affecting later calls. The Assembly entry holds a nested three-entry dictionary with
    /// Location, TimeStamp and FullName. The catalog-type entry holds a Type object rather than a
    /// string. The long TimeStamp literal is boxed, because the value parameters are typed object.
    /// </summary>
    public static IDictionary<string, object> GetCatalogMetadata()
    {
        // c and d take their arguments as key, value pairs in order, so the d(...) result becomes
        // the value stored under Assembly. Both use Dictionary.Add, so repeating a key within one
        // call would throw ArgumentException.
        return StandardDictionaryGeneratorStub.c("Assembly", StandardDictionaryGeneratorStub.d(
                                                        "Location",
                                                        "C:\\Builds\\Binaries\\WPF\\NationalInstruments.Search.Plugins\\Distribution\\NationalInstruments.Search.Plugins.dll", "TimeStamp",
                                                        636621099217026050L, "FullName",
                                                        "NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"),
                                                    "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
    }

    /// <summary>
    /// Maps each contract-type name to an array of addresses of the PartDefinitions0 members listed
    /// under it. Each call builds and returns a new dictionary with 25 keys. Membership is
    /// many-to-many: the same member address can appear under several keys, so the index is a
    /// lookup table, not a partition of the members. The unsafe modifier is needed because the
    /// &amp; address-of operator and the function-pointer casts are only allowed in an unsafe
    /// context.
    /// </summary>
    public static unsafe IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
    {
        // Filled with Add, so a repeated key string would throw ArgumentException while the index
        // is built. All 25 key strings below differ.
        Dictionary<string, IEnumerable<IntPtr>> index = new Dictionary<string, IEnumerable<IntPtr>>();

        // Each strongTypes_N local is just another reference to index, so every Add below writes
        // into the one dictionary that is returned at the end.
        Dictionary<string, IEnumerable<IntPtr>> strongTypes_0 = index;
        string key_0                                          = "NationalInstruments.Search.IndexGeneratorNonPersistent";
        // The & operator takes each member's address as a function pointer with no parameters
        // returning ComposablePartDefinition. The cast to IntPtr then drops that signature, so a
        // reader of the array has to cast back to exactly that pointer type before calling through
        // it.
        IntPtr[] array_0 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.E1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.G1,
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.H1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.I1,
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.J1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.K1
        };
        strongTypes_0.Add(key_0, array_0);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_1 = index;
        string key_1                                          = "NationalInstruments.Search.IIndexMetadata";
        // The same six addresses, in the same order, as the array under key_0. Changing one of
        // these two lists without the other would make the two keys return different members.
        IntPtr[] array_1 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.E1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.G1,
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.H1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.I1,
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.J1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.K1
        };
        strongTypes_1.Add(key_1, array_1);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_2 = index;
        string key_2                                          = "NationalInstruments.Search.AttachedSearchBase";
        // A single-element list. The same address also leads the five-element list under key_3.
        IntPtr[] array_2 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.F1
        };
        strongTypes_2.Add(key_2, array_2);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_3 = index;
        string key_3                                          = "NationalInstruments.Search.ISearchMetadata";
        // Starts with the address under key_2, followed by four addresses that also make up the
        // whole list under key_9.
        IntPtr[] array_3 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.F1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.L1,
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.M1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.N1,
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.O1
        };
        strongTypes_3.Add(key_3, array_3);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_4 = index;
        string key_4                                          = "NationalInstruments.Search.HitActions";
        // Six addresses that are repeated, in the same order, under key_5.
        IntPtr[] array_4 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.P1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.Q1,
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.R1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.S1,
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.T1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.U1
        };
        strongTypes_4.Add(key_4, array_4);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_5 = index;
        string key_5                                          = "NationalInstruments.Search.IHitActionsMetadata";
        // Mirrors the list under key_4 entry for entry.
        IntPtr[] array_5 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.P1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.Q1,
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.R1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.S1,
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.T1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.U1
        };
        strongTypes_5.Add(key_5, array_5);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_6 = index;
        string key_6                                          = "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel";
        // From here on most keys map to exactly one member. The value is still an array, so every
        // entry has the same IEnumerable<IntPtr> shape.
        IntPtr[] array_6 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.V1
        };
        strongTypes_6.Add(key_6, array_6);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_7 = index;
        string key_7                                          = "NationalInstruments.Search.IQuickDropShortcutProvider";
        IntPtr[] array_7 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.W1
        };
        strongTypes_7.Add(key_7, array_7);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_8 = index;
        string key_8                                          = "NationalInstruments.Shell.IUserPreferencesProvider";
        IntPtr[] array_8 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.X1
        };
        strongTypes_8.Add(key_8, array_8);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_9 = index;
        string key_9                                          = "NationalInstruments.Search.SearchBase";
        // The same four addresses that follow the first element of the list under key_3.
        IntPtr[] array_9 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.L1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.M1,
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.N1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.O1
        };
        strongTypes_9.Add(key_9, array_9);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_10 = index;
        string key_10                                          = "NationalInstruments.Core.IEventSourceProvider";
        IntPtr[] array_10 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.Y1
        };
        strongTypes_10.Add(key_10, array_10);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_11 = index;
        string key_11                                          = "NationalInstruments.Search.IFindProviderFactory";
        IntPtr[] array_11 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.Z1
        };
        strongTypes_11.Add(key_11, array_11);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_12 = index;
        string key_12                                          = "NationalInstruments.Shell.IFindReplaceControlProvider";
        IntPtr[] array_12 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AA1
        };
        strongTypes_12.Add(key_12, array_12);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_13 = index;
        string key_13                                          = "NationalInstruments.Shell.IPushCommandContent";
        // Three addresses, stored in the order written, which is not alphabetical by member name.
        IntPtr[] array_13 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AB1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.AE1,
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AF1
        };
        strongTypes_13.Add(key_13, array_13);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_14 = index;
        string key_14                                          = "NationalInstruments.Search.IFindSettings";
        // This address is also the only entry under key_15, so both keys lead to the same member.
        IntPtr[] array_14 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AC1
        };
        strongTypes_14.Add(key_14, array_14);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_15 = index;
        string key_15                                          = "NationalInstruments.Restricted.Search.Plugins.Plugins.Utility.IOverridableFindSettings";
        IntPtr[] array_15 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AC1
        };
        strongTypes_15.Add(key_15, array_15);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_16 = index;
        string key_16                                          = "NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup.IProvideCategoryViewModels";
        IntPtr[] array_16 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AD1
        };
        strongTypes_16.Add(key_16, array_16);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_17 = index;
        string key_17                                          = "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.FrequentSearchManager";
        IntPtr[] array_17 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AG1
        };
        strongTypes_17.Add(key_17, array_17);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_18 = index;
        string key_18                                          = "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider";
        IntPtr[] array_18 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AH1
        };
        strongTypes_18.Add(key_18, array_18);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_19 = index;
        string key_19                                          = "NationalInstruments.Design.IDockedPaletteOverlayElementFactory";
        IntPtr[] array_19 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AI1
        };
        strongTypes_19.Add(key_19, array_19);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_20 = index;
        string key_20                                          = "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.IEnvoyLoader";
        IntPtr[] array_20 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AL1
        };
        strongTypes_20.Add(key_20, array_20);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_21 = index;
        string key_21                                          = "NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content.SearchableDirtyFileInfo";
        IntPtr[] array_21 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AM1
        };
        strongTypes_21.Add(key_21, array_21);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_22 = index;
        string key_22                                          = "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory";
        // One of only two multi-element lists after key_9, holding two addresses.
        IntPtr[] array_22 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AN1, (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives
                                                                                                                                           .ComposablePartDefinition>)&PartDefinitions0.AO1
        };
        strongTypes_22.Add(key_22, array_22);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_23 = index;
        string key_23                                          = "NationalInstruments.SourceModel.Envoys.IProvideProjectInformation";
        IntPtr[] array_23 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AP1
        };
        strongTypes_23.Add(key_23, array_23);

        Dictionary<string, IEnumerable<IntPtr>> strongTypes_24 = index;
        string key_24                                          = "NationalInstruments.ProjectExplorer.IProjectExplorerInitialization";
        IntPtr[] array_24 =
        {
            (IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.AQ1
        };
        strongTypes_24.Add(key_24, array_24);

        // Returned as IDictionary, so callers see the string-keyed map with IEnumerable<IntPtr>
        // values and not the concrete arrays' type.
        return index;
    }

    /// <summary>
    /// Returns the same constant string on every call and depends on no state.
    /// </summary>
    public static string GetCatalogIdentifier()
    {
        return "0";
    }
}
