/*
 * Describes a cached composition catalog and turns raw cached data into composition primitives.
 * The three public factory delegates must be assigned before any of the internal Create methods
 * run, because each of those methods calls its delegate directly and a null delegate throws
 * NullReferenceException. CreatePartDefinition accepts generator functions as raw IntPtr function
 * pointers and wraps them in managed Func delegates. GetCatalogIndex returns pointers of that same
 * raw kind, each referring to a static member of PartDefinitions0. GetCatalogMetadata and
 * GetCatalogIdentifier return fixed values that describe the catalog as a whole.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

public static class CachingStub0
{
    /// <summary>
    /// Receives the owning part and a metadata dictionary and returns an ExportDefinition;
    /// CreateExportDefinition is the only caller shown here.
    /// </summary>
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;

    /// <summary>
    /// Has the same shape as ExportDefinitionFactory but builds ImportDefinition objects;
    /// CreateImportDefinition invokes it.
    /// </summary>
    public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;

    /// <summary>
    /// Receives part metadata plus an imports generator and an exports generator, and returns the
    /// part definition. CreatePartDefinition passes null for either generator when its pointer is
    /// zero, so an implementation must accept null in both positions.
    /// </summary>
    public static System.Func<System.Collections.Generic.IDictionary<string, object>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>, System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;

    internal static System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, System.Collections.Generic.IDictionary<string, object> metadata)
    {
        // Passes the arguments through unchanged, so any validation of part or metadata is left to
        // the assigned factory.
        return ExportDefinitionFactory(part, metadata);
    }

    internal static System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, System.Collections.Generic.IDictionary<string, object> metadata)
    {
        // Passes the arguments through unchanged, so any validation is left to
        // ImportDefinitionFactory.
        return ImportDefinitionFactory(part, metadata);
    }

    /// <summary>
    /// Each pointer must either be IntPtr.Zero or the address of a static method that takes a
    /// ComposablePartDefinition and returns the matching IEnumerable, because the pointer is
    /// reinterpreted as exactly that signature.
    /// </summary>
    internal static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreatePartDefinition(System.Collections.Generic.IDictionary<string, object> metadata, System.IntPtr getImportsGenerator, System.IntPtr getExportsGenerator)
    {
        // A zero pointer becomes a null generator. A non-zero pointer is captured in a lambda that
        // casts it back to a managed function pointer and calls it each time the generator runs.
        // No generator is invoked here, so enumeration happens only when the factory or the part
        // definition calls it.
        return PartDefinitionFactory(metadata, getImportsGenerator == System.IntPtr.Zero ? null : (System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)getImportsGenerator.ToPointer())(part)), getExportsGenerator == System.IntPtr.Zero ? null : (System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(part => ((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)getExportsGenerator.ToPointer())(part)));
    }

    /// <summary>
    /// Returns a two-entry dictionary. The "Assembly" entry holds a nested three-entry dictionary
    /// with the keys Location, TimeStamp and FullName. The second entry maps the catalog-type key
    /// to typeof(CachedAssemblyCatalog).
    /// </summary>
    public static System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata()
    {
        // Create2 and Create3 add their pairs through Dictionary.Add, so the keys in each level
        // must be distinct. A new dictionary is built on every call, so callers can modify the
        // result without affecting later calls.
        return StandardDictionaryGeneratorStub.Create2("Assembly", StandardDictionaryGeneratorStub.Create3("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4\\objects\\lv_satellite-zh-CN\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.CCode.DLL", "TimeStamp", 636883056238164700L, "FullName", "NationalInstruments.CCode, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
    }

    /// <summary>
    /// The keys are contract-name strings. The value for each key is an array of pointers, one per
    /// part that the key maps to.
    /// </summary>
    public static unsafe System.Collections.Generic.IDictionary<string, System.Collections.Generic.IEnumerable<System.IntPtr>> GetCatalogIndex()
    {
        // Each address is first taken as a parameterless function pointer returning
        // ComposablePartDefinition, then converted through void* so it fits in an IntPtr. A
        // consumer must cast it back to that same pointer type before calling it. One key maps to
        // fifteen pointers (l through z). The same pointer can appear under several keys, as ad,
        // af, ar and aw do, so one part definition can be reached from more than one contract
        // name. A duplicate key in this initializer would throw ArgumentException when the method
        // runs. A new dictionary and new arrays are built on every call.
        return new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<System.IntPtr>>
        {
            {"NationalInstruments.SourceModel.IFilesAndFoldersBlacklist", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.k)}},
            {"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.l), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.m), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.n), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.o), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.p), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.q), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.r), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.s), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.t), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.u), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.v), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.w), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.x), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.y), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.z)}},
            {"NationalInstruments.Restricted.CCode.Text.Lexing.IStateLexerProvider", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aa)}},
            {"NationalInstruments.Core.IAssemblyResources", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ab)}},
            {"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ac), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.af), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ah), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.am), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.an), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ap)}},
            {"NationalInstruments.TextCode.SourceModel.TextCodeLanguage", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ad)}},
            {"NationalInstruments.Restricted.CCode.Modeling.CLanguage", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ad)}},
            {"NationalInstruments.DynamicProperties.INamespaceSchema", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ae)}},
            {"NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.af)}},
            {"NationalInstruments.Restricted.TextCode.Editor.UserSettings.ITextCodePreferencePageName", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ag)}},
            {"NationalInstruments.Shell.IProvideViewModels", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ai)}},
            {"NationalInstruments.SourceModel.IPaletteLoader", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aj)}},
            {"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ak), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aq), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.az), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bb), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bc)}},
            {"NationalInstruments.Restricted.CCode.Debugging.CDebuggerSuspensions", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.al)}},
            {"NationalInstruments.MocCommon.Design.IWatchExpressionsViewModel", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ao)}},
            {"NationalInstruments.Restricted.CCode.Debugging.CCodeDebugTarget", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ar)}},
            {"NationalInstruments.ExecutionFramework.IDebugTarget", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ar)}},
            {"NationalInstruments.Restricted.CCode.Debugging.IDebuggerMessageResolver", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.at)}},
            {"NationalInstruments.Shell.IToolWindowType", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.au)}},
            {"NationalInstruments.Restricted.CCode.Debugging.ResourceTrackingViewModelSharedData", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.av)}},
            {"NationalInstruments.Restricted.CCode.Debugging.CBreakpointManager", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aw)}},
            {"NationalInstruments.TextCode.Text.TextCodeBreakpointManager", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aw)}},
            {"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ax), (System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ay)}},
            {"NationalInstruments.Restricted.CCode.Build.CDllCompileHandlerFactory", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ba)}},
            {"NationalInstruments.CommonModel.IStringResourceProvider", new System.IntPtr[]{(System.IntPtr)(void*)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bd)}}
        };
    }

    /// <summary>
    /// Returns a constant; nothing in this method depends on the catalog contents.
    /// </summary>
    public static string GetCatalogIdentifier()
    {
        return "0";
    }
}
