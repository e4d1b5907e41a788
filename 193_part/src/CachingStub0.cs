/*
 * Connects cached MEF part descriptions to the code that builds real definitions. Three static
 * factory delegates, assigned from outside, turn metadata dictionaries into export, import and
 * part definitions. GetCatalogIndex maps each contract name to a pointer into PartDefinitions0,
 * and calling that pointer leads to CreatePartDefinition. The import and export builders it wraps
 * call back into CreateImportDefinition and CreateExportDefinition, so all three factories must be
 * set before any part is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.Hosting;

public static class CachingStub0
{
    /// <summary>
    /// Must be set before any export builder runs; CreateExportDefinition invokes it directly, so a
    /// null value throws NullReferenceException.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;

    public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;

    /// <summary>
    /// Receives the part metadata plus lazy import and export builders, either of which may be
    /// null.
    /// </summary>
    public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

    internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata)
    {
        return ExportDefinitionFactory(part, metadata);
    }

    internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata)
    {
        return ImportDefinitionFactory(part, metadata);
    }

    /// <summary>
    /// A zero pointer becomes a null delegate. Otherwise the lambda calls the pointer on every
    /// invocation, so the import or export list is rebuilt each time rather than cached here.
    /// </summary>
    internal static unsafe ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr importsFactory, IntPtr exportsFactory)
    {
        return PartDefinitionFactory(metadata, (importsFactory != IntPtr.Zero) ? (Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)importsFactory)(part)) : null, (exportsFactory != IntPtr.Zero) ? (Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)exportsFactory)(part)) : null);
    }

    /// <summary>
    /// Builds a fresh dictionary on each call: an Assembly entry holding location, timestamp and
    /// full name, and a catalog-type entry set to the CachedAssemblyCatalog type.
    /// </summary>
    public static IDictionary<string, object> GetCatalogMetadata()
    {
        return StandardDictionaryGeneratorStub.Create2("Assembly", StandardDictionaryGeneratorStub.Create3("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.TestPanel.DLL", "TimeStamp", 636728970492347012L, "FullName", "NationalInstruments.TestPanel, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog));
    }

    public static unsafe IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
    {
        // Each key equals the ContractName exported by the part its pointer builds; for example,
        // part l exports the second key. A lookup by contract therefore reaches its one producing
        // part.
        var result = new Dictionary<string, IEnumerable<IntPtr>>();
        result.Add("NationalInstruments.TestPanel.Design.TestPanelDocument", (new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.k) }));
        result.Add("NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", (new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.l) }));
        result.Add("NationalInstruments.Shell.IPushCommandContent", (new IntPtr[] { (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.m) }));
        return result;
    }

    /// <summary>
    /// Same string that EntryPoint.GetRootStub returns.
    /// </summary>
    public static string GetCatalogIdentifier()
    {
        return "0";
    }
}
