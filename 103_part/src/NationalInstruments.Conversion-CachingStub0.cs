/*
 * Supplies a precomputed description of composition parts for one assembly. GetCatalogIndex maps
 * contract-name strings to arrays of raw function-pointer addresses, GetCatalogMetadata returns a
 * dictionary describing the assembly and its catalog type, and GetCatalogIdentifier returns a
 * fixed identifier. The three Create methods build nothing themselves: each forwards to one of the
 * public static delegate fields, so a host must assign ExportDefinitionFactory,
 * ImportDefinitionFactory and PartDefinitionFactory before any Create method runs.
 * CreatePartDefinition turns two raw addresses into ordinary Func delegates, mapping IntPtr.Zero
 * to null, before it hands them to the part factory. Apart from those three fields the class keeps
 * no state, and the index dictionary is rebuilt from literals on every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Being static, the class has no instances, so the three factory fields are shared by every caller
/// in the application domain. Assigning one replaces it for all later Create calls, and the
/// assignments are plain field writes with no locking around them.
/// </summary>
public static class CachingStub0
{
    /// <summary>
    /// Receives the part that owns the export and that export's metadata dictionary, and returns
    /// the built ExportDefinition. The field starts out null, and CreateExportDefinition calls
    /// Invoke on it without a check, so it must be assigned first or that call throws
    /// NullReferenceException.
    /// </summary>
    public static Func<ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, ExportDefinition> ExportDefinitionFactory;
    /// <summary>
    /// Same contract as ExportDefinitionFactory but for imports: it takes the owning part and the
    /// import's metadata and returns an ImportDefinition. It is null until assigned, and
    /// CreateImportDefinition dereferences it directly.
    /// </summary>
    public static Func<ComposablePartDefinition, System.Collections.Generic.IDictionary<string, object>, ImportDefinition> ImportDefinitionFactory;
    /// <summary>
    /// Arguments arrive in this order: part metadata, then a function yielding the part's imports,
    /// then one yielding its exports. When called through CreatePartDefinition, either function may
    /// be null, which happens when the matching address was IntPtr.Zero. An implementation must
    /// accept a null for each of the two independently.
    /// </summary>
    public static Func<IDictionary<string, object>, Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>, Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>, ComposablePartDefinition> PartDefinitionFactory;

    /// <summary>
    /// Passes both arguments through unchanged and returns whatever the factory returns. The
    /// metadata dictionary is handed on as the same reference, so anything the factory keeps from
    /// it is shared with the caller.
    /// </summary>
    internal static ExportDefinition CreateExportDefinition(ComposablePartDefinition part, System.Collections.Generic.IDictionary<string, object> metadata)
    {
        return ExportDefinitionFactory.Invoke(part, metadata);
    }
    /// <summary>
    /// Mirrors CreateExportDefinition for imports. The same precondition applies:
    /// ImportDefinitionFactory must already be set, since a null field makes the Invoke call throw.
    /// </summary>
    internal static ImportDefinition CreateImportDefinition(ComposablePartDefinition part, System.Collections.Generic.IDictionary<string, object> metadata)
    {
        return ImportDefinitionFactory.Invoke(part, metadata);
    }
    /// <summary>
    /// Marked unsafe because it converts IntPtr values into unmanaged-syntax function pointers.
    /// Each non-zero address must be that of a static method taking a ComposablePartDefinition and
    /// returning the matching IEnumerable. The cast is not checked at run time, so a wrong
    /// signature is not caught here. Example: importsFactory = IntPtr.Zero with a non-zero
    /// exportsFactory makes the factory receive (metadata, null, a Func wrapping exportsFactory).
    /// </summary>
    internal unsafe static ComposablePartDefinition CreatePartDefinition(IDictionary<string, object> metadata, IntPtr importsFactory, IntPtr exportsFactory)
    {
        // Each lambda captures its IntPtr and calls through it only when the Func itself is
        // invoked, with the part passed at that time. A bad address therefore surfaces later, when
        // imports or exports are first requested, not during this call. The explicit Func casts
        // give each conditional a delegate type, so the lambda branch and the null branch agree.
        // The arguments are evaluated left to right: metadata, then imports, then exports.
        return PartDefinitionFactory.Invoke(metadata, (importsFactory != IntPtr.Zero) ? (Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(part => ((delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(void*)importsFactory)(part)) : null, (exportsFactory != IntPtr.Zero) ? (Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(part => ((delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(void*)exportsFactory)(part)) : null);
    }
    /// <summary>
    /// Builds its result through StandardDictionaryGeneratorStub, passing keys and values as
    /// alternating arguments. The outer level carries an "Assembly" entry and a catalog-type entry
    /// whose value is a Type object. The inner level carries Location, TimeStamp and FullName. All
    /// of these are literals fixed in this source, so they describe the assembly as recorded here
    /// and are not read from the assembly actually loaded. Changing the file on disk leaves them as
    /// they are. The TimeStamp is a fixed long literal and nothing here derives it.
    /// </summary>
    public static System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata()
    {

        // CatalogType = CachedAssemblyCatalog
        // Assembly.Location = c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2.1\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.Conversion.DLL
        // Assembly.FullName = NationalInstruments.Conversion, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d
        return StandardDictionaryGeneratorStub.c("Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.Conversion.DLL", "TimeStamp", 636754264443030483L, "FullName", "NationalInstruments.Conversion, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
    }
    /// <summary>
    /// Marked unsafe because every entry takes the address of a method with &amp;. The cast to
    /// delegate*&lt;ComposablePartDefinition&gt; only compiles for a static method with no
    /// parameters that returns ComposablePartDefinition. That signature differs from the
    /// one-argument signature CreatePartDefinition expects, so these index entries are not
    /// interchangeable with its importsFactory and exportsFactory arguments. Each call returns a
    /// newly built dictionary, so a caller that edits the result does not affect later calls.
    /// </summary>
    public unsafe static IDictionary<string, IEnumerable<IntPtr>> GetCatalogIndex()
    {
        // Dictionary uses the default ordinal, case-sensitive string comparer, so a lookup must
        // match a key character for character. Add throws ArgumentException on a duplicate key, so
        // repeating any key below would make every call to this method fail before it returns.
        Dictionary<string, IEnumerable<IntPtr>> dictionary = new Dictionary<string, IEnumerable<IntPtr>>();
        // A key with a one-element array means the index offers exactly one part for that contract
        // name. Such an array can still share its pointer with other keys, as several later
        // entries do.
        dictionary.Add("NationalInstruments.FeatureToggles.IFeatureTogglesProvider", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.k)
        });
        // This contract name lists two parts. A lookup by this key yields both pointers, in the
        // order written.
        dictionary.Add("NationalInstruments.Composition.IDynamicComposition", new IntPtr[2]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.l),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.n)
        });
        // Keys are plain strings. Renaming the type these names mirror does not update this table;
        // the string has to be edited by hand to stay in step.
        dictionary.Add("NationalInstruments.Conversion.SourceMapping.PackageMappingManager", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.m)
        });
        // Holds 33 pointers, the declared array length, and it must match the initializer count or
        // the code does not compile. Two of them, ag and fs, are also listed under the
        // "ExportDefinitionFactory" key that follows, so those two parts can be reached through
        // either key.
        dictionary.Add("NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", new IntPtr[33]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.o),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.p),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.q),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.r),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.s),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.t),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.u),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.v),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.w),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.x),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.y),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.z),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aa),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ab),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ac),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ad),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ae),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.af),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ag),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ak),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.al),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.am),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.an),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ao),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ap),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aq),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ar),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.at),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.au),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.av),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aw),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ax),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fs)
        });
        // This key is only a string. Nothing in this class links it to the ExportDefinitionFactory
        // field of the same name, and its two pointers are the ag and fs entries also present in
        // the XmlParserFactoryMethod array above.
        dictionary.Add("ExportDefinitionFactory", new IntPtr[2]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ag),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fs)
        });
        // A single part is registered under this name, and it does not appear under any other key.
        dictionary.Add("NationalInstruments.Conversion.SourceMapping.MappingFileErrorManager", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ah)
        });
        dictionary.Add("NationalInstruments.Conversion.SourceMapping.MappingManager", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ai)
        });
        // Keys from several namespaces sit side by side in one flat dictionary; the full dotted
        // string is what keeps them apart.
        dictionary.Add("NationalInstruments.DynamicProperties.INamespaceSchema", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.aj)
        });
        // The ay pointer appears only under this key, so removing the key makes that part
        // unreachable through the index.
        dictionary.Add("NationalInstruments.Shell.IPushCommandContent", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ay)
        });
        // Like several later keys, this one is a short name with no namespace prefix. A lookup has
        // to use exactly this string, because nothing qualifies it.
        dictionary.Add("ProvidesConversionLauncherContent", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.az)
        });
        // A single part is listed for this provider name.
        dictionary.Add("NationalInstruments.Conversion.Launcher.View.IStandaloneVIFilePathProvider", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ba)
        });
        // A single part is listed for this factory name.
        dictionary.Add("NationalInstruments.SourceModel.BatchRuleFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bb)
        });
        // A single part is listed for this report name.
        dictionary.Add("NationalInstruments.Conversion.ConversionReport.CurrentProjectConversionReport", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bc)
        });
        // The state, settings and installation-info keys here each list one part that appears
        // under no other key.
        dictionary.Add("NationalInstruments.Conversion.Classic.ConversionHostState", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bd)
        });
        dictionary.Add("NationalInstruments.Conversion.Classic.ConvertSettings", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.be)
        });
        dictionary.Add("NationalInstruments.Conversion.Classic.LabVIEWInstallationInfo", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bf)
        });
        // Holds 19 pointers. bg, bh, bi and bj are each listed again, one per key, under the four
        // VI type keys that follow, and bn, bo, bx, bz, cc, cd, ce, fb, fe and fw reappear under
        // their own keys further down. Removing or renaming one of these parts therefore means
        // editing every array that lists it.
        dictionary.Add("NationalInstruments.Conversion.Classic.Runner.ClassicFileType", new IntPtr[19]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bg),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bh),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bi),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bj),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bn),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bo),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bx),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bz),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cc),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cd),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ce),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fb),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fe),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fw),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gc),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gd),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ge),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gf),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gg)
        });
        // bg is shared with the ClassicFileType array above, so the same part is found under the
        // general key and this specific one.
        dictionary.Add("NationalInstruments.Conversion.Classic.VI.ClassicGlobalFileType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bg)
        });
        // bh is shared with the ClassicFileType array.
        dictionary.Add("NationalInstruments.Conversion.Classic.VI.ClassicCustomControlType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bh)
        });
        // bi is shared with the ClassicFileType array.
        dictionary.Add("NationalInstruments.Conversion.Classic.VI.ClassicPolyVIType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bi)
        });
        // bj is shared with the ClassicFileType array.
        dictionary.Add("NationalInstruments.Conversion.Classic.VI.ClassicVIType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bj)
        });
        // A single part is listed for this manager, and it appears under no other key.
        dictionary.Add("NationalInstruments.Conversion.Classic.Runner.ComponentManager", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bk)
        });
        // bl is also the first entry under the IResetState key just below.
        dictionary.Add("NationalInstruments.Conversion.Classic.Runner.ClassicFileManager", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bl)
        });
        // Each of these six pointers also appears under a more specific key: bl under
        // ClassicFileManager, bm under ConversionEntryManager, ca under
        // TypeDefinitionCreationCache, fv under GenerateOutput, fx under IPasswordStore and gi
        // under FileHeaderTypeCache. A lookup by IResetState gathers all six at once.
        dictionary.Add("NationalInstruments.Conversion.Classic.Runner.IResetState", new IntPtr[6]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bl),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bm),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ca),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fv),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fx),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gi)
        });
        // bm is shared with the IResetState array.
        dictionary.Add("NationalInstruments.Conversion.Classic.Runner.ConversionEntryManager", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bm)
        });
        // bn is shared with the ClassicFileType array.
        dictionary.Add("NationalInstruments.Conversion.Classic.Runner.InvalidType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bn)
        });
        // bo is shared with the ClassicFileType array.
        dictionary.Add("NationalInstruments.Conversion.Classic.Runner.ExternalLibraryType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bo)
        });
        // Unlike bn and bo, bp is not in the ClassicFileType array; it is reachable only through
        // this key.
        dictionary.Add("NationalInstruments.Conversion.Classic.Runner.NonNIFileType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bp)
        });
        // A single part is listed for this log manager.
        dictionary.Add("NationalInstruments.Conversion.Classic.Reporting.ConversionLogManager", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bq)
        });
        // A single part is listed for this tags name.
        dictionary.Add("NationalInstruments.Conversion.Classic.Heap.SystemTags", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.br)
        });
        // This is another short key without a namespace, as is the following XnodeStateData.
        dictionary.Add("XnodeLibVersionParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bs)
        });
        dictionary.Add("XnodeStateData", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bt)
        });
        // A single part is listed for this class map.
        dictionary.Add("NationalInstruments.Conversion.Classic.Heap.HeapObjectClassMap", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bu)
        });
        dictionary.Add("NationalInstruments.Conversion.Classic.Heap.SpecialParserFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bv)
        });
        // bw is not in the ClassicFileType array, while bx on the next key is.
        dictionary.Add("NationalInstruments.Conversion.Classic.FileTypes.InMemoryComponentFileType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bw)
        });
        // bx is shared with the ClassicFileType array.
        dictionary.Add("NationalInstruments.Conversion.Classic.FileTypes.InMemorySharedLibraryDocumentType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bx)
        });
        // bz is shared with the ClassicFileType array.
        dictionary.Add("NationalInstruments.Conversion.Classic.FileTypes.ClassicLibraryType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.bz)
        });
        // ca is shared with the IResetState array.
        dictionary.Add("NationalInstruments.Conversion.Classic.FileTypes.TypeDefinitionCreationCache", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ca)
        });
        // A single part is listed for this mapping manager.
        dictionary.Add("NationalInstruments.Conversion.Classic.FileTypes.VI.TypeMappingManager", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cb)
        });
        // cc, and cd and ce on the next two keys, are each shared with the ClassicFileType array.
        dictionary.Add("NationalInstruments.Conversion.Classic.FileTypes.ClassFiles.ClassicClassType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cc)
        });
        dictionary.Add("NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles.SharedResourceCollectionFileType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cd)
        });
        dictionary.Add("NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles.ClassicProjectType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ce)
        });
        // Holds 54 pointers. None of them is among the ten under IWireCoercionTransformer further
        // down, even though the names of the two sets interleave, for example hr here and hs
        // there. Adding a part to one of the arrays does not add it to the other.
        dictionary.Add("NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", new IntPtr[54]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cf),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cg),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hr),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hu),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hv),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hw),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hx),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hz),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ia),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ib),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ic),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.id),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ie),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ig),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ih),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ii),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ij),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ik),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.il),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.im),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.io),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ip),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iq),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ir),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.it),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iu),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iv),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iw),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ix),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iy),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.iz),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ja),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jb),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jc),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.je),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jf),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ji),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jj),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jk),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jl),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jm),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jn),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jo),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jp),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jq),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jr),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.js),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jt),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ju),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jv),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jw),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kd),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ke),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kj)
        });
        // A single part is listed for this name.
        dictionary.Add("NationalInstruments.Conversion.Classic.Converters.OutlinedXNodeVirtualInstrumentType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ch)
        });
        // A single part is listed for this helper name.
        dictionary.Add("NationalInstruments.Conversion.Classic.Converters.PackageLocatorServiceHelper", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ci)
        });
        // A single part is listed for this converter name.
        dictionary.Add("NationalInstruments.Conversion.Classic.Converters.WireConverter", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cj)
        });
        // A single part is listed for this scripter name.
        dictionary.Add("NationalInstruments.Conversion.Classic.Converters.IMethodCallScripter", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ck)
        });
        // Fourteen pointers, cl through cy, all listed in sequence, and none of them appears under
        // any other key.
        dictionary.Add("NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", new IntPtr[14]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cl),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cm),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cn),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.co),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cp),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cq),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cr),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cs),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ct),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cu),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cv),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cw),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cx),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cy)
        });
        // A single part is listed for this factory name.
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.TypeParserFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.cz)
        });
        // Holds 51 pointers. The array length must equal the number of initializers, so adding or
        // removing an entry also means changing the 51.
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.IParseType", new IntPtr[51]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.da),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.db),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dc),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dd),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.de),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.df),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dg),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dh),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.di),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dj),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dk),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dl),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dm),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dn),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dp),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dq),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dr),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ds),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dt),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.du),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dv),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dw),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dx),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dy),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.dz),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ea),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eb),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ec),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ed),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ee),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ef),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eg),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eh),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ei),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ej),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ek),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.el),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.em),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.en),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eo),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ep),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eq),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.er),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.es),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.et),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.eu),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ev),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ew),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ex),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ey),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ez)
        });
        // fa appears only under this key.
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.TypeCodeToParseTypeMap", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fa)
        });
        // fb is shared with the ClassicFileType array.
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB.ClassicLLBType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fb)
        });
        // A single part is listed for this factory name.
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fc)
        });
        // A single part is listed for this parser name.
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkResourceParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fd)
        });
        // fe is shared with the ClassicFileType array, while ff on the next key is not.
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu.ClassicRuntimeMenuType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fe)
        });
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu.RuntimeMenuParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ff)
        });
        // A single part is listed for this controller name.
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.Mutation.HeapObjectMutationController", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fg)
        });
        // The reader, converter and padding keys from here on each list one distinct part.
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.Binary2ParserFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fh)
        });
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.EndianBinaryReaderFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fi)
        });
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.FromBigEndian", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fj)
        });
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.FromLittleEndian", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fk)
        });
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.UncompressedBitConverterFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fl)
        });
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.CompressedBitConverterFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fm)
        });
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.StreamPaddingContextFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fn)
        });
        // This is another short, unqualified key.
        dictionary.Add("Time128Parser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fo)
        });
        dictionary.Add("NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.Parsers.CompactPascalStringListParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fp)
        });
        // A single part is listed for this manager name.
        dictionary.Add("NationalInstruments.Restricted.Conversion.SourceMapping.LoadedMappingFileManager", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fq)
        });
        // A single part is listed for this window type.
        dictionary.Add("NationalInstruments.Shell.IToolWindowType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fr)
        });
        // A single part is listed for this service factory.
        dictionary.Add("NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ft)
        });
        // fu is listed here and again under the JsonpOutputWriter key on the next entry, so the
        // same part answers to both names.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.BaseOutputWriter", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fu)
        });
        // This is the same single pointer as under BaseOutputWriter.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.JsonpOutputWriter", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fu)
        });
        // fv is shared with the IResetState array.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.GenerateOutput", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fv)
        });
        // fw is shared with the ClassicFileType array.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.Palette.ClassicPaletteType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fw)
        });
        // fx is shared with the IResetState array.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.VI.IPasswordStore", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fx)
        });
        // The parser-factory and font-table keys here each list one distinct part.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.VI.Parsers.GlobalVirtualInstrumentParserFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fy)
        });
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.VI.Parsers.CustomControlParserFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.fz)
        });
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.VI.Parsers.LabVIEWFontTableParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ga)
        });
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.VI.Parsers.VirtualInstrumentParserFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gb)
        });
        // A single part is listed for this cache container.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.Runner.ExistingProjectCompatibilityVICacheContainer", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gh)
        });
        // gi is shared with the IResetState array.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.Runner.FileHeaderTypeCache", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gi)
        });
        // A single part is listed for this prompt name.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.VI.IPasswordPrompt", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gj)
        });
        // From here through DDOOrDCOValueTypeParser most keys are short names without a namespace,
        // each with its own single pointer. Lookups must use these exact strings.
        dictionary.Add("DDOOrDCOValueTypeParserIndexArray", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gk)
        });
        dictionary.Add("DDOOrDCOValueTypeParserStdNumeric", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gl)
        });
        dictionary.Add("ArrayStringParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gm)
        });
        dictionary.Add("ArrayStringsSpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gn)
        });
        dictionary.Add("ColorPair", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.go)
        });
        dictionary.Add("CommentSelectorInfoArrayParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gp)
        });
        // These three heap parser keys are fully qualified, unlike the short keys around them.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.Heap.CommentSelectorInfoParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gq)
        });
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.Heap.ExpressionInfoParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gr)
        });
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.Heap.ExpressionInfoTreeObjectParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gs)
        });
        // Another run of short, unqualified parser keys starts here, each mapping to exactly one
        // pointer.
        dictionary.Add("CursorButtonRecordSpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gt)
        });
        dictionary.Add("GraphBusOrgPre2013SpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gu)
        });
        dictionary.Add("GraphBusOrgPre2013ArrayParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gv)
        });
        dictionary.Add("GraphBusOrgArrayParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gw)
        });
        dictionary.Add("GraphCursorDataSpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gx)
        });
        dictionary.Add("GraphCursorsSpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gy)
        });
        dictionary.Add("GraphPlotDataPre2013SpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.gz)
        });
        dictionary.Add("GraphMPlotPre2013SpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ha)
        });
        dictionary.Add("GraphPlotDataSpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hb)
        });
        dictionary.Add("GraphMPlotSpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hc)
        });
        dictionary.Add("MultipleBooleanSpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hd)
        });
        dictionary.Add("MultipleInt32SpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.he)
        });
        dictionary.Add("PageInfoSpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hf)
        });
        dictionary.Add("ReadAndIgnoreIntArraySpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hg)
        });
        dictionary.Add("ReadAndIgnoreStructArraySpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hh)
        });
        dictionary.Add("ReadArrayOfReferencesSpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hi)
        });
        dictionary.Add("RingSparseValuesSpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hj)
        });
        dictionary.Add("ScaleDataSpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hk)
        });
        dictionary.Add("SpecialParser2dInt8Array", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hl)
        });
        dictionary.Add("SpecialParserReadAndIgnoreRecursive", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hm)
        });
        dictionary.Add("TreeNodeArraySpecialParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hn)
        });
        // A single part is listed for this short key.
        dictionary.Add("DDOOrDCOValueTypeParser", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ho)
        });
        // A single part is listed for this factory name.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.Heap.HeapParserFactory", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hp)
        });
        // A single part is listed for this file type.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.FileTypes.ProjectFiles.SystemDiagramFileType", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hq)
        });
        // Ten pointers, none shared with the IBasicObjectConversionTransformer array.
        dictionary.Add("NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", new IntPtr[10]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hs),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.hy),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jg),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jh),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jx),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jy),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jz),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ka),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kb),
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kc)
        });
        // ht sits between hs and hu in naming but belongs only to this key, not to either
        // transformer array.
        dictionary.Add("NationalInstruments.Conversion.Classic.Converters.IVariantDataFilter", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ht)
        });
        // jd likewise appears only here, outside both transformer arrays.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.Converters.RefnumTypeCache", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.jd)
        });
        // A single part is listed for this converter name.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.Converters.ConnectorPaneConverter", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kf)
        });
        // A single part is listed for this loader name.
        dictionary.Add("NationalInstruments.SourceModel.IPaletteLoader", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kg)
        });
        // A single part is listed for this helper name.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.Converters.CreateNextGenNodeHelper", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.kh)
        });
        // This is the last entry, with ki as its one pointer.
        dictionary.Add("NationalInstruments.Restricted.Conversion.Classic.Converters.BasicObjectConversionTransformations.TransformationManager", new IntPtr[1]
        {
            (IntPtr)(delegate*<ComposablePartDefinition>)(&PartDefinitions0.ki)
        });
        // The dictionary is returned through the IDictionary interface, so the caller gets a
        // mutable map built fresh by this call.
        return dictionary;
    }

    /// <summary>
    /// The identifier is a constant, so every call returns the same value no matter how the factory
    /// fields are set.
    /// </summary>
    public static string GetCatalogIdentifier()
    {
        // Formatting the integer literal 0 yields the text "0", so the method always returns "0".
        return (0).ToString();
    }
}
