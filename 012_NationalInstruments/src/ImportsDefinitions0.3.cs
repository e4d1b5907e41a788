#pragma warning disable 1591
#pragma warning disable 419

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Passes part through untouched as the first argument of CachingStub0.CreateImportDefinition.
    /// qv never reads or checks it, so how a null part is handled is decided inside that call, not
    /// here.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> qv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // C# evaluates arguments left to right and inner calls before outer ones, so the whole
        // nested description is complete before CreateImportDefinition runs. If any nested call
        // throws, the exception leaves qv before the array exists, so no partial result is
        // returned.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Its body matches qv character for character. No shared field or helper holds the contract
    /// data, so a change to that data must be repeated in every one of the seventeen methods to
    /// keep them alike.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> qw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The arguments to the .d and .c calls are laid out as alternating key and value, key
        // first. Dropping or adding a single argument would push every later key into a value
        // position, for example leaving "Accessors" next to the wrong object.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// A new array is allocated on every call. A caller that casts the result back to
    /// ImportDefinition[] and overwrites its element changes only that array, and the next call to
    /// qx returns a different array.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> qx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // ContractName and RequiredTypeIdentity receive the same string literal, and editing one
        // alone makes them differ in this description. Because it is a literal rather than a
        // typeof or nameof expression, renaming the interface it spells is not caught by the
        // compiler.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Declared internal in an internal static class, so it needs no instance and is callable only
    /// from the same assembly, as ImportsDefinitions0.qy(part). No state survives between calls.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> qy(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The two accessors sit under the string keys "0" and "1", not integer keys, and carry the
        // tokens 100663930 and 100663931, which differ by exactly one. Apart from that, their
        // entries hold the same Location, TimeStamp and FullName values.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The returned enumerable always has a count of one, because the initializer lists a single
    /// element and nothing filters or appends. If CreateImportDefinition returned null, that one
    /// element would be null rather than the sequence being empty.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> qz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The (object) casts box the int tokens. The TimeStamp value is larger than int.MaxValue,
        // so it is a long even apart from its L suffix and boxes as Int64. Anything unboxing it
        // must use long, since unboxing it as int throws InvalidCastException.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Nothing in ra memoizes the description. Every invocation reruns all six nested
    /// StandardDictionaryGeneratorStub calls, three to .d and three to .c, before the single
    /// CreateImportDefinition call.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ra(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The outer description and both Assembly records are built with .d, while the Accessors
        // value and each accessor entry are built with .c. Swapping the method on any level
        // changes which helper receives those arguments.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The signature fits Func&lt;ComposablePartDefinition,
    /// IEnumerable&lt;ImportDefinition&gt;&gt;, so rb can be handed over as a method group wherever
    /// such a delegate is expected, like every method in this class.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> rb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // In the Location literals each doubled backslash is an escape in a regular string, so at
        // run time every pair is one backslash. Rewriting the literal as a verbatim @ string would
        // need single backslashes.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// No try or catch wraps the work, so any exception from the nested calls or from
    /// CreateImportDefinition reaches the caller of rc unchanged, and no array is produced for that
    /// call.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> rc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Each Assembly record lists its keys as Location, TimeStamp, FullName. FullName is one
        // literal in the standard .NET assembly display-name form with Version, Culture and
        // PublicKeyToken parts.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// The only input is part, and every other value is a compile-time constant. Two calls to rd
    /// with the same part therefore differ only in whatever CreateImportDefinition does with it.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> rd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Order of work for one call: the first accessor's Assembly .d call, then its .c entry,
        // then the same two for the second accessor, then the .c for Accessors, then the outer .d,
        // then CreateImportDefinition, and last the one-element array.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// ImportDefinition[] converts implicitly to IEnumerable&lt;ImportDefinition&gt; because arrays
    /// implement the generic interface, so re returns the array itself without wrapping or copying
    /// it.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> re(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Every argument list here holds distinct keys: ContractName, RequiredTypeIdentity and
        // Accessors at the top, MetadataToken and Assembly per accessor, and Location, TimeStamp
        // and FullName per Assembly record.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// All type names are written with global::, so they resolve from the global namespace. A
    /// nearby type or namespace named System, CachingStub0 or StandardDictionaryGeneratorStub
    /// cannot capture them.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> rf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Both metadata tokens are plain int literals well inside Int32 range, 100663931 being far
        // below int.MaxValue of 2147483647. They need no suffix and box as Int32 through the
        // (object) casts.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Calls no other method of this class, so editing rg leaves the other sixteen methods
    /// unaffected.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> rg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Each accessor builds its own Assembly record through a separate .d call even though both
        // records carry the same three values, so changing the assembly data means editing both
        // records in this line.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Being static in a static class, rh cannot be reached through an instance and cannot be
    /// overridden, so every call runs exactly this body.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> rh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Adding a second import would mean appending another comma-separated element to the
        // initializer, which raises the enumerable's count from one to two for every caller of rh.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Returns a sequence that callers may enumerate as often as they like. An array's enumerator
    /// restarts from the first element each time, so ri need not be called again to reread its
    /// single import.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> ri(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The TimeStamp literal is the same in both Assembly records. Changing it in only one
        // would leave the two accessors describing their assembly differently.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// part is the only name rj reads, and it is forwarded once. Passing the same part to rj and to
    /// any other method here gives CreateImportDefinition identical arguments, apart from freshly
    /// built description objects.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> rj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Within one Assembly record, Location and FullName are independent literals. Nothing in
        // this line checks that the file path and the display name describe the same assembly, so
        // edits to either must be kept consistent by hand.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Allocates a new array and a new set of description objects on every call. Calling rk in a
    /// tight loop costs seven method calls plus those allocations each time, and any caching is up
    /// to the caller.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> rk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The contract string is an ordinary string literal, so both copies in this line are
        // compared as text by whoever reads them. A difference in case or a stray space would make
        // them two different strings.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }

    /// <summary>
    /// Last of the seventeen methods, with the same signature and body as the rest. Adding another
    /// means copying one of them whole, since nothing in this class produces the methods from a
    /// list.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition> rl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Ends with the same nested call tree as the others: six StandardDictionaryGeneratorStub
        // calls feeding one CreateImportDefinition call, whose result becomes the only element of
        // the returned array.
        return new global::System.ComponentModel.Composition.Primitives.ImportDefinition[]
        {
            global::CachingStub0.CreateImportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", global::StandardDictionaryGeneratorStub.c("0", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663930, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", global::StandardDictionaryGeneratorStub.c("MetadataToken", (object)100663931, "Assembly", global::StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-ja\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636883049941875777L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
}
