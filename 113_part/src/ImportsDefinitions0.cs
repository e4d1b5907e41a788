/*
 * Builds the import descriptions for a set of composable parts. Each method takes a
 * ComposablePartDefinition and returns a new array of ImportDefinition objects, one per import.
 * Each import comes from passing the part and a string-keyed dictionary to
 * CachingStub0.CreateImportDefinition. Every dictionary sets ContractName and RequiredTypeIdentity
 * to the same string and adds an Accessors entry in one of two shapes: a nested dictionary keyed
 * "0" and "1", where each value pairs a MetadataToken with an Assembly description, or a bare int
 * array of two tokens. Nothing is kept between calls, so the methods share no state and can be
 * called in any order; only iy returns more than one import.
 */
using System;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// A static class with no fields. Each member's output depends only on its own literals and the
/// partDefinition it is given. Two calls with the same part therefore build equal but separate
/// dictionaries, and the many methods with identical bodies are still independent: editing one
/// changes no other.
/// </summary>
internal static class ImportsDefinitions0 {
    /// <summary>
    /// Returns a one-element array whose import uses the nested Accessors shape with the most
    /// common token pair: 100686053 under "0" and 100686054 under "1", both with the same Assembly
    /// entry. ij, ik, il, im, io, ip, iq, it, iv, ix, ja, jb, jc, jd, je, jg and jl build exactly
    /// this dictionary, 18 methods in all, so a change meant for all of them has to be made in each
    /// body.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ii(ComposablePartDefinition partDefinition) {
        // Every dictionary here is filled by a collection initializer, which calls Add once per
        // entry, so a repeated key such as "Accessors" compiles but throws ArgumentException when
        // the method runs. Every value is typed object, so the MetadataToken literals are boxed as
        // int and the TimeStamp literal as long; any reader that unboxes them has to use those
        // exact types.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Same payload as ii. The two accessor entries are keyed by the strings "0" and "1". Their
    /// place in the pair is carried by that key text, not by the order in which the dictionary
    /// enumerates them.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ij(ComposablePartDefinition partDefinition) {
        // partDefinition is passed on unchanged and is not checked here. What a caller gets for a
        // null part depends wholly on CreateImportDefinition.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Builds the same single import as ii. The new ImportDefinition[] wrapper holds one
    /// CreateImportDefinition result, so a caller enumerating the return value sees exactly one
    /// element.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ik(ComposablePartDefinition partDefinition) {
        // Each call allocates six dictionaries for this shape: the outer one, the Accessors one,
        // two per-token entries and two Assembly entries. The result array comes on top, so
        // calling this method repeatedly rebuilds all of it each time.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Identical to ii. The two accessor entries differ only in MetadataToken, which is one higher
    /// under "1" than under "0" (100686053, then 100686054), and the Assembly entry is written out
    /// in full in both.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> il(ComposablePartDefinition partDefinition) {
        // The Assembly dictionary is written out twice, so its two copies are separate objects.
        // Changing the data for one token's assembly does not alter the other's.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Another copy of the ii payload. The outer dictionary holds only ContractName,
    /// RequiredTypeIdentity and Accessors, with no Cardinality key. The cardinality therefore comes
    /// from whatever CreateImportDefinition does when that key is absent.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> im(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Same dictionary as ii. ContractName and RequiredTypeIdentity hold the same string here, as
    /// in every import in this class; editing one without the other would break that pattern.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> io(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Same payload as ii. In this shape the Accessors value is a Dictionary&lt;string, object&gt;,
    /// while ir, iu and iy put an int[] under the same key. CreateImportDefinition therefore
    /// receives both types for "Accessors".
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ip(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Same payload as ii, kept as a method of its own. A caller of iq gets an array and
    /// dictionaries separate from those built by any other method.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> iq(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Uses the compact Accessors shape: an int[] holding the consecutive pair 100663440 and
    /// 100663441. No Assembly entry comes with it, so this dictionary carries no assembly for those
    /// tokens.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ir(ComposablePartDefinition partDefinition) {
        // new[]{...} infers int[] from the two int literals. Adding a long literal would change
        // the inferred type to long[], and with it the type of the object stored under Accessors.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new[]{100663440, 100663441}},
})};
    }
    /// <summary>
    /// Same payload as ii, though it sits between the compact-shape methods ir and iu. The two
    /// Accessors shapes are mixed throughout the class, so one method's shape says nothing about
    /// its neighbours'.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> it(ComposablePartDefinition partDefinition) {
        // The nested Accessors dictionary here has exactly two entries, "0" and "1", each holding
        // exactly two keys, MetadataToken and Assembly.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Compact shape like ir, with the pair 100664330 and 100664331; as in every pair in this
    /// class, the second value is the first plus one.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> iu(ComposablePartDefinition partDefinition) {
        // The int[] is created inside the initializer on each call, so no two calls share it. A
        // change one consumer makes to its array cannot reach a later call's result.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new[]{100664330, 100664331}},
})};
    }
    /// <summary>
    /// Same payload as ii. Each nested Assembly entry carries three keys, Location, TimeStamp and
    /// FullName, repeated verbatim in the "0" and "1" entries.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> iv(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Nested shape, but both entries name a different Assembly entry from ii's, with its own
    /// Location, TimeStamp and FullName, and use the consecutive pair 100665436 and 100665437. iz
    /// names the same assembly with another pair.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> iw(ComposablePartDefinition partDefinition) {
        // A metadata token is only meaningful within its own module, so the same integer under a
        // different Assembly entry would not name the same member. A token and the Assembly entry
        // beside it have to be changed together.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100665436}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelCommon.DLL"}, {"TimeStamp", 636754266454619872L}, {"FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100665437}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelCommon.DLL"}, {"TimeStamp", 636754266454619872L}, {"FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Same payload as ii. The TimeStamp literal is the same for each assembly wherever it appears:
    /// 636754266455960262 with ii's assembly and 636754266454619872 with the one used by iw and iz.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ix(ComposablePartDefinition partDefinition) {
        // Both Assembly entries in this method repeat that first stamp, so the "0" and "1" entries
        // always agree on every assembly field and differ only in token.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// The only method that returns two imports, in this order. The first uses the contract found
    /// throughout the class with the compact pair 100664870/100664871. The second names a different
    /// contract with the pair 100664872/100664873, so the four tokens run on consecutively across
    /// both imports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> iy(ComposablePartDefinition partDefinition) {
        // The array length follows the number of CreateImportDefinition calls in the initializer:
        // two here, one in every other method. Only the second dictionary sets Cardinality, to
        // ImportCardinality.ZeroOrMore, under which an import may be satisfied by no export or by
        // many; the first import has no such key and is left to the default.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new[]{100664870, 100664871}},
}), CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.MocCommon.SourceModel.ILiteralFactory"},
    {"RequiredTypeIdentity", "NationalInstruments.MocCommon.SourceModel.ILiteralFactory"},
    {"Cardinality", ImportCardinality.ZeroOrMore},
    {"Accessors", new[]{100664872, 100664873}},
})};
    }
    /// <summary>
    /// Nested shape with the same assembly as iw but the pair 100665942 and 100665943. Only iw and
    /// iz name that assembly, and no other method uses this pair.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> iz(ComposablePartDefinition partDefinition) {
        // The layout under "Accessors" matches iw's key for key; only the two MetadataToken values
        // differ between the two methods.
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100665942}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelCommon.DLL"}, {"TimeStamp", 636754266454619872L}, {"FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100665943}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelCommon.DLL"}, {"TimeStamp", 636754266454619872L}, {"FullName", "NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Same payload as ii. Every MetadataToken value fits in int; the largest in the class,
    /// 100695145, is far below int.MaxValue (2147483647), so no suffix is needed.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ja(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Same payload as ii. The Location strings are verbatim @ literals, so their backslashes stay
    /// literal and need no escaping.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> jb(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Same payload as ii. The trailing commas after the last initializer entries are legal C# and
    /// have no effect, so entries can be added without editing the line before.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> jc(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Same payload as ii. The returned array's element type is the base ImportDefinition, so
    /// callers see each element only as that type, whatever CreateImportDefinition actually builds.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> jd(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Same payload as ii. The result is exposed as IEnumerable&lt;ImportDefinition&gt;, so a
    /// caller can enumerate it but needs a cast to index it or read a length.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> je(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Nested shape with ii's assembly, but with the pair 100682655 and 100682656. This is the only
    /// method using that pair, so editing it affects no other import here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> jf(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100682655}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100682656}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Same payload as ii. String keys such as "ContractName", "Accessors", "MetadataToken" and
    /// "Assembly" use the default string comparer, which is ordinal and case-sensitive. A key
    /// spelled or cased differently would be a separate entry, not the expected one.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> jg(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Nested shape with ii's assembly and the pair 100692535 and 100692536. jk builds this
    /// identical dictionary, so these two form their own small group apart from ii's.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> jh(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100692535}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100692536}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Nested shape with ii's assembly and the pair 100695061 and 100695062, which no other method
    /// uses.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ji(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100695061}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100695062}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Nested shape with ii's assembly and the pair 100695144 and 100695145, the highest token
    /// values in the class and used nowhere else.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> jj(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100695144}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100695145}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Same dictionary as jh, token for token. The two bodies are separate copies, so a change to
    /// one does not reach the other.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> jk(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100692535}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100692536}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
    /// <summary>
    /// Last of the 18 methods that build ii's exact dictionary. The other ten methods split into
    /// seven single nested imports with other pairs or another assembly (iw, iz, jf, jh, ji, jj,
    /// jk) and three compact-shape methods (ir, iu, iy).
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> jl(ComposablePartDefinition partDefinition) {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, new System.Collections.Generic.Dictionary<string, object>{
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},
    {"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},
    {"Accessors", new System.Collections.Generic.Dictionary<string, object>{
{"0", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686053}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}},
{"1", new System.Collections.Generic.Dictionary<string, object>{{"MetadataToken", 100686054}, {"Assembly", new System.Collections.Generic.Dictionary<string, object>{{"Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL"}, {"TimeStamp", 636754266455960262L}, {"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}}}}}},
})};
    }
}
