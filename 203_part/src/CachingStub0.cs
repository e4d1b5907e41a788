/*
 * Supplies a cached composition catalog with its metadata, an index from contract names to part
 * methods, and helpers that turn metadata dictionaries into import, export and part definitions.
 * The helpers only forward to three public factory fields, so those must be assigned before any
 * Create helper runs. GetCatalogIndex stores the addresses of part methods as IntPtr values. Each
 * part method calls CreatePartDefinition, which wraps its import and export method addresses back
 * into delegates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static class CachingStub0
{
    /// <summary>
    /// CreateExportDefinition invokes this field directly, so an unassigned field makes that call
    /// throw NullReferenceException; the same holds for the two fields below.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;
    /// <summary>
    /// Receives the part metadata plus an imports delegate and an exports delegate, either of which
    /// may be null when the part declares none.
    /// </summary>
    public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

    internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition definition, IDictionary<string, object> metadata)
    {
        return ExportDefinitionFactory(definition, metadata);
    }

    internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition definition, IDictionary<string, object> metadata)
    {
        return ImportDefinitionFactory(definition, metadata);
    }

    /// <summary>
    /// A zero pointer becomes null. Otherwise the lambda captures the pointer and casts it to a
    /// managed function pointer, so the target must be a static method with exactly this signature.
    /// That method runs only when the delegate is invoked.
    /// </summary>
    internal static unsafe ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr importsStaticMethodPtr, IntPtr exportsStaticMethodPtr)
    {
        return PartDefinitionFactory(metadata, ((importsStaticMethodPtr != IntPtr.Zero) ? ((Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(void*)importsStaticMethodPtr)(part))) : null), ((exportsStaticMethodPtr != IntPtr.Zero) ? ((Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(void*)exportsStaticMethodPtr)(part))) : null));
    }

    public static IDictionary<string, object> GetCatalogMetadata()
    {
        // Builds new dictionaries on each call. The Assembly entry nests the location, a long
        // TimeStamp and the full name, and the catalog-type key holds a Type object rather than a
        // string.
        IDictionary<string, object> b = StandardDictionaryGeneratorStub.Create2("Assembly", StandardDictionaryGeneratorStub.Create3("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-ja\win32U\allproc\mscs-14.0\release\NationalInstruments.Core.DLL", "TimeStamp", 636754268466632165L, "FullName", "NationalInstruments.Core, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
        return b;
    }

    public static unsafe IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
    {
        // Taking a method's address does not call it.
        IntPtr converterPart = (IntPtr)(delegate*<ComposablePartDefinition>)&PartDefinitions0.k;
        IntPtr featureTogglesPart = (IntPtr)(delegate*<ComposablePartDefinition>)&PartDefinitions0.l;
        IntPtr compositionHostPart = (IntPtr)(delegate*<ComposablePartDefinition>)&PartDefinitions0.m;
        IntPtr compositionHostManagerPart = (IntPtr)(delegate*<ComposablePartDefinition>)&PartDefinitions0.n;
        IntPtr eventLogPart = (IntPtr)(delegate*<ComposablePartDefinition>)&PartDefinitions0.o;
        IntPtr eventSourcePart = (IntPtr)(delegate*<ComposablePartDefinition>)&PartDefinitions0.p;
        IntPtr activityManagerPart = (IntPtr)(delegate*<ComposablePartDefinition>)&PartDefinitions0.q;
        IntPtr deferralManagerPart = (IntPtr)(delegate*<ComposablePartDefinition>)&PartDefinitions0.r;
        IntPtr taskSchedulerPart = (IntPtr)(delegate*<ComposablePartDefinition>)&PartDefinitions0.s;

        // Each contract maps to a one-element list. Parts m and q each appear under two contracts,
        // matching the two exports each of them declares.
        return new Dictionary<string, IEnumerable<IntPtr>>
        {
            { "System.ComponentModel.TypeConverter", new IntPtr[] { converterPart } },
            { "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new IntPtr[] { featureTogglesPart } },
            { "NationalInstruments.Composition.ICompositionHost", new IntPtr[] { compositionHostPart } },
            { "NationalInstruments.Composition.IDynamicCompositionHost", new IntPtr[] { compositionHostPart } },
            { "NationalInstruments.Composition.ICompositionHostManager", new IntPtr[] { compositionHostManagerPart } },
            { "NationalInstruments.Core.CoreEventLog", new IntPtr[] { eventLogPart } },
            { "NationalInstruments.Core.IEventSourceProvider", new IntPtr[] { eventSourcePart } },
            { "NationalInstruments.Core.IScheduledActivityManager", new IntPtr[] { activityManagerPart } },
            { "NationalInstruments.Core.ScheduledActivityManager", new IntPtr[] { activityManagerPart } },
            { "NationalInstruments.Core.IActivityDeferralManager", new IntPtr[] { deferralManagerPart } },
            { "NationalInstruments.Core.TaskSchedulerManager", new IntPtr[] { taskSchedulerPart } }
        };
    }

    public static string GetCatalogIdentifier()
    {
        // This is the same fixed "0" that EntryPoint.GetRootStub returns.
        return "0";
    }
}
