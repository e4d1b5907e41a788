/*
 * Builds MEF import definitions for composable parts. Each of the ten static methods takes a
 * ComposablePartDefinition and returns a new one-element array. That array holds the
 * ImportDefinition that CachingStub0.CreateImportDefinition yields for the part and a fixed,
 * nested set of arguments. Every argument set names ICompositionHost as both the contract and the
 * required type identity. Nine methods then describe the import through two accessor entries, "0"
 * and "1", and one describes it as a constructor parameter. The methods share no state and call
 * none of each other, so they can be called in any order and any number of times.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Holds only static methods of one shape, taking a ComposablePartDefinition and returning
/// IEnumerable&lt;ImportDefinition&gt;, so any of them fits a delegate of that signature; the
/// import data each returns is written into its code.
/// </summary>
internal static class ImportsDefinitions0 {
    /// <summary>
    /// Returns one ICompositionHost import whose accessor entries carry MetadataToken 100682655
    /// under "0" and 100682656 under "1", both with the same assembly location, timestamp and full
    /// name; bz and cf carry the same token pair.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bv(ComposablePartDefinition @as) {
        // A new array is created on each call and always has exactly one element; the part
        // definition is passed on unchanged as the first argument with no null check here, and the
        // @ prefix only lets the keyword as serve as the parameter name.
        return new ImportDefinition[] {
                        CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")))))};
    }
    
    /// <summary>
    /// Same shape as bv but with the token pair 100686053 and 100686054; bx, ca, cc, cd and ce
    /// carry exactly these arguments too, so editing one of the six leaves the other five as they
    /// are.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bw(ComposablePartDefinition @as) {
        // The arguments alternate between a quoted name and its value: the outer d call carries
        // ContractName, RequiredTypeIdentity and Accessors, Accessors wraps a c call keyed "0" and
        // "1", each of those wraps a c call with MetadataToken and Assembly, and Assembly is a d
        // call with Location, TimeStamp and FullName.
        return new ImportDefinition[] {
                        CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")))))};
    }
    
    /// <summary>
    /// Identical in every argument to bw, including tokens 100686053 and 100686054; a change meant
    /// for all parts using this pair must be repeated in each of the six methods that hold it.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bx(ComposablePartDefinition @as) {
        // The FullName value is joined from two literals with +, which the compiler folds into one
        // constant, so the line break does not alter the string.
        return new ImportDefinition[] {
                        CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")))))};
    }
    
    /// <summary>
    /// Carries the same arguments as bv, tokens 100682655 and 100682656; across the nine
    /// accessor-based methods, which of the two token pairs a method holds is the only difference.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bz(ComposablePartDefinition @as) {
        // Both accessor entries repeat the same assembly location, timestamp and full name, so an
        // assembly change touches two places per method and eighteen across the class.
        return new ImportDefinition[] {
                        CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")))))};
    }
    
    /// <summary>
    /// Another copy of the bw arguments; only the method name sets it apart, so bw, bx, ca, cc, cd
    /// and ce pass equal arguments to CreateImportDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ca(ComposablePartDefinition @as) {
        return new ImportDefinition[] {
                        CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")))))};
    }
    
    /// <summary>
    /// The only method that calls e instead of d and the only one without Accessors: after the
    /// contract and type identity it adds ImportType set to "Parameter" and a Parameter entry
    /// holding ParameterPosition 0 and ParameterConstructor 100663573.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cb(ComposablePartDefinition @as) {
        // Here e receives eight arguments where d receives six in the other methods, the extra
        // pair being ImportType and its value.
        return new ImportDefinition[] {
                        CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c("ParameterPosition", 0, "ParameterConstructor", 100663573)))};
    }
    
    /// <summary>
    /// Returns the same accessor description as bw, with tokens 100686053 and 100686054 and the
    /// shared assembly entries.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cc(ComposablePartDefinition @as) {
        return new ImportDefinition[] {
                        CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")))))};
    }
    
    /// <summary>
    /// Same arguments as bw and cc; because each call builds its own array, a caller that alters
    /// the returned collection affects only that call's result.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cd(ComposablePartDefinition @as) {
        return new ImportDefinition[] {
                        CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")))))};
    }
    
    /// <summary>
    /// Last of the six methods with the 100686053 and 100686054 pair; the part definition is only
    /// passed on, so results for different parts can differ only through what
    /// CachingStub0.CreateImportDefinition does with it.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ce(ComposablePartDefinition @as) {
        return new ImportDefinition[] {
                        CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")))))};
    }
    
    /// <summary>
    /// Third method with tokens 100682655 and 100682656, after bv and bz, with arguments equal to
    /// theirs down to the assembly timestamp and full name.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cf(ComposablePartDefinition @as) {
        // As everywhere in this class, the declared return type promises only enumeration even
        // though the object is an array of length one.
        return new ImportDefinition[] {
                        CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"C:\Builds\Binaries\WPF\Assemblies\Distribution\NationalInstruments.PlatformFramework.dll", "TimeStamp", 636788874088524550L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral," +
                                    " PublicKeyToken=2eaa5af0834e221d")))))};
    }
}
