/*
 * Builds MEF import definitions for a composable part. Six internal methods each pass the part
 * definition and a pair of integer metadata tokens to CreateHostImport. CreateHostImport returns a
 * one-element array describing an import whose contract name and required type identity are both
 * the composition host contract string. Four of the methods pass 100695529 and 100695530, and the
 * other two pass 100699047 and 100699048.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Runtime.CompilerServices;

internal static class ImportsDefinitions0
{
    /// <summary>
    /// Serves as both the ContractName and the RequiredTypeIdentity of every import built here.
    /// </summary>
    private const string CompositionHostContract = "NationalInstruments.Composition.ICompositionHost";
    /// <summary>
    /// The location, timestamp and full name constants are each written into both accessor entries,
    /// so editing one constant changes both entries of every import.
    /// </summary>
    private const string PlatformFrameworkLocation = "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.PlatformFramework.DLL";
    private const long PlatformFrameworkTimeStamp = 636883043590996686L;
    private const string PlatformFrameworkFullName = "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";

    /// <summary>
    /// Passes the pair 100699047 and 100699048, as bw does, so both build their import from
    /// identical inputs.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bt(ComposablePartDefinition partDefinition)
    {
        return CreateHostImport(partDefinition, 100699047, 100699048);
    }

    /// <summary>
    /// bu, bv, bx and bz all pass the pair 100695529 and 100695530.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bu(ComposablePartDefinition partDefinition)
    {
        return CreateHostImport(partDefinition, 100695529, 100695530);
    }

    internal static IEnumerable<ImportDefinition> bv(ComposablePartDefinition partDefinition)
    {
        return CreateHostImport(partDefinition, 100695529, 100695530);
    }

    internal static IEnumerable<ImportDefinition> bw(ComposablePartDefinition partDefinition)
    {
        return CreateHostImport(partDefinition, 100699047, 100699048);
    }

    internal static IEnumerable<ImportDefinition> bx(ComposablePartDefinition partDefinition)
    {
        return CreateHostImport(partDefinition, 100695529, 100695530);
    }

    internal static IEnumerable<ImportDefinition> bz(ComposablePartDefinition partDefinition)
    {
        return CreateHostImport(partDefinition, 100695529, 100695530);
    }

    /// <summary>
    /// Allocates a new single-element array on each call, with the first token stored under
    /// accessor key "0" and the second under key "1". Swapping the arguments swaps which key each
    /// token lands under.
    /// </summary>
    private static ImportDefinition[] CreateHostImport(ComposablePartDefinition partDefinition, int firstAccessorToken, int secondAccessorToken)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
                "ContractName", CompositionHostContract,
                "RequiredTypeIdentity", CompositionHostContract,
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", (object)firstAccessorToken,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", PlatformFrameworkLocation,
                            "TimeStamp", (object)PlatformFrameworkTimeStamp,
                            "FullName", PlatformFrameworkFullName)),
                    "1", StandardDictionaryGeneratorStub.c(
                        "MetadataToken", (object)secondAccessorToken,
                        "Assembly", StandardDictionaryGeneratorStub.d(
                            "Location", PlatformFrameworkLocation,
                            "TimeStamp", (object)PlatformFrameworkTimeStamp,
                            "FullName", PlatformFrameworkFullName)))))
        };
    }
}
