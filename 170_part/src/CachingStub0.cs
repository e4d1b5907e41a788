/*
 * Provides a fixed catalog of composition parts. CachingStub0 supplies catalog metadata, an
 * identifier and an index from contract name to function-pointer addresses, and each address leads
 * to a PartDefinitions0 method that builds one part definition when called. Every part is built
 * through CreatePartDefinition, which hands a metadata dictionary and wrapped import and export
 * callbacks to PartDefinitionFactory. The three public factory fields are shared static state that
 * the host must assign before any part, import or export definition is requested; invoking one
 * while it is still null throws NullReferenceException. Function pointers travel as nint and are
 * cast back to their exact signature before they are called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Holds the catalog entry points and the three factory delegates and keeps no other state, so each
/// Get method builds and returns a new collection on every call.
/// </summary>
[SuppressMessage("Microsoft.Interoperability", "CA1404:CallGetLastErrorImmediatelyAfterPInvoke", Justification = "No PInvokes are done here.")]
[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file")]
public static class CachingStub0 {
    /// <summary>
    /// Turns a part and its metadata into an export definition; only CreateExportDefinition reads
    /// this field, and it stays null until the host assigns it.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;
    /// <summary>
    /// Import counterpart of ExportDefinitionFactory, read only by CreateImportDefinition and
    /// likewise null until assigned.
    /// </summary>
    public static Func<ComposablePartDefinition, IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;
    /// <summary>
    /// Receives the part metadata and two optional callbacks, imports first and exports second;
    /// each callback takes the finished part and yields its definitions, and either one is null
    /// when CreatePartDefinition was given a zero pointer for it.
    /// </summary>
    public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;
    /// <summary>
    /// Passes straight through to ExportDefinitionFactory, so any checking or caching belongs to
    /// that delegate; with the field unassigned the call throws NullReferenceException.
    /// </summary>
    internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition partDefinition, IDictionary<string,object> metadata) {
        return ExportDefinitionFactory(partDefinition, metadata);
    }
    /// <summary>
    /// Forwards to ImportDefinitionFactory the same way CreateExportDefinition forwards to the
    /// export factory, and throws NullReferenceException when the field is unassigned.
    /// </summary>
    internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition partDefinition, IDictionary<string,object> metadata) {
        return ImportDefinitionFactory(partDefinition, metadata);
    }
    /// <summary>
    /// Each nint must be zero or the address of a static method whose signature exactly matches the
    /// function-pointer type it is cast back to below; calling through a pointer of any other shape
    /// is undefined behaviour. Zero becomes a null callback, while a non-zero address becomes a
    /// Func closure that captures it, so the definitions are produced only when someone invokes
    /// that Func with the part. For example, PartDefinitions0.l passes 0 and
    /// ExportsDefinitions0.ak, which gives the factory a null imports callback and an exports
    /// callback that calls ak.
    /// </summary>
    internal static unsafe ComposablePartDefinition CreatePartDefinition(IDictionary<string,object> metadata, nint importsDefinitions, nint exportsDefinitions) {
        // Arguments reach the factory in the order metadata, imports callback, exports callback,
        // which matches the parameter order of the PartDefinitionFactory Func type.
        return PartDefinitionFactory(metadata,
            importsDefinitions != 0 ? new Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)importsDefinitions)(part)) : null,
            exportsDefinitions != 0 ? new Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)exportsDefinitions)(part)) : null);
    }
    
    /// <summary>
    /// Builds a new two-level dictionary on every call, so a caller may change the result without
    /// affecting later calls. The outer level holds the Assembly key, whose value is a nested
    /// dictionary with the Location, TimeStamp and FullName entries, and the catalog type key,
    /// whose value is the CachedAssemblyCatalog type.
    /// </summary>
    public static IDictionary<string, object> GetCatalogMetadata() {
        // The capacity arguments only set initial sizes; the outer dictionary is created with room
        // for 1 entry and grows when the initializer adds its second.
        return
            new Dictionary<string,object>(1) {{ "Assembly", new Dictionary<string,object>(3) {
                { "Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.RealTime.dll" },
                { "TimeStamp", 636887104347132420L },
                { "FullName", "NationalInstruments.RealTime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d" },
            }
            },
            { "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog) },
            }
            ;
    }
    
    // NOTE: This Dictionary is keyed off of the contract name and has a system.array of all of
    //       the exports that implement the contract.
    [SuppressMessage("Microsoft.Performance", "CA1807:AvoidUnnecessaryStringCreation", Justification="Generated code may create extra strings")]
    public static unsafe IDictionary<string, IEnumerable<nint>> GetCatalogIndex() {
        // Each key is a contract name and each value is an array of nint addresses of
        // parameterless PartDefinitions0 methods. A caller casts an entry back to
        // delegate*<ComposablePartDefinition> and calls it, so a part is built only when its
        // contract is looked up. The 12 keys list 25 addresses, and each of the 25
        // PartDefinitions0 methods appears exactly once, so every part sits under a single
        // contract. A repeated key would make the collection initializer throw ArgumentException
        // when this method runs.
        return new Dictionary<string, IEnumerable<nint>>() {
            {
            "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory",
            new nint[] {
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.k,
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.p,
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.aa,
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ab,
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ag,
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ah,
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ai,
                }
            },
            {
            "NationalInstruments.Restricted.RealTime.AssemblyLicense",
            new nint[] {
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.l,
                }
            },
            {
            "NationalInstruments.SourceModel.IPaletteLoader",
            new nint[] {
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.m,
                }
            },
            {
            "NationalInstruments.SourceModel.IProcessServiceBuilder",
            new nint[] {
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.n,
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.o,
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.r,
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.s,
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.t,
                }
            },
            {
            "NationalInstruments.CommonModel.IStringResourceProvider",
            new nint[] {
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.q,
                }
            },
            {
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
            new nint[] {
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.u,
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.v,
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.w,
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.x,
                }
            },
            {
            "NationalInstruments.Core.IAssemblyResources",
            new nint[] {
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.y,
                }
            },
            {
            "NationalInstruments.Core.IEventSourceProvider",
            new nint[] {
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.z,
                }
            },
            {
            "NationalInstruments.Shell.IProvideViewModels",
            new nint[] {
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ac,
                }
            },
            {
            "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper",
            new nint[] {
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ad,
                }
            },
            {
            "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer",
            new nint[] {
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.ae,
                }
            },
            {
            "NationalInstruments.Conversion.Classic.IRefnumConverter",
            new nint[] {
                (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.af,
                }
            },
        }
        ;
    }


    
    /// <summary>
    /// Returns the same constant string on every call, independent of the metadata and index above.
    /// </summary>
    public static string GetCatalogIdentifier() {
        return "0";
    }
}


/// <summary>
/// Holds one static method per indexed part, and no method keeps state, so each call returns
/// whatever PartDefinitionFactory makes from freshly built metadata and callbacks. GetCatalogIndex
/// hands out each method's address, so a method's signature must stay parameterless and return
/// ComposablePartDefinition, or the cast in its index entry no longer matches.
/// </summary>
[SuppressMessage("Microsoft.Interoperability", "CA1404:CallGetLastErrorImmediatelyAfterPInvoke", Justification = "No PInvokes are done here.")]
[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file")]
public static class PartDefinitions0 {
        /// <summary>
        /// Part with both imports and exports: its metadata holds only PartType, and both pointers
        /// are non-zero, so the factory receives closures over ImportsDefinitions0.bj and
        /// ExportsDefinitions0.aj.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition k() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554436),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bj,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aj);
            
        }


        /// <summary>
        /// The only part whose nested Metadata dictionary carries an AssemblyLicense string rather
        /// than a creation policy; imports are passed as 0, so the factory gets a null imports
        /// callback.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition l() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("AssemblyLicense", "{F06F66D6-9CE5-4AA8-A4F4-EC2048A60F62}"), "PartType", 33554437),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ak);
            
        }


        /// <summary>
        /// The nested metadata pairs a Shared creation policy with an ExportIdentifier string, so c
        /// builds both levels: the inner call yields two entries, and the outer call places that
        /// dictionary under Metadata next to PartType.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition m() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Base"), "PartType", 33554439),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.al);
            
        }


        /// <summary>
        /// Shares one shape with o, r, s and t, which are indexed under the same contract: a nested
        /// dictionary holding only a Shared policy, no imports, and its own exports method. Across
        /// these five parts only the PartType value and the exports pointer differ.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition n() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554441),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.am);
            
        }


        /// <summary>
        /// Differs from n only in its PartType value and in its exports callback, which calls
        /// ExportsDefinitions0.an.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition o() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554442),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.an);
            
        }


        /// <summary>
        /// Like k, this part carries only PartType and supplies both callbacks, with bk for imports
        /// and ao for exports.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition p() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554444),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bk,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ao);
            
        }


        /// <summary>
        /// Uses the simplest form in this class: b makes a one-entry metadata dictionary, imports
        /// are 0, and exports come from ap.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition q() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554446),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ap);
            
        }


        /// <summary>
        /// The metadata is built inside out: b first makes the one-entry policy dictionary, then c
        /// wraps it under Metadata beside PartType, so the factory sees a two-level dictionary.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition r() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554452),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aq);
            
        }


        /// <summary>
        /// Has the same shape as n; its exports list comes from ExportsDefinitions0.ar once the
        /// exports callback is invoked.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition s() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554453),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ar);
            
        }


        /// <summary>
        /// Last of the five Shared parts without imports that are indexed alongside n; its exports
        /// callback invokes ExportsDefinitions0.at.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition t() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554457),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.at);
            
        }


        /// <summary>
        /// u, v, w and x are indexed under one contract and share one shape: metadata with only
        /// PartType, no imports, and a separate exports method for each part.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition u() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554461),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.au);
            
        }


        /// <summary>
        /// Matches u except for its PartType value and its exports target, av.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition v() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554462),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.av);
            
        }


        /// <summary>
        /// Matches u except for its PartType value and its exports target, aw.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition w() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554463),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aw);
            
        }


        /// <summary>
        /// Last of the four parts shaped like u; its exports callback calls ax.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition x() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554464),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ax);
            
        }


        /// <summary>
        /// One-entry metadata and an exports-only callback that calls ExportsDefinitions0.ay.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition y() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554466),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ay);
            
        }


        /// <summary>
        /// The nested metadata holds two entries, a Shared policy and a RootContainer key, so c is
        /// used at both levels; imports are passed as 0.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition z() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "RootContainer", ""), "PartType", 33554504),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.az);
            
        }


        /// <summary>
        /// Indexed with k under the same contract; it carries only PartType, with bl as the imports
        /// callback and ba as the exports callback.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition aa() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554505),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bl,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ba);
            
        }


        /// <summary>
        /// Same shape as aa, with callbacks bm for imports and bb for exports.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition ab() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554508),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bm,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bb);
            
        }


        /// <summary>
        /// The only part whose nested metadata sets CreationPolicy.NonShared; every other part in
        /// this class that sets a policy uses Shared.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition ac() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33554514),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bc);
            
        }


        /// <summary>
        /// Metadata with only PartType, no imports, and exports from bd.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition ad() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554517),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bd);
            
        }


        /// <summary>
        /// Same shape as ad, with exports from be.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition ae() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554519),
            0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.be);
            
        }


        /// <summary>
        /// The only part that has both nested metadata and an imports callback; both pointers are
        /// non-zero, so the factory receives two closures.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition af() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554520),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bn,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bf);
            
        }


        /// <summary>
        /// ag, ah and ai complete the group indexed with k; each carries only PartType and passes
        /// both an imports and an exports pointer.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition ag() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554523),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bo,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bg);
            
        }


        /// <summary>
        /// Imports come from bp and exports from bh.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition ah() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554526),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bp,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bh);
            
        }


        /// <summary>
        /// Imports come from bq and exports from bi.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It's a generated file...")]
        public static unsafe ComposablePartDefinition ai() {
            return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33554528),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bq,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bi);
            
        }
}
