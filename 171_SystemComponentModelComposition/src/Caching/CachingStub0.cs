/*
 * Builds cached part, export and import definitions through three host-supplied factory delegates,
 * and reports the catalog's metadata, identifier and contract index. A host assigns the three
 * public factory fields before any definition is built. GetCatalogIndex hands out pointers to the
 * parameterless part methods in PartDefinitions0. Each of those methods calls
 * CreatePartDefinition, which wraps raw export and import function pointers in Func delegates
 * before passing them to PartDefinitionFactory. Export lists are then built on demand, when the
 * host invokes those delegates, through CreateExportDefinition.
 */
namespace System.ComponentModel.Composition.Caching
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Diagnostics;
    using System.ComponentModel.Composition.Primitives;
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("Microsoft.Usage", "CA2243:AttributeStringLiteralsShouldParseCorrectly", Justification = "Generated types don't apply")]
    public static class CachingStub0
    {
        /// <summary>
        /// Must be assigned before any export list is built, because CreateExportDefinition invokes
        /// it directly; a null value throws NullReferenceException at that call.
        /// </summary>
        public static Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;
        public static Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;
        /// <summary>
        /// Receives the part metadata plus optional import and export list factories. Either
        /// factory argument is null when CreatePartDefinition was given IntPtr.Zero for it, as both
        /// parts in PartDefinitions0 are for imports.
        /// </summary>
        public static Func<System.Collections.Generic.IDictionary<string, object>, Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>, Func<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>, System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;

        /// <summary>
        /// Forwards the owning part and the export's metadata unchanged; both export methods in
        /// ExportsDefinitions0 build their exports through here.
        /// </summary>
        internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition composablePartDefinition, IDictionary<string, object> metadata)
        {
            return ExportDefinitionFactory(composablePartDefinition, metadata);
        }

        /// <summary>
        /// Forwards to ImportDefinitionFactory; a null field throws NullReferenceException here.
        /// </summary>
        internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition composablePartDefinition, IDictionary<string, object> metadata)
        {
            return ImportDefinitionFactory(composablePartDefinition, metadata);
        }

        /// <summary>
        /// Each nonzero pointer must address a static method that takes a ComposablePartDefinition
        /// and returns the matching sequence, because it is called through exactly that signature.
        /// The target runs only when the wrapping Func is invoked, once per invocation, not during
        /// this call.
        /// </summary>
        internal static unsafe ComposablePartDefinition CreatePartDefinition(
            IDictionary<string, object> metadata,
            IntPtr importDefinitionFactory,
            IntPtr exportDefinitionFactory)
        {
            // A zero pointer becomes a null argument rather than a delegate, so it is never
            // called.
            return PartDefinitionFactory(
                metadata,
                importDefinitionFactory == IntPtr.Zero
                    ? null
                    : (Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(definition =>
                        ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(void*)importDefinitionFactory)(definition)),
                exportDefinitionFactory == IntPtr.Zero
                    ? null
                    : (Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(definition =>
                        ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(void*)exportDefinitionFactory)(definition)));
        }

        /// <summary>
        /// Builds a fresh two-entry dictionary on each call: "Assembly" maps to a nested dictionary
        /// of the assembly's location, timestamp and full name, and the catalog-type key maps to
        /// the CachedAssemblyCatalog type.
        /// </summary>
        public static IDictionary<string, object> GetCatalogMetadata()
        {
            return StandardDictionaryGeneratorStub.Create(
                "Assembly",
                StandardDictionaryGeneratorStub.Create(
                    "Location",
                    "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.Controls.SkinProviders.DLL",
                    "TimeStamp",
                    636754268465762178L,
                    "FullName",
                    "NationalInstruments.Controls.SkinProviders, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"),
                "System.ComponentModel.Composition.Caching.CatalogType",
                typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
        }

        /// <summary>
        /// Maps each contract name to pointers to parameterless methods that return a
        /// ComposablePartDefinition, so callers must invoke them as
        /// delegate*&lt;ComposablePartDefinition&gt;. The single contract here lists the System
        /// part first and the IDE part second, and a new dictionary is built on each call.
        /// </summary>
        public static unsafe IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
        {
            // contract name NationalInstruments.Controls.SkinProviders.ISkinProvider
            return new Dictionary<string, IEnumerable<IntPtr>>()
            {
                {
                    "NationalInstruments.Controls.SkinProviders.ISkinProvider",
                    new IntPtr[]
                    {
                        (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.SystemSkinProviderPart,
                        (IntPtr)(void*)(delegate*<ComposablePartDefinition>)&PartDefinitions0.IdeSkinProviderPart
                    }
                }
            };
        }

        /// <summary>
        /// Returns the same "0" that EntryPoint.GetRootStub returns.
        /// </summary>
        public static string GetCatalogIdentifier()
        {
            return "0";
        }
    }
}
