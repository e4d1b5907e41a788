/*
 * Builds composition import descriptions for parts. Each method takes a ComposablePartDefinition
 * and returns a one-element ImportDefinition array whose only element comes from
 * CachingStub0.CreateImportDefinition. That call gets the part definition plus one nested
 * key-value structure assembled by StandardDictionaryGeneratorStub.d and
 * StandardDictionaryGeneratorStub.c. The structure gives a composition host interface as both
 * "ContractName" and "RequiredTypeIdentity", and lists two accessor entries that each pair a
 * "MetadataToken" with "Assembly" data (Location, TimeStamp, FullName). All twenty method bodies
 * are the same text, so the methods differ only in name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Returns a materialised array rather than a lazily yielded sequence, so the single
    /// CreateImportDefinition call runs as soon as op is invoked. Enumerating the result any number
    /// of times gives the same one element and never triggers another call.
    /// </summary>
    internal static IEnumerable<ImportDefinition> op(ComposablePartDefinition partDefinition)
    {
        // Each d and c call here lists its arguments as alternating key then value: "ContractName"
        // with its string, "RequiredTypeIdentity" with its string, then "Accessors" with the
        // nested c result. Adding or removing an entry must add or remove a key and its value
        // together, or the layout is broken for every entry after it.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// The partDefinition parameter is handed straight to CreateImportDefinition as its first
    /// argument. Nothing in this method reads, checks or changes it, so every property of the
    /// resulting import that depends on the part comes from that call alone.
    /// </summary>
    internal static IEnumerable<ImportDefinition> oq(ComposablePartDefinition partDefinition)
    {
        // The (object) casts box the integer tokens and the long timestamp so they sit among the
        // string arguments of c and d. The L suffix types the timestamp literal as long, and the
        // boxed value keeps that type.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// The outer keys "ContractName" and "RequiredTypeIdentity" share their names with the
    /// ContractName and RequiredTypeIdentity properties of the composition library's import
    /// definitions. Here both hold the same interface name, so a change to one string without the
    /// other makes the two disagree for this import only.
    /// </summary>
    internal static IEnumerable<ImportDefinition> os(ComposablePartDefinition partDefinition)
    {
        // Nesting, outer to inner: d builds the top level, c builds the "Accessors" value, c
        // builds each of the entries "0" and "1", and d builds each "Assembly" value. Swapping d
        // and c at any level changes which builder produces that value.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// Of the two accessor entries, only the MetadataToken differs (100664103 for "0", 100664104
    /// for "1"). Their "Assembly" sub-structures are identical, so an edit to Location, TimeStamp
    /// or FullName in one entry has to be repeated in the other to keep them matching.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ot(ComposablePartDefinition partDefinition)
    {
        // The method itself does no null check on partDefinition. What happens with a null
        // argument is decided entirely inside CreateImportDefinition and the builders, not here.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// Because the method is internal and static, it needs no instance and is reachable only from
    /// code in the same assembly. It can also be passed wherever a
    /// Func&lt;ComposablePartDefinition, IEnumerable&lt;ImportDefinition&gt;&gt; is expected, since
    /// its signature matches that delegate.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ou(ComposablePartDefinition partDefinition)
    {
        // No try/catch wraps this expression, so an exception thrown by a builder or by
        // CreateImportDefinition reaches the caller directly. Because the array is created only
        // after its element is computed, a failure never yields a partially filled or empty
        // result.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// The Location value writes each backslash as "\\", as a regular C# string literal requires.
    /// Turning it into a verbatim @"" literal would need every doubled backslash reduced to one, or
    /// the stored text would change.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ov(ComposablePartDefinition partDefinition)
    {
        // In the FullName value, which uses the standard .NET assembly display-name format,
        // "PublicKeyToken=null" marks an assembly without a strong name. The Culture part is
        // "neutral" in both accessor entries.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// The returned array always has length one, because the initializer lists a single expression.
    /// Its one element is whatever CreateImportDefinition returns for this input, and the method
    /// does not inspect or replace it.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ow(ComposablePartDefinition partDefinition)
    {
        // The "Accessors" keys are the text "0" and "1", not integers. A third accessor would
        // follow the same pattern as a "2" key with its own c-built entry, appended after "1"
        // inside the same c call.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// A new array is allocated on each call. A caller that casts the result back to an array and
    /// overwrites its element changes only that copy, and later calls to this or any other method
    /// here are unaffected.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ox(ComposablePartDefinition partDefinition)
    {
        // This class keeps no fields, so nothing from an earlier call is stored for reuse. The
        // whole nested argument expression is evaluated again each time the method runs.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// Since the body matches every other method in this class word for word, a change to the
    /// import data has to be made in all twenty methods. Otherwise the parts that use this method
    /// get a different import from the rest.
    /// </summary>
    internal static IEnumerable<ImportDefinition> oy(ComposablePartDefinition partDefinition)
    {
        // The TimeStamp value appears twice in this expression, once per accessor, with the same
        // number both times. It is passed as a boxed long like the value in every other method
        // here.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// With no shared mutable state in this class, concurrent calls to oz, or to oz and any
    /// sibling, do not interfere with each other here. Whether the called builders are safe to run
    /// in parallel is decided by their own code.
    /// </summary>
    internal static IEnumerable<ImportDefinition> oz(ComposablePartDefinition partDefinition)
    {
        // Argument evaluation runs left to right, so the inner "Assembly" structures and accessor
        // entries are built before the outer d call. The outer d call finishes before
        // CreateImportDefinition receives its second argument.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// The only input that varies between calls is partDefinition. Two calls with the same part
    /// definition pass CreateImportDefinition identical literal content, and any difference in the
    /// results comes from that call.
    /// </summary>
    internal static IEnumerable<ImportDefinition> pa(ComposablePartDefinition partDefinition)
    {
        // The contract string "NationalInstruments.Composition.ICompositionHost" appears twice in
        // the top-level d call, once under each key. Both copies have to change together to keep
        // contract name and type identity equal.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// The return type is IEnumerable&lt;ImportDefinition&gt;, so a caller sees only a sequence.
    /// Changing the body to return more imports means adding elements to the array initializer; the
    /// signature can stay as it is.
    /// </summary>
    internal static IEnumerable<ImportDefinition> pb(ComposablePartDefinition partDefinition)
    {
        // Each accessor entry holds exactly two keys, "MetadataToken" then "Assembly", and
        // "Assembly" holds exactly three: "Location", "TimeStamp" and "FullName", in that order in
        // both entries.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// Like the others, pc ignores everything about partDefinition except passing it on. The
    /// method's name plays no part in the result, so renaming it affects only its callers.
    /// </summary>
    internal static IEnumerable<ImportDefinition> pc(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// The result is never an empty sequence and never null from this method itself, since it
    /// always returns a new one-element array.
    /// </summary>
    internal static IEnumerable<ImportDefinition> pd(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// Each call rebuilds both accessor entries, including the two identical "Assembly" structures,
    /// because the literal text is repeated rather than shared through a variable.
    /// </summary>
    internal static IEnumerable<ImportDefinition> pe(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// The "MetadataToken" values are int literals boxed to object. Writing them with an L suffix
    /// would box them as long, changing the type the builders receive.
    /// </summary>
    internal static IEnumerable<ImportDefinition> pf(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// Every string in the nested argument is a compile-time literal, so the data passed does not
    /// depend on configuration, environment or earlier calls.
    /// </summary>
    internal static IEnumerable<ImportDefinition> pg(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// If CreateImportDefinition rejects the data, ph fails the same way for every part, because
    /// the data never varies; only a part-specific problem would fail for some parts and not
    /// others.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ph(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// Two accessors, "0" and "1", are listed for this single import. The method does not check
    /// that they agree with each other beyond the literal text written here.
    /// </summary>
    internal static IEnumerable<ImportDefinition> pi(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
    
    /// <summary>
    /// pj is the last method in this class and matches its siblings in signature, body and result
    /// shape, so any of them can stand in for another with the same partDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> pj(ComposablePartDefinition partDefinition)
    {
        // The outer ImportDefinition[] type fixes the element type, so CreateImportDefinition must
        // return an ImportDefinition or a type derived from it for this line to compile.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664103, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)100664104, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PanelRuntime\\Distribution\\NationalInstruments.PanelRuntime.dll", "TimeStamp", (object)637534776741562510L, "FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null"))))) };
    }
}
