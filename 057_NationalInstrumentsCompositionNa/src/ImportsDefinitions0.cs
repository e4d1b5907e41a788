/*
 * Builds the MEF import lists for composable parts, one method per part. Each method takes a
 * ComposablePartDefinition and passes it, with one or more nested literal descriptions, to
 * CachingStub0.CreateImportDefinition. It returns the results as a new ImportDefinition array.
 * Every description holds a contract name, an identical required type identity and an Accessors
 * entry. That entry's keys "0" and "1" each pair a metadata token with an assembly's location,
 * timestamp and full name. The class has no fields, so the methods share no state, need no call
 * order and build new objects on every call.
 */
#pragma warning disable 1591

namespace NationalInstruments.CompositionNavigationContext
{
    #region Imports
    
    /// <summary>
    /// Import definitions for each cached part.
    /// </summary>
    internal static class ImportsDefinitions0
    {
        /// <summary>
        /// Returns one import for the ICompositionHost contract, using the token pair 100665686 and
        /// 100665687. Its accessor entries name an assembly that no other method in this file uses.
        /// The definition argument is passed on unchanged, so the caller decides which part the
        /// import belongs to.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> fz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100665686, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.MocCommon.DLL", "TimeStamp", 636931158112491503L, "FullName", @"NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100665687, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.MocCommon.DLL", "TimeStamp", 636931158112491503L, "FullName", @"NationalInstruments.MocCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Produces one ICompositionHost import whose two accessor entries name the same assembly,
        /// with tokens 100699047 and 100699048. gd, ge, gf, gg, gh, gi, gj, gk, gl, gn, gr, gv and
        /// gx pass exactly the same literals. These fourteen methods therefore describe the same
        /// import, and editing one alone makes it differ from the rest.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ga(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // The outer description receives three key-value pairs in order: ContractName,
            // RequiredTypeIdentity and Accessors. The contract and type-identity strings are the
            // same text, so a consumer that matches on either one sees the same name. The
            // Accessors keys are the strings "0" and "1", not integers.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Returns one ICompositionHost import with accessor tokens 100695529 and 100695530, a pair
        /// that gc and gw also use. Apart from those tokens, its literals match ga's, including the
        /// assembly named in both accessor entries.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // Each Assembly sub-entry receives Location, TimeStamp and FullName in that order.
            // Both accessor entries here repeat the same three values, so the two entries always
            // point at one assembly.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Passes the same literals as gb: the same contract, the tokens 100695529 and 100695530,
        /// and the same assembly values. Given the same definition, gb and gc hand
        /// CreateImportDefinition identical arguments, and only the method name differs.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // The token under key "1" is one greater than the token under key "0" (100695529 + 1 =
            // 100695530). Checked entry by entry, this plus-one step holds for every accessor pair
            // in the file, including the multi-import methods gt and gu.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Builds exactly what ga builds: one ICompositionHost import with tokens 100699047 and
        /// 100699048, and the same assembly name, location and timestamp in both accessor entries.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // The definition is passed straight to CachingStub0.CreateImportDefinition without any
            // check in this method, so how a null argument is handled depends entirely on that
            // call.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Passes the same literals as ga and gd. Two calls to ge, or one to ge and one to ga, give
        /// separate array instances whose elements are built from equal arguments.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ge(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // An array initializer takes its length from its element count. This single call gives
            // a length-1 array, while gt and gu each list three calls and return length-3 arrays.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Another member of ga's group of fourteen. Its body uses the definition only to pass it
        /// along, so the import's contract and tokens are fixed here and only the owning part
        /// changes from call to call.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // The declared return type is IEnumerable<ImportDefinition>, but the object returned
            // is an array. A caller that casts it back gets a writable array, though each call
            // still receives its own copy.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Matches ga in its single import description. If one part ever needs a different contract
        /// or token pair, editing this method leaves the other thirteen identical methods
        /// unchanged.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // The description nests four levels deep. The outer call holds ContractName,
            // RequiredTypeIdentity and Accessors. Accessors holds "0" and "1". Each of those holds
            // MetadataToken and Assembly, and Assembly holds Location, TimeStamp and FullName.
            // Tracing key "0" here gives MetadataToken 100699047 together with that entry's
            // assembly triple.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Also identical to ga in contract, tokens and assembly values. Its result differs from
        /// ga's only through the definition it is given.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // d is used for the outer description and for each Assembly entry. c is used for the
            // Accessors entry and for each numbered accessor inside it. Keeping that split matters
            // when adding or editing entries, because the arguments are handed to different
            // helpers at each level.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Same single ICompositionHost import as ga, with tokens 100699047 and 100699048 and the
        /// same assembly in both accessor entries.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // The Location and FullName strings are verbatim literals (the @ prefix), so
            // backslashes are taken as written and need no escaping. FullName follows the standard
            // .NET assembly display-name form: name, then Version, Culture and PublicKeyToken
            // separated by commas.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// One more method in ga's group. It passes the same literals as ga and relies on the
        /// definition argument alone to tie the import to its part.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // The accessor entries are listed "0" first and "1" second, each as a string key
            // followed by its nested value. The file never uses a key beyond "1", so every
            // description carries exactly two accessor entries.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Identical to ga in every literal, returning one ICompositionHost import whose accessor
        /// tokens are 100699047 and 100699048.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // The array is created with the explicit element type ImportDefinition, so each value
            // returned by CreateImportDefinition must convert to ImportDefinition for this line to
            // compile.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Same import description as ga. Its contract, tokens and assembly triple are unchanged,
        /// so two parts built with gl and ga import the same contract through the same accessor
        /// tokens.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // The class keeps no field to store results, so every call rebuilds the nested
            // descriptions and the import definitions from the literals again. Repeated calls
            // repeat all of that work.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Returns one ICompositionHost import naming the same assembly as ga. Its token pair,
        /// 100679153 and 100679154, appears in no other method in the file.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // The contract string is the same as in ga's group. For imports from gm and ga, only
            // the tokens and the definition passed in tell the resulting imports apart.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100679153, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100679154, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Passes the same literals as ga, so its import carries tokens 100699047 and 100699048 and
        /// the shared assembly triple.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Returns one ICompositionHost import whose accessor entries name an assembly used only in
        /// this method, with tokens 100663754 and 100663755.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> go(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // Each assembly in this file always appears with the same TimeStamp, FullName and
            // Location triple. This method's triple differs from the one repeated in ga's group,
            // so these values should be copied as a set, not mixed across assemblies.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663754, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.VI.DLL", "TimeStamp", 636931158119295854L, "FullName", @"NationalInstruments.VI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663755, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.VI.DLL", "TimeStamp", 636931158119295854L, "FullName", @"NationalInstruments.VI, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Returns one ICompositionHost import naming the same assembly as ga, but with its own
        /// token pair, 100679238 and 100679239.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // Only the two MetadataToken values set this description apart from ga's. Every other
            // argument, down to the assembly triple in both entries, is textually the same.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100679238, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100679239, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Returns one ICompositionHost import with tokens 100677809 and 100677810, again naming
        /// ga's assembly in both accessor entries.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // MetadataToken values are plain int literals, while TimeStamp values carry the L
            // suffix. The two kinds of value are therefore passed as int and long respectively.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100677809, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100677810, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Identical to ga, with tokens 100699047 and 100699048 and the shared assembly values in
        /// both entries.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // Each accessor entry makes its own call to d with the same assembly arguments, so gr
            // passes the assembly triple twice per call rather than once.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Returns one ICompositionHost import with tokens 100683909 and 100683910. Its accessor
        /// entries name the same assembly as ga's group, gb, gc, gm, gp, gq and gw.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // Apart from the token pair, every argument here is textually the same as in the other
            // methods that name this assembly. Copying one of them and changing only the two
            // tokens reproduces this method's shape.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100683909, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100683910, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Returns three imports: one for LocalPaletteSearchProvider, one for ICompositionHost and
        /// one for TriggerControllerFactory. Every accessor entry in all three names one assembly,
        /// which only gt and gu use in this file.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // Elements keep their source order, so enumeration yields the
            // LocalPaletteSearchProvider import first, ICompositionHost second and
            // TriggerControllerFactory third. The token pairs are 100663304/100663305,
            // 100663442/100663443 and 100663444/100663445, so the last two pairs are adjacent
            // while the first is not.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider", "RequiredTypeIdentity", @"NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663304, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.Search.Plugins.DLL", "TimeStamp", 636931158116174391L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663305, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.Search.Plugins.DLL", "TimeStamp", 636931158116174391L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))), 
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663442, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.Search.Plugins.DLL", "TimeStamp", 636931158116174391L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663443, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.Search.Plugins.DLL", "TimeStamp", 636931158116174391L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))), 
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.HelpServer.Triggers.TriggerControllerFactory", "RequiredTypeIdentity", @"NationalInstruments.HelpServer.Triggers.TriggerControllerFactory", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663444, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.Search.Plugins.DLL", "TimeStamp", 636931158116174391L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663445, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.Search.Plugins.DLL", "TimeStamp", 636931158116174391L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Returns three imports, for ICompositionHost, PaletteController and QuickDropModel. All
        /// their accessor entries name the same assembly as gt's.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // Traced in order, the six tokens are 100663320 and 100663321 for ICompositionHost,
            // 100663322 and 100663323 for PaletteController, and 100663324 and 100663325 for
            // QuickDropModel, an unbroken run. Reordering the elements changes the enumeration
            // order but not which tokens go with which contract.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663320, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.Search.Plugins.DLL", "TimeStamp", 636931158116174391L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663321, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.Search.Plugins.DLL", "TimeStamp", 636931158116174391L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))), 
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Core.PaletteController", "RequiredTypeIdentity", @"NationalInstruments.Core.PaletteController", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663322, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.Search.Plugins.DLL", "TimeStamp", 636931158116174391L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663323, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.Search.Plugins.DLL", "TimeStamp", 636931158116174391L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))), 
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel", "RequiredTypeIdentity", @"NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663324, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.Search.Plugins.DLL", "TimeStamp", 636931158116174391L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663325, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.Search.Plugins.DLL", "TimeStamp", 636931158116174391L, "FullName", @"NationalInstruments.Search.Plugins, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Passes the same literals as ga, giving one ICompositionHost import with tokens 100699047
        /// and 100699048.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // Every value in this expression is a literal, so the description never depends on
            // runtime state. Only the definition argument changes between calls.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// Returns one ICompositionHost import with tokens 100695529 and 100695530, the third
        /// method alongside gb and gc to use that pair.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // gb, gc and gw build the same description for any definition they receive. Two token
            // pairs recur across methods in this file: 100699047/100699048 in ga's group and
            // 100695529/100695530 here.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100695529, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100695530, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }

        /// <summary>
        /// The last member of ga's group, passing the same literals as ga, so its single import
        /// carries tokens 100699047 and 100699048.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> gx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition definition)
        {
#pragma warning disable 612, 618
            // All 29 CreateImportDefinition calls in this file use the same two-argument form,
            // with definition first and the nested description second.
            return new System.ComponentModel.Composition.Primitives.ImportDefinition[] {
                CachingStub0.CreateImportDefinition(definition, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100699047, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100699048, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-fr\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636931158115029545L, "FullName", @"NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
            };
#pragma warning restore 612, 618
        }
    }
#endregion Imports
}
#pragma warning restore 1591
