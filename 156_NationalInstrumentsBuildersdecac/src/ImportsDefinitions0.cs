/*
 * Supplies precomputed import definitions for composable parts. Each internal static method takes
 * the ComposablePartDefinition that owns the import and returns a one-element array. That array's
 * single ImportDefinition is built by CachingStub0.CreateImportDefinition from a nested set of
 * literal values. The class has no fields or shared state, so the methods can be called in any
 * order and any number of times, and each call allocates a new array. Most methods describe an
 * import through an Accessors entry that pairs two metadata tokens with an assembly descriptor; cb
 * instead describes a constructor parameter import.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;

// this file contains the definitions for all ImportDefinitions that are cached for a application/set of catalogs.
namespace NationalInstruments.Builders.de.cache
{
    
	/// <summary>
	/// Kept static with no members besides the methods below, so nothing is remembered between
	/// calls and the only per-call input is the part definition passed in.
	/// </summary>
	internal static class ImportsDefinitions0
    {
        /// <summary>
        /// Returns the accessor variant built on the token pair 100682655 and 100682656; bz and cf
        /// return exactly the same literals, so an edit here must be repeated in both to keep them
        /// alike.
        /// </summary>
        internal static IEnumerable<ImportDefinition> bv(ComposablePartDefinition partDefinition)
        {
            // The arguments alternate key and value. ContractName and RequiredTypeIdentity carry
            // the same type name, and Accessors holds entries keyed "0" and "1", each with its own
            // MetadataToken and a full copy of the assembly descriptor (Location, TimeStamp as a
            // long, FullName). The (object) casts box the int and long literals to object.
            return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
        }
        /// <summary>
        /// Same shape as bv but built on the token pair 100686053 and 100686054; bx, ca, cc, cd and
        /// ce return exactly the same literals as this method.
        /// </summary>
        internal static IEnumerable<ImportDefinition> bw(ComposablePartDefinition partDefinition)
        {
            // The two accessor tokens differ by one (100686053 and 100686054), while the assembly
            // descriptor repeated under each is identical, so entries "0" and "1" differ only in
            // MetadataToken.
            return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
        }
        /// <summary>
        /// Returns a definition equal in every literal to bw's; the part definition passed in is
        /// the only input that differs between the two results.
        /// </summary>
        internal static IEnumerable<ImportDefinition> bx(ComposablePartDefinition partDefinition)
        {
            // Location and FullName are repeated verbatim inside both accessor entries rather than
            // shared, so each entry carries its own complete assembly descriptor.
            return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
        }
        /// <summary>
        /// Returns the 100682655/100682656 variant again, with the same literals as bv and cf.
        /// </summary>
        internal static IEnumerable<ImportDefinition> bz(ComposablePartDefinition partDefinition)
        {
            // The single import is wrapped in an array because the return type is a sequence of
            // ImportDefinition; enumerating the result yields exactly one element.
            return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
        }
        /// <summary>
        /// Returns the 100686053/100686054 variant, identical in literals to bw, bx, cc, cd and ce.
        /// </summary>
        internal static IEnumerable<ImportDefinition> ca(ComposablePartDefinition partDefinition)
        {
            // The nesting here, as in every accessor variant, is d at the outer level, c for
            // Accessors, c for each numbered entry and d again for Assembly; a new key must be
            // added at the matching level.
            return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
        }
        /// <summary>
        /// Unlike every other method in this class, the import described here is supplied through a
        /// constructor parameter rather than through accessors.
        /// </summary>
        internal static IEnumerable<ImportDefinition> cb(ComposablePartDefinition partDefinition)
        {
            // Uses the e call with an extra ImportType key set to "Parameter". The Parameter entry
            // holds ParameterPosition 0 and a ParameterConstructor token, and this dictionary has
            // no Accessors or assembly descriptor at all.
            return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c("ParameterPosition", (object) 0, "ParameterConstructor", (object) 100663573)))};
        }
        /// <summary>
        /// Returns the 100686053/100686054 accessor variant; its literals match bw's.
        /// </summary>
        internal static IEnumerable<ImportDefinition> cc(ComposablePartDefinition partDefinition)
        {
            // Both accessor entries name the same assembly by Location, TimeStamp and FullName, so
            // the pair of tokens is read against one assembly.
            return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
        }
        /// <summary>
        /// Another copy of the 100686053/100686054 variant, returned for whichever part definition
        /// the caller supplies.
        /// </summary>
        internal static IEnumerable<ImportDefinition> cd(ComposablePartDefinition partDefinition)
        {
            // Each call builds a new array, so two results from this method are distinct array
            // instances even though their contents come from the same literals.
            return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
        }
        /// <summary>
        /// Returns the 100686053/100686054 variant once more, with literals identical to bw, bx,
        /// ca, cc and cd.
        /// </summary>
        internal static IEnumerable<ImportDefinition> ce(ComposablePartDefinition partDefinition)
        {
            // Changing the assembly descriptor or tokens here without changing bw, bx, ca, cc and
            // cd would tie the same accessor tokens to different descriptors across methods.
            return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100686053, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100686054, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
        }
        /// <summary>
        /// Returns the third copy of the 100682655/100682656 variant, alongside bv and bz.
        /// </summary>
        internal static IEnumerable<ImportDefinition> cf(ComposablePartDefinition partDefinition)
        {
            // The literals match bv and bz entry for entry, including both accessor keys "0" and
            // "1" and the repeated assembly descriptor under each.
            return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100682655, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object) 100682656, "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object) 636754264449847543L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
        }
	}
}
