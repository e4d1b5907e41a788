/*
 * Holds three factory delegates that turn metadata dictionaries into composition export, import
 * and part definitions, and also supplies catalog metadata, a catalog identifier and an index from
 * contract name to part-building function pointers. The factory fields start null, so they must be
 * assigned before any Create method runs; each Create method invokes its field directly and throws
 * NullReferenceException otherwise. PartDefinitions0 passes export and import functions from
 * ExportsDefinitions0 and ImportsDefinitions0 as raw pointers, and CreatePartDefinition turns
 * those pointers back into delegates before calling PartDefinitionFactory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

public static class CachingStub0 
{
    /// <summary>
    /// Called with the owning part and a dictionary holding ContractName, Metadata and Accessors
    /// entries, as built in ExportsDefinitions0.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;
    
    /// <summary>
    /// Same shape as the export factory; ImportsDefinitions0 supplies ContractName,
    /// RequiredTypeIdentity and a nested Accessors dictionary.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;
    
    /// <summary>
    /// Receives part metadata plus two functions that produce the part's imports and exports from
    /// the part itself; either function is null when the matching pointer was zero.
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
    /// A zero pointer becomes a null delegate, so FeedbackUploaderPart, which has no imports,
    /// passes null for its imports function. A non-zero pointer must point to a static method with
    /// exactly the matching signature, because the lambda casts it back and calls it with no check.
    /// Each wrapper calls through the pointer only when the delegate itself is invoked, passing
    /// along whatever part it is given.
    /// </summary>
    internal static unsafe ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, System.IntPtr importsFactory, System.IntPtr exportsFactory)
    {
        return PartDefinitionFactory(metadata, (importsFactory == System.IntPtr.Zero) ? null : new Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)importsFactory)(part)), (exportsFactory == System.IntPtr.Zero) ? null : new Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)exportsFactory)(part)));
    }
    /// <summary>
    /// Returns two entries: an Assembly dictionary giving the source assembly's location, timestamp
    /// and full name, and the catalog type, CachedAssemblyCatalog.
    /// </summary>
    public static IDictionary<string, object> GetCatalogMetadata()
    {
        return StandardDictionaryGeneratorStub.Create2("Assembly", StandardDictionaryGeneratorStub.Create3("Location", "C:\\Builds\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.UsageDataLogging.dll", "TimeStamp", 636725551887128110L, "FullName", "NationalInstruments.UsageDataLogging, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(CachedAssemblyCatalog));
    }
    /// <summary>
    /// Each contract name maps to a one-element array holding a pointer to a parameterless
    /// PartDefinitions0 method, so a caller must cast each pointer back to
    /// delegate*&lt;ComposablePartDefinition&gt; before calling it. A new dictionary is built on
    /// every call.
    /// </summary>
    public static unsafe IDictionary<string, IEnumerable<System.IntPtr>> GetCatalogIndex()
    {
        var index = new Dictionary<string, IEnumerable<System.IntPtr>>();
        index.Add("NationalInstruments.UsageDataLogging.IFeedbackUploader", new System.IntPtr[] { (System.IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.FeedbackUploaderPart) });
        index.Add("NationalInstruments.Shell.IShellWindowInitializer", new System.IntPtr[] { (System.IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ShellWindowInitializerPart) });
        index.Add("NationalInstruments.Shell.IUserPreferencesProvider", new System.IntPtr[] { (System.IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.UserPreferencesProviderPart) });
        index.Add("NationalInstruments.UsageDataLogging.ILicenseCompliance", new System.IntPtr[] { (System.IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.LicenseCompliancePart) });
        index.Add("NationalInstruments.UsageDataLogging.IUsageDataLogging", new System.IntPtr[] { (System.IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.UsageDataLoggingPart) });
        index.Add("NationalInstruments.Shell.IPushCommandContent", new System.IntPtr[] { (System.IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.PushCommandContentPart) });
        return index;
    }
    /// <summary>
    /// Returns the same constant as EntryPoint.GetRootStub.
    /// </summary>
    public static string GetCatalogIdentifier()
    {
        return "0";
    }
}
