internal static partial class ImportsDefinitions0
{
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // Every call allocates a new array and a new nested argument tree, so two calls never
        // return the same array instance. The contract entry and the type-identity entry carry the
        // same string. The "Accessors" entry holds two sub-entries keyed "0" and "1", whose
        // MetadataToken values differ by one (100663930 and 100663931) while their assembly
        // details are identical.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The arguments are laid out positionally as a key followed by its value: "ContractName"
        // pairs with the first interface string, "RequiredTypeIdentity" with the second, and
        // "Accessors" with the nested call after it. Inserting a value without its key would push
        // every later pair out of line in this argument list.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ro(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // C# evaluates arguments left to right, and each inner call completes before the call that
        // encloses it. The whole argument tree is therefore built eagerly before
        // CachingStub0.CreateImportDefinition runs. Nothing is deferred, even though the return
        // type is IEnumerable rather than a concrete collection.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    /// <summary>
    /// Returns exactly one import. The array initializer lists a single expression and nothing
    /// appends to it afterwards, so a caller that iterates the result sees exactly one element.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The assembly block under each accessor is written out twice in full rather than shared,
        // so the two sub-entries are built by separate calls from equal literals. Editing one
        // block without the other would make the two accessors carry different assembly
        // descriptions.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // Within each accessor, "MetadataToken" receives an int literal, while the inner
        // "TimeStamp" receives a long literal with the L suffix. That value exceeds int.MaxValue
        // (2,147,483,647), so it would be typed long even without the suffix, whereas both token
        // values fit in an int.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    /// <summary>
    /// Repeats the same single-import pattern. None of these methods refers to a shared constant,
    /// so changing the contract for rr means editing rr's own literals, and the other methods keep
    /// their copies.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The two accessor keys are the string literals "0" and "1", passed in that order. Their
        // tokens ascend with them: 100663930 goes with "0" and 100663931 goes with "1".
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    /// <summary>
    /// The declared return type exposes only enumeration, but the object handed back is a plain
    /// one-element array. A caller that casts it back to ImportDefinition[] could overwrite its
    /// element, and that change would not affect the array returned by any later call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // ContractName and RequiredTypeIdentity are given the same full interface name, so the
        // requested contract and the required type identity are named by one string here. Changing
        // one literal without the other would make the two entries disagree.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The outer call gets six arguments (three keys and three values) and the "Accessors" call
        // gets four (two pairs). Each accessor call also gets four, and each assembly call gets
        // six, so the calls to d here carry three pairs and the calls to c carry two.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    /// <summary>
    /// All seventeen methods from rm to sc pass identical literals. The shape of this import can
    /// differ between them only if someone edits one method's body in isolation.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ru(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The nesting is four calls deep: the outer entry, then the "Accessors" entry, then the
        // "0" or "1" accessor entry, then the "Assembly" entry holding Location, TimeStamp and
        // FullName.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    /// <summary>
    /// A caller that needs a count can rely on it being one, because the array literal has a single
    /// element and the method returns it without further change.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // Each accessor's assembly description supplies three keys, Location, TimeStamp and
        // FullName, in that order. The FullName string follows the standard comma-separated
        // display form of a .NET assembly name, with name, version, culture and public key token
        // fields.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    /// <summary>
    /// The method uses no lock, cache or lazily initialised field. Within rw nothing is shared
    /// between calls, and each call builds its own array from literals.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The array's element type is ImportDefinition, so CachingStub0.CreateImportDefinition
        // must return something assignable to it for this to compile. The initializer syntax fixes
        // the length at the one expression listed.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    /// <summary>
    /// The parameter is typed as MEF's ComposablePartDefinition, so a derived part definition can
    /// also be passed. The method neither downcasts nor inspects it; it only forwards it as the
    /// first argument of the single creation call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // A single import is given two accessor records that differ only in their MetadataToken
        // value, 100663930 for "0" and 100663931 for "1". Both records share the same Location,
        // TimeStamp and FullName literals.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    /// <summary>
    /// The method returns only after CachingStub0.CreateImportDefinition returns. Nothing here
    /// catches exceptions, so any exception raised while building the arguments or creating the
    /// definition propagates out of ry unchanged.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ry(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The Location, TimeStamp and FullName literals appear twice per method, once per
        // accessor, which gives 34 copies across the seventeen methods. Any change to the assembly
        // details has to be made in every copy to stay consistent.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    /// <summary>
    /// There are no branches or loops, so every call follows the same path. It evaluates the
    /// literals, builds the nested entries, calls CachingStub0.CreateImportDefinition once and
    /// wraps the result in a one-element array.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> rz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // CachingStub0.CreateImportDefinition is called exactly once per invocation, with @as as
        // its first argument and the outer entry as its second. The part definition is not passed
        // into any of the nested calls.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    /// <summary>
    /// The method names run alphabetically from rm to sc, with sa following rz. The code reads no
    /// data from the names, so renaming one of them affects only the code that calls it.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> sa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The value paired with "Accessors" is a further nested call whose own keys are "0" and
        // "1". Each accessor entry follows the same pattern: key, token, key, assembly entry.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    /// <summary>
    /// Follows the same pattern again: one ImportDefinition for the given part definition. The
    /// contract name, type identity, accessor tokens and assembly details do not vary from method
    /// to method.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> sb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // If the recorded assembly location or full name needs to change, note that both accessor
        // blocks here carry their own copy. Each of the sixteen sibling methods carries two more,
        // for 34 copies in all.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }

    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> sc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // Evaluation runs from the inside out. The first assembly entry is built, then accessor
        // "0", then the second assembly entry and accessor "1", then the "Accessors" entry and the
        // outer entry. Only then does CachingStub0.CreateImportDefinition run with @as and that
        // outer entry.
        return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
                                                {
                                                    CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
                                                        "ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c(
                                                            "0", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663930, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                                                            "1", StandardDictionaryGeneratorStub.c(
                                                                "MetadataToken", 100663931, "Assembly", StandardDictionaryGeneratorStub.d(
                                                                    "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", 636931158113700368L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
                                                };
    }
}
