/*
 * Turns cached part data into composition definitions. Three public factory delegates, set from
 * outside, turn metadata dictionaries into export, import and part definitions, and the internal
 * Create methods forward to them. CreatePartDefinition also takes raw function pointers from
 * PartDefinitions0 and wraps them as Func callbacks. GetCatalogIndex maps contract names to
 * pointers to the PartDefinitions0 builder methods, so a caller can pick a builder by contract
 * name and call it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;

public static class CachingStub0
{
    /// <summary>
    /// All three factories start null. They must be set before any Create method runs, or the
    /// Invoke call throws a NullReferenceException.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;
    public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

    internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata)
    {
        return ExportDefinitionFactory.Invoke(part, metadata);
    }

    internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata)
    {
        return ImportDefinitionFactory.Invoke(part, metadata);
    }

    internal static unsafe ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr imports, IntPtr exports)
    {
        // A zero pointer becomes a null Func, so the factory sees null imports for the parts built
        // by PartDefinitions0.k through n, which pass IntPtr.Zero. A non-zero pointer is cast back
        // to the same delegate* signature it was stored with and is called inside the lambda, so
        // it runs only when the factory invokes the Func.
        return PartDefinitionFactory.Invoke(metadata,
            imports != IntPtr.Zero ? new Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(void*)imports)(part)) : null,
            exports != IntPtr.Zero ? new Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(void*)exports)(part)) : null);
    }

    public static IDictionary<string, object> GetCatalogMetadata()
    {
        // Describes the catalog's source assembly by location, timestamp and full name, and names
        // the cached catalog type under a separate key.
        return StandardDictionaryGeneratorStub.Create2("Assembly", StandardDictionaryGeneratorStub.Create3("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Libraries\\RemoteNativeTarget.SystemDesign\\Distribution\\NationalInstruments.RemoteNativeTarget.SystemDesign.dll", "TimeStamp", 637334588461932200L, "FullName", "NationalInstruments.RemoteNativeTarget.SystemDesign, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
    }

    public static unsafe IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
    {
        var index = new Dictionary<string, IEnumerable<IntPtr>>();
        // Each contract maps to a one-element array holding the address of a parameterless
        // PartDefinitions0 method. A caller must cast it back to
        // delegate*<ComposablePartDefinition> before calling it.
        index.Add("NationalInstruments.SourceModel.IProcessServiceBuilder", new IntPtr[]{(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.k});
        index.Add("NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new IntPtr[]{(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.l});
        index.Add("NationalInstruments.SourceModel.Kind", new IntPtr[]{(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.m});
        index.Add("NationalInstruments.SourceModel.SymbolsExport", new IntPtr[]{(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.n});
        index.Add("NationalInstruments.DynamicProperties.INamespaceSchema", new IntPtr[]{(IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.o});
        return index;
    }

    public static string GetCatalogIdentifier()
    {
        return "0";
    }
}
