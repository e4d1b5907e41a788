/*
 * Holds the factory delegates and catalog data a MEF host uses to build part definitions. The
 * three static Func fields must be assigned before any Create method runs, because each Create
 * method calls its field directly and a null field throws NullReferenceException. GetCatalogIndex
 * maps contract names to raw pointers to the creators in PartDefinitions0. Those creators call
 * CreatePartDefinition, whose exports provider in turn calls CreateExportDefinition.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;

public static class CachingStub0
{
    internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata) { return ExportDefinitionFactory(part, metadata); }
    internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition part, IDictionary<string, object> metadata) { return ImportDefinitionFactory(part, metadata); }
    /// <summary>
    /// A zero pointer becomes a null Func, so the factory receives no imports or exports provider.
    /// A non-zero pointer is cast back to a function pointer of the stated signature and called
    /// each time the wrapping lambda runs.
    /// </summary>
    internal static unsafe ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr importsProvider, IntPtr exportsProvider) { return PartDefinitionFactory(metadata, importsProvider != IntPtr.Zero ? (part) => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(void*)importsProvider)(part) : (Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>)null, exportsProvider != IntPtr.Zero ? (part) => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(void*)exportsProvider)(part) : (Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>)null); }
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;

    public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;

    public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

    public static IDictionary<string, object> GetCatalogMetadata()
    {
      // The Assembly entry is itself a dictionary of Location, TimeStamp (a boxed long) and
      // FullName, and the catalog type entry holds a Type rather than a string.
      return StandardDictionaryGeneratorStub.Create2("Assembly", StandardDictionaryGeneratorStub.Create3("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\7.1\\objects\\meas_satellite\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.HierarchyViewer.DLL", "TimeStamp", (object)637037385386873462L, "FullName", "NationalInstruments.HierarchyViewer, Version=7.0.0.0, Culture=neutral, PublicKeyToken=null"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog));
    }

    public static unsafe IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
    {
        Dictionary<string, IEnumerable<IntPtr>> index = new Dictionary<string, IEnumerable<IntPtr>>();
        // Each value is a one-element array holding the address of a parameterless creator, which
        // a reader must cast back to delegate*<ComposablePartDefinition> to call. Add throws on a
        // repeated contract name.
        index.Add("NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.CreateFeatureTogglesProviderPart });
        index.Add("NationalInstruments.Shell.IProvideViewModels", new IntPtr[] { (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.CreateViewModelsProviderPart });
        return index;
    }
    public static string GetCatalogIdentifier() { return "0"; }
}
