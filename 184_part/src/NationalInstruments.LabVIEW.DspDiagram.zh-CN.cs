/*
 * Builds MEF ImportDefinition lists, one method per part, each describing the imports a composable
 * part declares. Each internal method picks a contract name, an owning assembly with its
 * timestamp, and a metadata token, then calls Import. Import nests this data as alternating
 * name/value arguments through AssemblyInfo and Accessor, and passes the result with the part
 * definition to CachingStub0.CreateImportDefinition. Most methods go through
 * PlatformFrameworkHostImports for a single host import, fz and go build one host import against
 * other assemblies, and gt and gu return three imports each. The class holds only constants, so
 * its methods can be called in any order.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Constants and helpers shared by every import-building method below. The methods take the part
/// definition and read no other state.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// This prefix is joined directly to an assembly name and ".DLL" to form each Location value,
    /// so it needs its trailing backslash.
    /// </summary>
    private const string ReleaseFolder = "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\";
    /// <summary>
    /// Appended to the bare assembly name to form the FullName value. The same version, culture and
    /// key token apply to all four assemblies.
    /// </summary>
    private const string AssemblyIdentitySuffix = ", Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";

    /// <summary>
    /// Import passes each contract name as both ContractName and RequiredTypeIdentity.
    /// </summary>
    private const string CompositionHostContract = "NationalInstruments.Composition.ICompositionHost";
    private const string LocalPaletteSearchProviderContract = "NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette.LocalPaletteSearchProvider";
    private const string TriggerControllerFactoryContract = "NationalInstruments.HelpServer.Triggers.TriggerControllerFactory";
    private const string PaletteControllerContract = "NationalInstruments.Core.PaletteController";
    private const string QuickDropModelContract = "NationalInstruments.Restricted.Search.Plugins.SearchSettings.QuickDropModel";

    /// <summary>
    /// Each assembly name is paired with the timestamp constant that follows it, and every call
    /// site passes that pair together.
    /// </summary>
    private const string MocCommonAssembly = "NationalInstruments.MocCommon";
    private const long MocCommonTimeStamp = 636931167355539218L;
    private const string PlatformFrameworkAssembly = "NationalInstruments.PlatformFramework";
    private const long PlatformFrameworkTimeStamp = 636931167357846747L;
    private const string ViAssembly = "NationalInstruments.VI";
    private const long ViTimeStamp = 636931167361644172L;
    private const string SearchPluginsAssembly = "NationalInstruments.Search.Plugins";
    private const long SearchPluginsTimeStamp = 636931167359115206L;

    /// <summary>
    /// Returns the description of an assembly used inside each accessor. Location is ReleaseFolder
    /// plus the name plus ".DLL", TimeStamp is passed through unchanged, and FullName is the name
    /// plus AssemblyIdentitySuffix.
    /// </summary>
    private static object AssemblyInfo(string assemblyName, long timeStamp)
    {
        return StandardDictionaryGeneratorStub.d("Location", ReleaseFolder + assemblyName + ".DLL", "TimeStamp", timeStamp, "FullName", assemblyName + AssemblyIdentitySuffix);
    }

    /// <summary>
    /// Wraps one metadata token together with the description of the assembly it belongs to.
    /// </summary>
    private static object Accessor(int metadataToken, string assemblyName, long timeStamp)
    {
        return StandardDictionaryGeneratorStub.c("MetadataToken", metadataToken, "Assembly", AssemblyInfo(assemblyName, timeStamp));
    }

    /// <summary>
    /// Accessors holds two entries keyed "0" and "1" with consecutive tokens. For example,
    /// metadataToken 100699047 gives 100699047 and 100699048. Both accessors describe the same
    /// assembly, because the caller passes a single name and timestamp.
    /// </summary>
    private static ImportDefinition Import(ComposablePartDefinition partDefinition, string contractName, string assemblyName, long timeStamp, int metadataToken)
    {
        return CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
            "ContractName", contractName,
            "RequiredTypeIdentity", contractName,
            "Accessors", StandardDictionaryGeneratorStub.c(
                "0", Accessor(metadataToken, assemblyName, timeStamp),
                "1", Accessor(metadataToken + 1, assemblyName, timeStamp))));
    }

    /// <summary>
    /// Covers the common case: a one-element array whose only import is the composition host
    /// contract from PlatformFrameworkAssembly. Callers vary only the token.
    /// </summary>
    private static IEnumerable<ImportDefinition> PlatformFrameworkHostImports(ComposablePartDefinition partDefinition, int metadataToken)
    {
        return new ImportDefinition[] { Import(partDefinition, CompositionHostContract, PlatformFrameworkAssembly, PlatformFrameworkTimeStamp, metadataToken) };
    }

    /// <summary>
    /// Builds the same single host import as PlatformFrameworkHostImports, but against
    /// MocCommonAssembly, so it constructs the array directly.
    /// </summary>
    internal static IEnumerable<ImportDefinition> fz(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] { Import(partDefinition, CompositionHostContract, MocCommonAssembly, MocCommonTimeStamp, 100665686) };
    }

    /// <summary>
    /// Token 100699047 is shared by most methods here. gb, gc and gw use 100695529, and gm, gp, gq
    /// and gs each use a token of their own.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ga(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }

    internal static IEnumerable<ImportDefinition> gb(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100695529);
    }

    internal static IEnumerable<ImportDefinition> gc(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100695529);
    }

    internal static IEnumerable<ImportDefinition> gd(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }

    internal static IEnumerable<ImportDefinition> ge(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }

    internal static IEnumerable<ImportDefinition> gf(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }

    internal static IEnumerable<ImportDefinition> gg(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }

    internal static IEnumerable<ImportDefinition> gh(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }

    internal static IEnumerable<ImportDefinition> gi(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }

    internal static IEnumerable<ImportDefinition> gj(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }

    internal static IEnumerable<ImportDefinition> gk(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }

    internal static IEnumerable<ImportDefinition> gl(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }

    internal static IEnumerable<ImportDefinition> gm(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100679153);
    }

    internal static IEnumerable<ImportDefinition> gn(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }

    /// <summary>
    /// Builds a single host import against ViAssembly, in the same way as fz.
    /// </summary>
    internal static IEnumerable<ImportDefinition> go(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] { Import(partDefinition, CompositionHostContract, ViAssembly, ViTimeStamp, 100663754) };
    }

    internal static IEnumerable<ImportDefinition> gp(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100679238);
    }

    internal static IEnumerable<ImportDefinition> gq(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100677809);
    }

    internal static IEnumerable<ImportDefinition> gr(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }

    internal static IEnumerable<ImportDefinition> gs(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100683909);
    }

    /// <summary>
    /// Returns three imports from SearchPluginsAssembly in a fixed order: the local palette search
    /// provider, the composition host and the trigger controller factory. Their token pairs are
    /// 100663304/100663305, 100663442/100663443 and 100663444/100663445, which do not overlap.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gt(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            Import(partDefinition, LocalPaletteSearchProviderContract, SearchPluginsAssembly, SearchPluginsTimeStamp, 100663304),
            Import(partDefinition, CompositionHostContract, SearchPluginsAssembly, SearchPluginsTimeStamp, 100663442),
            Import(partDefinition, TriggerControllerFactoryContract, SearchPluginsAssembly, SearchPluginsTimeStamp, 100663444)
        };
    }

    /// <summary>
    /// Works like gt but imports the host, the palette controller and the quick-drop model. Its
    /// tokens start at 100663320 and step by two, so the pairs 100663320/100663321,
    /// 100663322/100663323 and 100663324/100663325 stay separate.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gu(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            Import(partDefinition, CompositionHostContract, SearchPluginsAssembly, SearchPluginsTimeStamp, 100663320),
            Import(partDefinition, PaletteControllerContract, SearchPluginsAssembly, SearchPluginsTimeStamp, 100663322),
            Import(partDefinition, QuickDropModelContract, SearchPluginsAssembly, SearchPluginsTimeStamp, 100663324)
        };
    }

    internal static IEnumerable<ImportDefinition> gv(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }

    /// <summary>
    /// Uses the same token as gb and gc, so all three calls produce matching host import
    /// descriptions.
    /// </summary>
    internal static IEnumerable<ImportDefinition> gw(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100695529);
    }

    internal static IEnumerable<ImportDefinition> gx(ComposablePartDefinition partDefinition)
    {
        return PlatformFrameworkHostImports(partDefinition, 100699047);
    }
}

#pragma warning restore 1591
