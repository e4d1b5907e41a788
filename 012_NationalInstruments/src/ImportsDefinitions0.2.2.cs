internal static partial class ImportsDefinitions0 {
    /// <summary>
    /// Builds the import list for the part definition it is given. It returns a one-element
    /// sequence whose only item is the ImportDefinition that CachingStub0.CreateImportDefinition
    /// produces from the part and a nested key/value description. Every method in this class has
    /// the same body, so two of them differ only in name, and it is the caller that decides which
    /// one to use. Editing one method's literals changes only that method's result.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ng(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // A new array is allocated on every call, so no two callers ever hold the same array. The
        // trailing comma after the single element is legal in a C# array initializer, and a second
        // import could be added after it. The array length is the number of imports declared for
        // the part, which here is 1.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// The partDefinition argument is handed straight to CreateImportDefinition and is not used
    /// anywhere else. This method does no null or validity check of its own, and it catches
    /// nothing, so any exception raised while the arguments are built or during the call reaches
    /// the caller unchanged. When that happens, no sequence is returned.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // ContractName and RequiredTypeIdentity hold the same fully qualified name of the
        // ICompositionHost interface. The compiler does not check these strings against a real
        // type, so renaming or moving the interface leaves them stale. Edit both keys together,
        // because changing only one makes the contract name and the required type name disagree.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// The declared return type is IEnumerable, but the object returned is an array. A caller that
    /// casts it back to an array could overwrite the element. Because the array is fresh on each
    /// call, such a write affects only that caller's copy and never the next call's result.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ni(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Accessors is a map keyed by the strings "0" and "1", not by integers. Each key leads to
        // one accessor entry made of a MetadataToken and an Assembly description. Any code that
        // looks these entries up must use the string form of the index.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// The two accessor tokens, 100663687 and 100663688, differ by exactly 1, while their Assembly
    /// descriptions are identical. A token only has meaning inside the metadata of the assembly it
    /// comes from. Each token therefore has to stay paired with the Assembly entry beside it, and a
    /// token copied into another entry would point into the wrong metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The (object) casts box the values. MetadataToken is boxed as an int, and TimeStamp, with
        // its L suffix, is boxed as a long. In C#, unboxing must use the exact boxed type, so
        // reading a token with (long) or a timestamp with (int) throws InvalidCastException. The
        // literal types should be kept as they are.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// The Assembly description is written out in full inside each accessor instead of being
    /// shared. A change to Location, TimeStamp or FullName therefore has to be made in both the "0"
    /// and "1" entries. If only one is changed, the two accessors describe different assemblies.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // FullName uses the standard assembly display-name form: the simple name followed by
        // Version, Culture and PublicKeyToken, separated by commas. Code that needs the parts can
        // parse it with System.Reflection.AssemblyName. The Version and key token must match the
        // assembly that the MetadataToken values belong to.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Location is a regular C# string, so each doubled backslash is an escape that stands for one
    /// backslash character at run time. To switch it to a verbatim @"..." string, every doubled
    /// backslash must first be reduced to one; otherwise the path gains extra separators.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // TimeStamp is a 64-bit value far above Int32.MaxValue (2147483647), so it can only be
        // stored as a long. The L suffix states that explicitly. It appears in both accessor
        // entries with the same value, next to the same Location and FullName.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// The outer description and each Assembly description are built with
    /// StandardDictionaryGeneratorStub.d. The Accessors map and each accessor entry are built with
    /// StandardDictionaryGeneratorStub.c. Every call passes its arguments as alternating string
    /// keys and values, so the argument count is always even. When adding a key, keep the same
    /// pairing of helper and level, because this file never swaps them.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // C# evaluates arguments from left to right and innermost first. Each Assembly map is
        // therefore built before its accessor entry, both accessors before the Accessors map, and
        // the outer map before CreateImportDefinition runs. If any inner builder throws,
        // CreateImportDefinition is never called.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// The method reads no fields and keeps no state. It uses only its parameter, literals and
    /// fresh objects, so concurrent calls from several threads do not interfere with each other
    /// inside this code.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // C# string literals with the same text are interned, so the strings repeated across all
        // sixteen methods share a single instance at run time. Each method still passes its own
        // freshly built maps. Only the strings and nothing structural is shared between methods.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// The import declared here names ICompositionHost as both its contract and its required type.
    /// The returned sequence holds nothing else, so a part whose definition is passed to this
    /// method has exactly one import.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> no(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The single import carries two accessor entries, "0" and "1". An accessor list with one
        // entry, or with three, would have to keep the same shape for each entry: a string index
        // key mapped to a MetadataToken and an Assembly map.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// The method is internal static, and the class is internal static partial. It can be called
    /// only from within the same assembly, and other partial declarations of ImportsDefinitions0
    /// may add further members to the class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> np(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The import description holds three top-level keys: ContractName, RequiredTypeIdentity
        // and Accessors. Only Accessors is nested, two levels deep, with Assembly nested one level
        // further inside each accessor.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Renaming the ICompositionHost interface, or moving it to another namespace, does not update
    /// this method, because it holds the name only as string literals. A search for the old name is
    /// needed to find every copy across the sixteen methods.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Each call boxes four values: two int tokens and two long timestamps. It also allocates
        // the result array and calls the builders five times for the maps. So sixteen calls create
        // 64 boxes, before counting whatever the builders and CreateImportDefinition allocate.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// As in every method here, partDefinition is the only input that varies between calls. The
    /// import description itself is fixed by the literals in the body, so two calls with different
    /// parts differ only in the part handed to CreateImportDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Location ends with a DLL file name whose name matches the simple name at the start of
        // FullName. Together with TimeStamp, these three keys describe one assembly, and they
        // should all be changed together when that assembly changes.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// partDefinition is the first argument to CreateImportDefinition and is not read anywhere else
    /// in the method. Whatever part a caller passes becomes the part the resulting import is
    /// created for.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ns(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The token values are int literals below Int32.MaxValue. For example, 100663688 is less
        // than 2147483647, so no suffix is needed. A token written with an L suffix would be boxed
        // as a long and would change the type that readers have to unbox.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Two calls return two distinct arrays, so ReferenceEquals on their results is false even when
    /// the same part is passed. Code that compares import lists should compare the elements, not
    /// the arrays.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The returned array has Length 1. Enumerating it yields exactly one ImportDefinition,
        // Count() returns 1, and First() returns the only element.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Nothing inside this method makes it different from ng or any of the other methods here. The
    /// letter name is the only thing that tells them apart, and any reason for choosing one over
    /// another lies with the caller.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // MetadataToken is read from each accessor entry next to its Assembly map. Since the two
        // entries here differ only in the token, 100663687 for "0" and 100663688 for "1", the
        // index key and the token are the only means of telling the two accessors apart.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// Each method carries its own full copy of the literals, so a change here does not reach the
    /// other methods. To keep all sixteen alike, the same edit has to be made in each body.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Adding a third accessor following the existing pattern would mean a key "2" mapped to
        // its own MetadataToken and Assembly pair, passed as two more arguments to the Accessors
        // builder. That keeps the argument count even.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }

    /// <summary>
    /// This is the last method in the class, and it has the same shape as the rest. It returns a
    /// single-element sequence holding the ImportDefinition that CreateImportDefinition builds from
    /// partDefinition and the fixed ICompositionHost description.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> nw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Trace: the inner Assembly maps are built, then accessors "0" and "1" with tokens
        // 100663687 and 100663688, then the Accessors map, then the outer map with ContractName
        // and RequiredTypeIdentity. Last of all, CreateImportDefinition is called, and its result
        // becomes element 0 of the new array that is returned.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
            CachingStub0.CreateImportDefinition(
                partDefinition,
                StandardDictionaryGeneratorStub.d(
                    "ContractName",
                    "NationalInstruments.Composition.ICompositionHost",
                    "RequiredTypeIdentity",
                    "NationalInstruments.Composition.ICompositionHost",
                    "Accessors",
                    StandardDictionaryGeneratorStub.c(
                        "0",
                        StandardDictionaryGeneratorStub.c(
                            "MetadataToken",
                            (object)100663687,
                            "Assembly",
                            StandardDictionaryGeneratorStub.d(
                                "Location",
                                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                "TimeStamp",
                                (object)636728966453295423L,
                                "FullName",
                                "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1",
                            StandardDictionaryGeneratorStub.c(
                                "MetadataToken",
                                (object)100663688,
                                "Assembly",
                                StandardDictionaryGeneratorStub.d(
                                    "Location",
                                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp",
                                    (object)636728966453295423L,
                                    "FullName",
                                    "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))),
        };
    }
}
