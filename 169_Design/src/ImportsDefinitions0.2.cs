internal static partial class ImportsDefinitions0 {
    /// <summary>
    /// Gives one import for partDefinition, which is passed unchanged as the first argument to
    /// CachingStub0.CreateImportDefinition. A new array is allocated on every call, so callers
    /// never share one result object. Changing the element type or count here changes what every
    /// caller enumerates.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The result is an ImportDefinition array of exactly one element, returned as IEnumerable.
        // Its nested arguments are written as alternating string keys and values.
        // StandardDictionaryGeneratorStub.d is used for the outer group and the Assembly groups,
        // and StandardDictionaryGeneratorStub.c for Accessors and its entries.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Produces the same single import as pn. It passes the same ContractName, RequiredTypeIdentity
    /// and accessor data to CachingStub0.CreateImportDefinition with its own partDefinition. Each
    /// method holds its own copy of these literals, so editing one leaves the others unchanged.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> po(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // ContractName and RequiredTypeIdentity carry the same full type name string. If only one
        // of the two is edited, they stop matching, so any change to the imported type must be
        // made in both places.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Returns a one-element sequence built from partDefinition and a fixed set of nested key/value
    /// arguments. The method reads no fields and keeps no state, so it gives equal input to
    /// CreateImportDefinition no matter how often or in what order it is called.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Accessors holds two entries keyed by the strings "0" and "1", not by integers. The two
        // entries differ only in MetadataToken: 100663930 for "0" and 100663931 for "1". Their
        // Assembly groups are identical.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Same shape as the methods above. It wraps partDefinition and one fixed import description in
    /// a freshly allocated one-element ImportDefinition array, with no branching and no checks on
    /// the argument.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Each Assembly group has three keys: Location, TimeStamp and FullName. Location is a
        // verbatim @ string, so its backslashes are taken literally. Without the @, sequences such
        // as a backslash before p would be read as escape sequences and the file would not
        // compile.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Passes partDefinition straight through without inspecting it. Any handling of a null part
    /// happens inside CachingStub0.CreateImportDefinition, not here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // TimeStamp is written with an L suffix, which makes the literal a long. The value is
        // beyond the int range, so C# would pick long for it even without the suffix.
        // MetadataToken has no suffix and fits in an int, so its literal type is int.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Another one-import method for partDefinition. Its body repeats the nested literals of pn
    /// exactly. A change meant for all of these imports therefore has to be applied to each method
    /// separately.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ps(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // FullName is a strong assembly name made of name, Version, Culture and PublicKeyToken
        // parts separated by commas. The same string appears in both accessor entries. If one is
        // edited and the other is not, the two accessors name different assemblies.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Builds and returns one import definition for the given part. A new array is created on each
    /// call, so the element count stays exactly one even if a caller keeps earlier results.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The outer group has three keys: ContractName, RequiredTypeIdentity and Accessors.
        // Accessors is the only one whose value is nested, and it nests two levels deep: entry,
        // then Assembly.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Returns a single-element ImportDefinition sequence. It takes one ComposablePartDefinition
    /// parameter, which is forwarded as the first argument of the factory call and used nowhere
    /// else.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The keys within each group are string literals, and exact spelling matters to whatever
        // reads them. For example, renaming MetadataToken in entry "0" but not in entry "1" would
        // make the two entries inconsistent.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Wraps partDefinition and the fixed contract data in one import, in the same way as the other
    /// methods here. It has no branches, so every call follows the same single path.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Only the two MetadataToken values tell the accessor entries apart. Giving "0" and "1"
        // the same token would leave two entries that are indistinguishable in every key.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Creates one import for partDefinition through CachingStub0.CreateImportDefinition. The
    /// return type is IEnumerable of ImportDefinition, so callers see a sequence, not an array,
    /// even though an array backs it.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The entries are ordered "0" then "1", matching their tokens 100663930 and 100663931.
        // Keeping that order keeps each key next to the token it is paired with throughout this
        // file.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Same single-import construction as the neighbouring methods. The fixed literals are the only
    /// input besides partDefinition, so its output differs from theirs only through the part passed
    /// in.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> px(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Every value in the nested arguments is a compile-time literal. Nothing is computed at
        // run time, so the description handed to CreateImportDefinition is identical on every call
        // with the same part.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Returns a fresh one-element array around the result of CachingStub0.CreateImportDefinition
    /// for partDefinition. Nothing is cached in this method, and each call allocates its own array.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> py(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The Assembly groups under "0" and "1" repeat the same Location, TimeStamp and FullName
        // values. A change to the assembly details must be made in both groups to keep the two
        // accessors describing the same assembly.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Another member of the series of methods that each give one import with the same contract and
    /// accessor data. partDefinition is the only thing that varies between calls.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> pz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The nesting depth is fixed: outer group, then Accessors, then entry, then Assembly. The
        // parentheses at the end close all of these levels, so adding or removing a key means
        // keeping each closing parenthesis matched to its call.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Produces one ImportDefinition from partDefinition and the literal description below. It
    /// performs no validation of its own, and any failure would come from the factory call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // ContractName, RequiredTypeIdentity and the accessor keys appear in the same order as in
        // every other method of this class. Matching that order makes it easier to compare the
        // methods line by line when one of them is edited.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Forwards partDefinition together with one fixed description to
    /// CachingStub0.CreateImportDefinition. It returns the result as the only element of a new
    /// ImportDefinition array.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // MetadataToken values here are plain int literals, 100663930 and 100663931, with no
        // suffix. Adding an L would change the literal type to long, which changes the argument
        // passed even though the digits stay the same.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Gives a one-element import sequence for partDefinition, built from the same literal contract
    /// and accessor data as the other methods here. Each call allocates its own array.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The two accessor entries share every value except MetadataToken, and the outer
        // ContractName and RequiredTypeIdentity share one string. Those pairings of values are all
        // this body encodes beyond the literals themselves.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// The last method of this class. It returns a single ImportDefinition for partDefinition with
    /// the same nested literals as pn, forwarding the part unchanged and allocating a new array on
    /// every call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> qd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // As in each method above, the array holds exactly one element and the Accessors group has
        // exactly two entries, "0" and "1". Adding another import or accessor would mean extending
        // this method's literal structure directly.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                    "Accessors", StandardDictionaryGeneratorStub.c(
                        "0", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663930,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                        "1", StandardDictionaryGeneratorStub.c(
                            "MetadataToken", 100663931,
                            "Assembly", StandardDictionaryGeneratorStub.d(
                                "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp", 636931158113700368L,
                                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
}
