/*
 * Builds, on request, the import definitions that a composable part declares, using the
 * System.ComponentModel.Composition primitives. Each of the seventeen Initialize methods hands the
 * incoming part definition to CachingStub0.CreateImportDefinition. Alongside it goes a nested set
 * of key/value arguments describing a single import, and the method returns the result in a
 * one-element array. The methods share no fields and keep no state, so they can be called in any
 * order and any number of times, and each call rebuilds its description from literals. The class
 * is declared partial, so its members can be spread across several source files under one name.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Returns exactly one import definition for partDefinition. The argument is not inspected or
    /// null-checked here. It is only forwarded as the first argument of CreateImportDefinition, so
    /// any validation of it happens in that call or later.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize(ComposablePartDefinition partDefinition)
    {
        // The implicitly typed array takes its element type from CreateImportDefinition's return
        // type, which must be assignable to ImportDefinition for this to compile. A new array is
        // allocated on every call, so a caller that casts the sequence back to an array and
        // changes it affects no other call.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The body is identical to Initialize: the same contract name, the same required type identity
    /// and the same two accessor entries. Because the bodies are separate copies, a change to one
    /// method's import description must be made there alone and does not reach the others.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize1(ComposablePartDefinition partDefinition)
    {
        // The argument lists here are laid out as alternating key strings and values. For example,
        // "MetadataToken" is followed by 100663687, and "Assembly" is followed by the inner call
        // that describes the assembly. An edit must keep every key directly before its value.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Returns a sequence of exactly one element. Its ContractName and RequiredTypeIdentity keys
    /// carry the same string literal, so the contract name and the required type identity are
    /// written identically in this description.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize2(ComposablePartDefinition partDefinition)
    {
        // Accessors holds two entries keyed by the strings "0" and "1", not by integers. Their
        // MetadataToken values differ by exactly one, 100663687 and 100663688. Both entries carry
        // the same Assembly description, with identical Location, TimeStamp and FullName.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Like its siblings, this method builds everything from compile-time constants. No argument
    /// value depends on partDefinition, so two calls with different parts differ only in the part
    /// handed to CreateImportDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize3(ComposablePartDefinition partDefinition)
    {
        // TimeStamp carries the L suffix, making it a long literal, because 636728966453295423 is
        // far beyond int's maximum of 2147483647. Both MetadataToken values fit within int and are
        // written without a suffix, so the two kinds of value have different static types.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The only calls made are CreateImportDefinition and the nested calls that build its second
    /// argument. No try block surrounds the return, so an exception thrown by any of them
    /// propagates straight to the caller.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize4(ComposablePartDefinition partDefinition)
    {
        // The Location literal doubles its backslashes because it is a regular C# string, not a
        // verbatim one, so at run time each pair becomes a single backslash. Rewriting it in
        // verbatim form would require removing the doubling, or the path would gain extra
        // separators.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// C# evaluates arguments left to right and before the call they feed. So the Assembly
    /// description for entry "0" is built before entry "0" itself, and likewise for entry "1". Only
    /// then do the Accessors container, the outer description and finally CreateImportDefinition
    /// run.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize5(ComposablePartDefinition partDefinition)
    {
        // The same partDefinition reference is forwarded unchanged as the first argument; this
        // method neither copies nor wraps it. The second argument is the outer description holding
        // ContractName, RequiredTypeIdentity and Accessors.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Every call yields a fresh sequence, because nothing is stored in this class. Repeated calls
    /// for the same part create new description arguments and a new array each time, so any reuse
    /// has to happen inside CreateImportDefinition or in the caller.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize6(ComposablePartDefinition partDefinition)
    {
        // Both accessor entries repeat the complete Assembly description instead of sharing one
        // expression. Each entry therefore receives the result of its own separate call with the
        // same literals.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Declared internal static, so any code in the same assembly can reach it without creating an
    /// instance. It cannot touch instance state, because a static class has none.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize7(ComposablePartDefinition partDefinition)
    {
        // The three Assembly keys, Location, TimeStamp and FullName, appear in the same order and
        // with the same values in both entries. A change to one entry's assembly data leaves the
        // two entries out of step unless both are edited.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The arguments it passes depend only on partDefinition and on literals. For a given part, its
    /// output is determined entirely by what CreateImportDefinition does with those same inputs.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize8(ComposablePartDefinition partDefinition)
    {
        // The outer description has exactly three keys: ContractName, RequiredTypeIdentity and
        // Accessors. The accessor data sits two levels further down, first under Accessors and
        // then under each numbered entry.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Returns the array through the IEnumerable&lt;ImportDefinition&gt; return type, so callers
    /// see only a sequence. Enumerating it twice yields the same single element both times, because
    /// the array is created once per call and then left alone.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize9(ComposablePartDefinition partDefinition)
    {
        // The MetadataToken in entry "0" is 100663687 and the one in entry "1" is 100663688. When
        // editing, keep each token with its own entry key, since these tokens are the only values
        // that tell the two entries apart.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Differs from the other Initialize methods only in its name. A caller choosing among these
    /// methods by name passes the same arguments to CreateImportDefinition whichever one it picks.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize10(ComposablePartDefinition partDefinition)
    {
        // FullName holds the assembly identity as one comma-separated string of name, version,
        // culture and public key token fields. Location gives a file path for that same assembly,
        // and TimeStamp a long value alongside them.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Builds a tree in which Accessors contains two numbered entries. Each entry holds a
    /// MetadataToken and an Assembly description, and that description has three keys of its own.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize11(ComposablePartDefinition partDefinition)
    {
        // The one-element array literal is written with new[] and braces. A second
        // CreateImportDefinition call added inside the braces, after a comma, would make the
        // method return two imports for the part.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// There is no branching: every call takes the same single return path. So there is no
    /// empty-sequence case, and no input changes how many imports come back.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize12(ComposablePartDefinition partDefinition)
    {
        // Integer and long values are passed as literals rather than named constants. The same
        // numbers therefore appear in every Initialize method and must be found and changed in
        // each of them together.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Accepts any ComposablePartDefinition, including derived types, because the parameter is
    /// typed with the abstract base class from the composition primitives library.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize13(ComposablePartDefinition partDefinition)
    {
        // The ContractName and RequiredTypeIdentity strings are identical literals. Identical
        // string literals in one assembly are interned, so at run time both keys receive the same
        // string instance.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Relies on the using directive for System.ComponentModel.Composition.Primitives to name both
    /// ImportDefinition and ComposablePartDefinition. Removing that directive would leave those two
    /// type names unresolved.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize14(ComposablePartDefinition partDefinition)
    {
        // System.Collections.Generic supplies IEnumerable<T>, the declared return type. The array
        // satisfies it because arrays implement IEnumerable<T> for their element type, and the
        // covariance of IEnumerable<T> also covers an element type derived from ImportDefinition.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Given the same part, this method passes exactly the same arguments to CreateImportDefinition
    /// as every other Initialize method, because the seventeen bodies are identical line for line.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize15(ComposablePartDefinition partDefinition)
    {
        // The five closing parentheses at the end close, from innermost outward, the entry "1"
        // Assembly description, entry "1", Accessors, the outer description and
        // CreateImportDefinition. Count them when adding a key after Accessors.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The last of the seventeen methods, and the same as the others in behaviour: it forwards the
    /// part unchanged, pairs it with the fixed description, and returns a one-element result.
    /// </summary>
    internal static IEnumerable<ImportDefinition> Initialize16(ComposablePartDefinition partDefinition)
    {
        // Entry "0" ends with two closing parentheses after its FullName value: one for its
        // Assembly description and one for the entry itself. That leaves the Accessors call open
        // for entry "1", which follows the comma.
        return new[]
        {
                CachingStub0.CreateImportDefinition(
                    partDefinition,
                    StandardDictionaryGeneratorStub.d(
                        "ContractName", "NationalInstruments.Composition.ICompositionHost",
                        "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
                        "Accessors", StandardDictionaryGeneratorStub.c(
                            "0", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663687,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")),
                            "1", StandardDictionaryGeneratorStub.c(
                                "MetadataToken", 100663688,
                                "Assembly", StandardDictionaryGeneratorStub.d(
                                    "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                                    "TimeStamp", 636728966453295423L,
                                    "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
}
