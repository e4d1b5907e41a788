/*
 * Supplies a precomputed catalog description of one assembly to the composition library: a
 * metadata dictionary, an index from contract name strings to function pointers that each produce
 * a part definition, and a fixed identifier. The three public factory delegate fields are shared
 * static state that a host must assign before any internal Create method runs, because each Create
 * method only forwards to its field. The index stores addresses of static parameterless methods
 * returning ComposablePartDefinition rather than the definitions themselves. As a result, a part
 * is built only when a consumer converts a pointer back to that exact signature and calls it.
 */
namespace System.ComponentModel.Composition.Caching {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Factories;
    using System.ComponentModel.Composition.Primitives;
    
    
    /// <summary>
    /// Being a static class, it holds one copy of each factory field for the whole application
    /// domain, so assigning a field changes the behaviour of every later Create call.
    /// </summary>
    public static class CachingStub0 {
        
        /// <summary>
        /// Given the part definition that owns the export and a metadata dictionary, this returns
        /// the export definition; CreateExportDefinition is the only shown caller.
        /// </summary>
        public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;
        
        /// <summary>
        /// Has the same shape as the export factory but produces an import definition for the given
        /// owning part.
        /// </summary>
        public static System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;
        
        /// <summary>
        /// Takes part metadata plus two callbacks that receive the finished part and yield its
        /// imports and exports. Because the callbacks take the part as input, import and export
        /// definitions can be produced after the part object exists and can refer to it.
        /// </summary>
        public static System.Func<System.Collections.Generic.IDictionary<string, object>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>, System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;
        
        internal static System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition arg0, System.Collections.Generic.IDictionary<string, object> arg1) {
            // There is no null check, so if the field is unassigned the call throws
            // NullReferenceException instead of returning null.
            return CachingStub0.ExportDefinitionFactory(arg0, arg1);
        }
        
        internal static System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(System.ComponentModel.Composition.Primitives.ComposablePartDefinition arg0, System.Collections.Generic.IDictionary<string, object> arg1) {
            // Forwards both arguments unchanged, so any validation of the metadata dictionary
            // happens inside the assigned delegate.
            return CachingStub0.ImportDefinitionFactory(arg0, arg1);
        }
        
        internal static System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreatePartDefinition(System.Collections.Generic.IDictionary<string, object> arg0, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>> arg1, System.Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>> arg2) {
            // Passes the metadata and both callbacks through untouched, and does not invoke the
            // callbacks itself.
            return CachingStub0.PartDefinitionFactory(arg0, arg1, arg2);
        }

        /// <summary>
        /// Returns a two-entry dictionary. One entry maps "Assembly" to a nested three-entry
        /// dictionary holding a location string, a timestamp stored as a long, and an assembly full
        /// name. The other entry maps a catalog-type key to a Type object, not to an instance of
        /// it. New dictionaries are built on every call, so a caller may change the result without
        /// affecting later calls.
        /// </summary>
        public static System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata() 
        {
            // The inner CachingStub3 call runs first and builds the nested dictionary, which
            // CachingStub2 then stores as a value. The keys differ at each level, so neither Add
            // throws.
            return StandardDictionaryGeneratorStub.CachingStub2("Assembly", StandardDictionaryGeneratorStub.CachingStub3("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4.1\objects\lv_satellite-ko\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.LabVIEW.VireoTarget.DLL", "TimeStamp", 636931164293304941L, "FullName", "NationalInstruments.LabVIEW.VireoTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
        }
        
        /// <summary>
        /// The unsafe modifier is needed to take method addresses with the &amp; operator. Every
        /// value is an array of pointers, and a part may appear under several contracts. For
        /// example, Part37 is listed under three keys and Part40 under two, and Part14 and Part18
        /// each appear under two keys.
        /// </summary>
        unsafe public static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IEnumerable<System.IntPtr>> GetCatalogIndex() 
        {
            // A fresh dictionary is made on every call. Because Add throws on a repeated key, each
            // contract name can occur only once, and all parts for a contract must sit in that
            // single array.
            System.Collections.Generic.Dictionary<string, IEnumerable<IntPtr>> index = new System.Collections.Generic.Dictionary<string, IEnumerable<IntPtr>>();
            // The method address is first typed as delegate*<ComposablePartDefinition> and then
            // explicitly converted to IntPtr so that it fits IEnumerable<IntPtr>. A consumer must
            // cast it back to the same parameterless signature before calling it.
            index.Add("NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part0))});
            // When a contract has several parts, the array keeps the order written here, and the
            // part numbers need not be adjacent, as with Part1 and Part51.
            index.Add("NationalInstruments.Shell.IPushCommandContent", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part1)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part51))});
            index.Add("NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part2))});
            index.Add("NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part3)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part4))});
            index.Add("NationalInstruments.SourceModel.ICatalogItemExport", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part5)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part6))});
            index.Add("NationalInstruments.SourceModel.Kind", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part7)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part8)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part9))});
            index.Add("NationalInstruments.DynamicProperties.INamespaceSchema", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part10)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part22))});
            index.Add("NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part11))});
            index.Add("NationalInstruments.Shell.SourceFileDocument", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part12))});
            index.Add("NationalInstruments.Shell.IProvideViewModels", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part13))});
            // This contract lists nine parts, the second-longest list; the next contract but one
            // has fifteen.
            index.Add("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part14)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part15)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part16)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part17)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part18)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part20)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part23)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part24)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part38))});
            // Unlike most keys, this one is a bare word rather than a namespace-qualified type
            // name. It points to Part14 and Part18, which also appear under the previous key, so a
            // lookup by either key reaches the same methods.
            index.Add("ExportDefinitionFactory", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part14)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part18))});
            // This is the longest list at fifteen pointers, and it includes Part40, which is also
            // indexed under a compiler-services contract further down.
            index.Add("NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part19)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part21)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part25)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part27)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part28)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part29)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part30)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part31)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part35)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part40)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part41)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part42)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part48)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part49)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part52))});
            index.Add("NationalInstruments.SourceModel.IPaletteLoader", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part26))});
            index.Add("NationalInstruments.CommonModel.IStringResourceProvider", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part32))});
            // The key is a base-library type name, so a part exporting a framework type is indexed
            // in the same way as the assembly's own contracts.
            index.Add("System.ComponentModel.TypeConverter", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part33))});
            index.Add("NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part36))});
            // Part37 appears under this key and the next two, so a lookup under any of the three
            // resolves to the same method.
            index.Add("NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part37))});
            index.Add("NationalInstruments.Vireo.Compiler.WebApplicationComponentSubtype", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part37))});
            index.Add("NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part37))});
            index.Add("NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part39))});
            index.Add("NationalInstruments.Compiler.ITargetCompilerServices", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part40))});
            // Six parts are listed for this contract, and Part50 breaks the otherwise consecutive
            // run from Part43 to Part47.
            index.Add("NationalInstruments.SourceModel.IProcessServiceBuilder", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part43)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part44)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part45)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part46)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part47)),
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part50))});
            // This last entry refers to Part53, the highest part number used anywhere in the
            // index.
            index.Add("NationalInstruments.Restricted.Vireo.AssemblyLicense", new IntPtr[] {
                    ((System.IntPtr)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)(&PartDefinitions0.Part53))});
            // The concrete Dictionary is returned as IDictionary. Looking up a contract that is
            // absent throws KeyNotFoundException through the indexer, while TryGetValue returns
            // false.
            return index;
        }
        
        /// <summary>
        /// Every call returns the same constant string, independent of the factory fields and of
        /// the metadata and index methods.
        /// </summary>
        public static string GetCatalogIdentifier() 
        {
            return "0";
        }
    }
}
