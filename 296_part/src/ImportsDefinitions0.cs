/*
 * Supplies the imports that a composable part declares, as static factory methods that each wrap
 * one import in a one-element array. Each method passes the caller's part definition to
 * CachingStub0.CreateImportDefinition, together with an argument list of alternating keys and
 * values written with StandardDictionaryGeneratorStub.d and StandardDictionaryGeneratorStub.c. In
 * all 35 methods the ContractName and RequiredTypeIdentity values are the same string. The methods
 * differ only in the Accessors value, which is either two items carrying a MetadataToken and
 * assembly details, or a bare int array of two numbers. The class keeps no state, so the methods
 * can be called in any order and any number of times.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// The class has no fields, so each method's result depends only on its argument and the literals
/// written into it. Because the class is static and internal, these factories can be called only
/// from inside the same assembly and never through an instance.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Returns the single import for the given part. Its Accessors value has two items under the
    /// string keys "0" and "1", with MetadataToken values 100681642 and 100681643. Twenty of the
    /// thirty-five methods in this class use this same token pair with the same assembly details.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gd(ComposablePartDefinition partDefinition)
    {
        // A new one-element array is built on each call, so enumerating the result yields exactly
        // one import. A caller that overwrites the element of one returned array does not change
        // what later calls return. The part definition is passed on without a check, so a null
        // argument reaches CreateImportDefinition unchanged.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Gives CreateImportDefinition the same arguments as gd, literal for literal. The two methods
    /// are separate copies, so editing the tokens or the assembly details in one leaves the other
    /// unchanged.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ge(ComposablePartDefinition partDefinition)
    {
        // Inside each Accessors item, MetadataToken is boxed as an int and TimeStamp is boxed as a
        // long because of the L suffix. Removing that suffix would change the boxed type that
        // travels in the argument list.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Another copy of gd's arguments. At the outer level the keys come in the order ContractName,
    /// RequiredTypeIdentity, Accessors. Inside each item the order is MetadataToken and then
    /// Assembly.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gf(ComposablePartDefinition partDefinition)
    {
        // The argument lists alternate a key string with its value. Adding or dropping a single
        // argument would shift every later value onto the wrong key in that list.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd. Both Accessors items point at the same assembly, with equal Location,
    /// TimeStamp and FullName values, and differ only in the token.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gg(ComposablePartDefinition partDefinition)
    {
        // The item keys are the strings "0" and "1", not the numbers 0 and 1, so the item that
        // follows "1" is the second of the pair.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Differs from gd only in its token pair, 100679623 and 100679624. The methods gm, gp and he
    /// pass this same pair with the same assembly details, so a change meant for all four must be
    /// made four times.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gh(ComposablePartDefinition partDefinition)
    {
        // As in every pair in this class, the second token is the first plus one: 100679623 + 1 =
        // 100679624.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100679623, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100679624, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd. In this library an import's contract name and required type identity
    /// are what exports are matched against, and here both keys carry the same string.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gi(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Here the Accessors value is a plain int array holding 100663714 and 100663715, with no
    /// MetadataToken keys and no assembly entry. gk is the only other method with this shape.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gj(ComposablePartDefinition partDefinition)
    {
        // The int[2] is created fresh on each call. It stands alone as the value after the
        // Accessors key, so no location, timestamp or full name accompanies these two numbers.
        // They still differ by one: 100663714 + 1 = 100663715.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[2]{ 100663714, 100663715 }))
        };
    }

    /// <summary>
    /// Same shape as gj, with the pair 100663744 and 100663745, which again differ by one. The
    /// ContractName and RequiredTypeIdentity values match those of every other method in the class.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gk(ComposablePartDefinition partDefinition)
    {
        // Only the two numbers in this array separate gk's import from gj's. Swapping the array
        // for the nested item form would make this method match the rest of the class.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[2]{ 100663744, 100663745 }))
        };
    }

    /// <summary>
    /// Same arguments as gd, with the 100681642 and 100681643 pair.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gl(ComposablePartDefinition partDefinition)
    {
        // Each call builds the Assembly argument list twice, once per item. Both times it uses the
        // keys Location, TimeStamp and FullName in that order, with equal values, so an assembly
        // change has to be made in both places.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gh, using the pair 100679623 and 100679624 with the same assembly details
    /// as most methods here.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gm(ComposablePartDefinition partDefinition)
    {
        // Only the two MetadataToken literals distinguish this call from gd's. The ContractName,
        // RequiredTypeIdentity and Assembly values are the same.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100679623, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100679624, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// The only method with the pair 100709711 and 100709712. No other method shares its Accessors
    /// value, so edits here affect this import alone.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gn(ComposablePartDefinition partDefinition)
    {
        // A token change has to be made in both items to keep the second equal to the first plus
        // one. For example, 100709711 + 1 = 100709712, as in every pair in the class.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100709711, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100709712, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd. It is an independent copy, so it stays as it is when gd is edited.
    /// </summary>
    internal static IEnumerable<ImportDefinition> go(ComposablePartDefinition partDefinition)
    {
        // The Location values are regular string literals, so each doubled backslash is one
        // backslash in the value. Turning them into verbatim literals would mean halving the
        // backslashes.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gh and gm, with tokens 100679623 and 100679624.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gp(ComposablePartDefinition partDefinition)
    {
        // The outer list and each Assembly list are written with d, while the Accessors container
        // and each item are written with c. Moving an argument list from one call to the other
        // changes which member receives it.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100679623, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100679624, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd, with the 100681642 and 100681643 pair and the shared assembly details.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gq(ComposablePartDefinition partDefinition)
    {
        // The whole argument tree is evaluated anew on each call before CreateImportDefinition
        // runs. The innermost Assembly lists are evaluated first, then the items, then Accessors,
        // then the outer list.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gr(ComposablePartDefinition partDefinition)
    {
        // Each token literal is cast to object so that it can sit in the same argument list as the
        // string keys. The cast boxes the int value and does not change the number.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd. Like the other copies it returns an array of length one, never an
    /// empty one.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gs(ComposablePartDefinition partDefinition)
    {
        // The FullName value is the same in both items, so the two accessor tokens here are tied
        // to the same assembly identity.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd, with tokens 100681642 and 100681643.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gt(ComposablePartDefinition partDefinition)
    {
        // Replacing this nested Accessors value with a bare int array, as gj and gk use, would
        // drop the Assembly entries that this method otherwise supplies.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gu(ComposablePartDefinition partDefinition)
    {
        // The TimeStamp literal is the same long value in both items, and it is the same as in
        // every method that references this assembly location.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd, using the most common token pair.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gv(ComposablePartDefinition partDefinition)
    {
        // The ContractName and RequiredTypeIdentity strings have to stay equal to each other and
        // to those in the other methods if this import is to keep asking for the same contract as
        // the rest.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gw(ComposablePartDefinition partDefinition)
    {
        // Nothing in the call depends on partDefinition apart from its being passed through, so
        // each part definition receives the same import description.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd, the last copy in the run that starts at gq.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gx(ComposablePartDefinition partDefinition)
    {
        // The tokens are held as plain int literals, so a value above int.MaxValue would fail to
        // compile in this position instead of being boxed as a larger type.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Uses the pair 100684689 and 100684690, which hb shares with the same assembly details. The
    /// pair differs by one: 100684689 + 1 = 100684690.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gy(ComposablePartDefinition partDefinition)
    {
        // Only the two MetadataToken literals separate this call from gd's. Every other key and
        // value is the same.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100684689, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100684690, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Uses the pair 100687347 and 100687348, which hc also passes. The second is again the first
    /// plus one.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gz(ComposablePartDefinition partDefinition)
    {
        // Apart from the token pair, the arguments match gd's, including the Assembly location,
        // timestamp and full name.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100687347, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100687348, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd, with tokens 100681642 and 100681643.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ha(ComposablePartDefinition partDefinition)
    {
        // Returns a fresh array of one element, like every method here, so callers that gather
        // imports from several of these methods get one entry per call.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gy, with tokens 100684689 and 100684690. Keeping the two methods in step
    /// means editing both.
    /// </summary>
    internal static IEnumerable<ImportDefinition> hb(ComposablePartDefinition partDefinition)
    {
        // The item under key "1" carries 100684690, one more than the item under key "0".
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100684689, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100684690, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gz, with tokens 100687347 and 100687348.
    /// </summary>
    internal static IEnumerable<ImportDefinition> hc(ComposablePartDefinition partDefinition)
    {
        // The shared ContractName and RequiredTypeIdentity values come first, and Accessors comes
        // last in the outer list.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100687347, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100687348, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd.
    /// </summary>
    internal static IEnumerable<ImportDefinition> hd(ComposablePartDefinition partDefinition)
    {
        // The two items are built with the same three Assembly keys, so each item carries its own
        // copy of the location, timestamp and full name and does not refer to the other.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gh, gm and gp, with tokens 100679623 and 100679624.
    /// </summary>
    internal static IEnumerable<ImportDefinition> he(ComposablePartDefinition partDefinition)
    {
        // The item keys "0" and "1" and their order match every other nested Accessors value in
        // the class.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100679623, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100679624, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Uses tokens 100672425 and 100672426 together with a different assembly entry. Its Location,
    /// its TimeStamp of 637334587067695220 and its FullName all differ from those in the methods
    /// before it. hg, hi and hj pass the same arguments.
    /// </summary>
    internal static IEnumerable<ImportDefinition> hf(ComposablePartDefinition partDefinition)
    {
        // Both items here name this second assembly. A token edit therefore has to keep this
        // assembly's details, not the one most other methods use.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100672425, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\Compiler\\Distribution\\NationalInstruments.Compiler.dll", "TimeStamp", (object) 637334587067695220L, "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100672426, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\Compiler\\Distribution\\NationalInstruments.Compiler.dll", "TimeStamp", (object) 637334587067695220L, "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as hf, with the pair 100672425 and 100672426 and the second assembly's
    /// details.
    /// </summary>
    internal static IEnumerable<ImportDefinition> hg(ComposablePartDefinition partDefinition)
    {
        // The second token is the first plus one: 100672425 + 1 = 100672426, which matches the
        // rule kept by every pair in the class.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100672425, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\Compiler\\Distribution\\NationalInstruments.Compiler.dll", "TimeStamp", (object) 637334587067695220L, "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100672426, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\Compiler\\Distribution\\NationalInstruments.Compiler.dll", "TimeStamp", (object) 637334587067695220L, "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd, with the first assembly's details and tokens 100681642 and 100681643.
    /// </summary>
    internal static IEnumerable<ImportDefinition> hh(ComposablePartDefinition partDefinition)
    {
        // The TimeStamp here is 637334586879412330, which differs from the one in hf, hg, hi and
        // hj. The two assembly entries are told apart by Location, TimeStamp and FullName
        // together.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as hf and hg, using the second assembly entry.
    /// </summary>
    internal static IEnumerable<ImportDefinition> hi(ComposablePartDefinition partDefinition)
    {
        // Both Assembly lists in this call carry the TimeStamp 637334587067695220, boxed as a
        // long.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100672425, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\Compiler\\Distribution\\NationalInstruments.Compiler.dll", "TimeStamp", (object) 637334587067695220L, "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100672426, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\Compiler\\Distribution\\NationalInstruments.Compiler.dll", "TimeStamp", (object) 637334587067695220L, "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as hf, the last of the four methods that reference the second assembly.
    /// </summary>
    internal static IEnumerable<ImportDefinition> hj(ComposablePartDefinition partDefinition)
    {
        // The contract keys match the rest of the class, so only the Accessors subtree marks this
        // import as different from gd's.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100672425, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\Compiler\\Distribution\\NationalInstruments.Compiler.dll", "TimeStamp", (object) 637334587067695220L, "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100672426, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\Compiler\\Distribution\\NationalInstruments.Compiler.dll", "TimeStamp", (object) 637334587067695220L, "FullName", "NationalInstruments.Compiler, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd, with the 100681642 and 100681643 pair.
    /// </summary>
    internal static IEnumerable<ImportDefinition> hk(ComposablePartDefinition partDefinition)
    {
        // Like the other nested forms, this call passes the Accessors value as a c list with two
        // items and not as an int array.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }

    /// <summary>
    /// Same arguments as gd. It is the last of the twenty methods that share that token pair and
    /// assembly.
    /// </summary>
    internal static IEnumerable<ImportDefinition> hl(ComposablePartDefinition partDefinition)
    {
        // Returns a new one-element array built around this call's single import, so the result
        // never aliases an array returned by an earlier call.
        return new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681642, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100681643, "Assembly", StandardDictionaryGeneratorStub.d("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\PlatformFramework\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object) 637334586879412330L, "FullName", "NationalInstruments.PlatformFramework, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null")))))
        };
    }
}
