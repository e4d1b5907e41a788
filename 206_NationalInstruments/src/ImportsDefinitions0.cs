/*
 * Builds the import definitions for composable parts, one static method per import list. Each
 * method passes the ComposablePartDefinition it receives into one
 * CachingStub0.CreateImportDefinition call per import and returns the results as a new array in
 * the order written. Every import is described by alternating string keys and values. ContractName
 * and RequiredTypeIdentity are always present and always hold the same type name. Each import also
 * carries either Accessors or a constructor-parameter description, and may add Cardinality,
 * required metadata keys and types, a creation policy, IsRecomposable or MembertType. The methods
 * share no state and can be called in any order and any number of times, and many of them hold
 * identical content that has to be edited one method at a time.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

    /// <summary>
    /// A static class with no fields, so no call leaves anything behind for a later call, and no
    /// method relies on another having run first. Across this class, calls to c, d, e, f, g and h
    /// carry two, three, four, five, six and seven key/value pairs respectively, and each of those
    /// names is only ever called with that one count. Adding or removing a key in a call therefore
    /// also changes which of them that call uses.
    /// </summary>
    internal static class ImportsDefinitions0
    {
        /// <summary>
        /// Returns a single ICompositionHost import whose Accessors are the pair 100686051 and
        /// 100686052. Many later methods return exactly this content, but each builds its own
        /// array, so a change here reaches no other method.
        /// </summary>
        internal static IEnumerable<ImportDefinition> yo(ComposablePartDefinition @as)
        {
            // The @as argument is the only input and is handed unchanged to
            // CreateImportDefinition, so the definition is bound to whatever part the caller
            // passes. This method does no null check of its own.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        /// <summary>
        /// Same single ICompositionHost import as yo, with the same 100686051/100686052 pair. It is
        /// a separate method, so yo and yp can drift apart if only one of them is edited.
        /// </summary>
        internal static IEnumerable<ImportDefinition> yp(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        /// <summary>
        /// Two imports in this order: IDocumentManager with Accessors 100665516/100665517, then
        /// ICompositionHost with 100665518/100665519. The four numbers run on consecutively across
        /// both imports, and neither import gives a Cardinality key.
        /// </summary>
        internal static IEnumerable<ImportDefinition> yq(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.IDocumentManager", "RequiredTypeIdentity", @"NationalInstruments.Shell.IDocumentManager", "Accessors", new int[] { 100665516, 100665517 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100665518, 100665519 })) };
        }
        /// <summary>
        /// One ICompositionHost import, with its own Accessors pair 100665655 and 100665656, which
        /// no other method here reuses.
        /// </summary>
        internal static IEnumerable<ImportDefinition> yr(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100665655, 100665656 })) };
        }
        /// <summary>
        /// The ICompositionHost import here pairs MembertType with
        /// System.Reflection.MemberTypes.Field and gives Accessors as the single int 67109109
        /// instead of a two-element array. Every call in this class that names MembertType Field
        /// passes Accessors as one int like this, and no other call does.
        /// </summary>
        internal static IEnumerable<ImportDefinition> ys(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "MembertType", System.Reflection.MemberTypes.Field, "Accessors", 67109109)) };
        }
        /// <summary>
        /// One ICompositionHost import with Accessors 100665704 and 100665705, built with the
        /// three-pair form and no cardinality.
        /// </summary>
        internal static IEnumerable<ImportDefinition> yt(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100665704, 100665705 })) };
        }
        /// <summary>
        /// Two imports: ApplicationWebServer, which states no cardinality, then ITriggerController
        /// with ImportCardinality.ZeroOrMore. In MEF, ZeroOrMore accepts zero, one or many matching
        /// exports, so that second import can be satisfied even when nothing exports
        /// ITriggerController.
        /// </summary>
        internal static IEnumerable<ImportDefinition> yu(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.WebServer.ApplicationWebServer", "RequiredTypeIdentity", @"NationalInstruments.WebServer.ApplicationWebServer", "Accessors", new int[] { 100665719, 100665720 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.HelpServer.Triggers.ITriggerController", "RequiredTypeIdentity", @"NationalInstruments.HelpServer.Triggers.ITriggerController", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100665721, 100665722 })) };
        }
        /// <summary>
        /// Three imports, ICompositionHost, IDocumentManager and ILauncherPageFileSystem, whose
        /// Accessors pairs run consecutively from 100665730 to 100665735. None of the three sets a
        /// cardinality or metadata.
        /// </summary>
        internal static IEnumerable<ImportDefinition> yv(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100665730, 100665731 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.IDocumentManager", "RequiredTypeIdentity", @"NationalInstruments.Shell.IDocumentManager", "Accessors", new int[] { 100665732, 100665733 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "RequiredTypeIdentity", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "Accessors", new int[] { 100665734, 100665735 })) };
        }
        /// <summary>
        /// One ICompositionHost import with the pair 100665961 and 100665962. The shape is
        /// identical to yr and yt, and only the numbers differ.
        /// </summary>
        internal static IEnumerable<ImportDefinition> yw(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100665961, 100665962 })) };
        }
        /// <summary>
        /// Returns the same content as yo and yp: one ICompositionHost import with Accessors
        /// 100686051 and 100686052.
        /// </summary>
        internal static IEnumerable<ImportDefinition> yx(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        /// <summary>
        /// Another method with yo's exact content. Like every method here, it allocates a fresh
        /// array on each call, so callers never receive a shared instance.
        /// </summary>
        internal static IEnumerable<ImportDefinition> yy(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        /// <summary>
        /// One ICompositionHost import with Accessors 100682653 and 100682654. aaq further down
        /// returns this same pair.
        /// </summary>
        internal static IEnumerable<ImportDefinition> yz(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100682653, 100682654 })) };
        }
        /// <summary>
        /// A constructor-parameter import of IApplicationFeatureSet. Instead of Accessors, it
        /// passes ImportType "Parameter" and a nested two-pair value from c giving
        /// ParameterPosition 0 and ParameterConstructor 100667526. Every Parameter import in this
        /// class uses position 0 and is the only import in its array.
        /// </summary>
        internal static IEnumerable<ImportDefinition> za(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Core.IApplicationFeatureSet", "RequiredTypeIdentity", @"NationalInstruments.Core.IApplicationFeatureSet", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c("ParameterPosition", 0, "ParameterConstructor", 100667526))) };
        }
        /// <summary>
        /// One ICompositionHost import with the pair 100667870 and 100667871, no cardinality and no
        /// metadata.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zb(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100667870, 100667871 })) };
        }
        /// <summary>
        /// One ICompositionHost import with the pair 100667891 and 100667892. It differs from zb
        /// only in those numbers.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zc(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100667891, 100667892 })) };
        }
        /// <summary>
        /// Three imports: ICompositionHost, then IPaletteLoader and IPaletteType, both ZeroOrMore
        /// and both with required metadata. RequiredMetadataKeys and RequiredMetadataTypes are
        /// parallel arrays: IPaletteLoader pairs PaletteIdentifier with string, and IPaletteType
        /// pairs PaletteIdentifier and PaletteTypeIdentifier each with string. Every call in this
        /// class keeps the two arrays the same length, so a key added without a type at the same
        /// index breaks that match.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zd(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100667929, 100667930 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.g("ContractName", @"NationalInstruments.SourceModel.IPaletteLoader", "RequiredTypeIdentity", @"NationalInstruments.SourceModel.IPaletteLoader", "RequiredMetadataKeys", new string[] { "PaletteIdentifier" }, "RequiredMetadataTypes", new string[] { "string" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100667931, 100667932 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.g("ContractName", @"NationalInstruments.SourceModel.IPaletteType", "RequiredTypeIdentity", @"NationalInstruments.SourceModel.IPaletteType", "RequiredMetadataKeys", new string[] { "PaletteIdentifier", "PaletteTypeIdentifier" }, "RequiredMetadataTypes", new string[] { "string", "string" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100667933, 100667934 })) };
        }
        /// <summary>
        /// One ICompositionHost import with Accessors 100668178 and 100668179.
        /// </summary>
        internal static IEnumerable<ImportDefinition> ze(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100668178, 100668179 })) };
        }
        /// <summary>
        /// One ICompositionHost import with Accessors 100668243 and 100668244, in the same
        /// three-pair form as ze.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zf(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100668243, 100668244 })) };
        }
        /// <summary>
        /// A single HelpIndexSource import with ZeroOrMore cardinality and no metadata keys, which
        /// is why it goes through the four-pair call rather than the six-pair one.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zg(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.ContextualHelp.HelpIndexSource", "RequiredTypeIdentity", @"NationalInstruments.ContextualHelp.HelpIndexSource", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100668273, 100668274 })) };
        }
        /// <summary>
        /// A single HelpIndexPathLookup import with no cardinality, metadata or creation policy,
        /// only ContractName, RequiredTypeIdentity and Accessors 100668392/100668393.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zh(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.ContextualHelp.HelpIndexPathLookup", "RequiredTypeIdentity", @"NationalInstruments.ContextualHelp.HelpIndexPathLookup", "Accessors", new int[] { 100668392, 100668393 })) };
        }
        /// <summary>
        /// Three imports with consecutive pairs from 100668399 to 100668404: ICompositionHost,
        /// ContextHelpFramework, and IHelpDataSource. The last one requires a ContentType metadata
        /// key of type string and takes ZeroOrMore exports.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zi(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100668399, 100668400 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.ContextualHelp.ContextHelpFramework", "RequiredTypeIdentity", @"NationalInstruments.ContextualHelp.ContextHelpFramework", "Accessors", new int[] { 100668401, 100668402 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.g("ContractName", @"NationalInstruments.ContextualHelp.IHelpDataSource", "RequiredTypeIdentity", @"NationalInstruments.ContextualHelp.IHelpDataSource", "RequiredMetadataKeys", new string[] { "ContentType" }, "RequiredMetadataTypes", new string[] { "string" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100668403, 100668404 })) };
        }
        /// <summary>
        /// One ICompositionHost import with the pair 100668416 and 100668417.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zj(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100668416, 100668417 })) };
        }
        /// <summary>
        /// One ICompositionHost import with the pair 100668580 and 100668581.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zk(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100668580, 100668581 })) };
        }
        /// <summary>
        /// One ICompositionHost import with the pair 100668681 and 100668682.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zl(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100668681, 100668682 })) };
        }
        /// <summary>
        /// One ICompositionHost import with the pair 100668957 and 100668958.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zm(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100668957, 100668958 })) };
        }
        /// <summary>
        /// Three imports. ICompositionHost comes first. IApplicationWebServerContentProvider
        /// requires a ContentProviderName string key and is ZeroOrMore. IHttpRequestHandler is
        /// ZeroOrMore with no metadata. The two ZeroOrMore imports take different calls only
        /// because one carries the two metadata arrays.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zn(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100668996, 100668997 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.g("ContractName", @"NationalInstruments.WebServer.IApplicationWebServerContentProvider", "RequiredTypeIdentity", @"NationalInstruments.WebServer.IApplicationWebServerContentProvider", "RequiredMetadataKeys", new string[] { "ContentProviderName" }, "RequiredMetadataTypes", new string[] { "string" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100668998, 100668999 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.WebServer.IHttpRequestHandler", "RequiredTypeIdentity", @"NationalInstruments.WebServer.IHttpRequestHandler", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100669000, 100669001 })) };
        }
        /// <summary>
        /// Begins a run of five methods, zo, zp, zq, zr and zs, that each return yo's single
        /// ICompositionHost import with Accessors 100686051/100686052.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zo(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        /// <summary>
        /// Second of the identical zo–zs run. The 100686051/100686052 pair is the most often
        /// repeated Accessors pair in this class.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zp(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> zq(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        /// <summary>
        /// Fourth of the identical zo–zs run. Editing it leaves its neighbours unchanged.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zr(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        /// <summary>
        /// Last of the identical zo–zs run. zt, which follows, uses a different Accessors pair.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zs(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        /// <summary>
        /// One ICompositionHost import with Accessors 100693774 and 100693775. The same pair
        /// appears again in aaa and aad.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zt(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100693774, 100693775 })) };
        }
        /// <summary>
        /// Returns yo's content again, the ICompositionHost import with 100686051/100686052.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zu(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        /// <summary>
        /// Identical to zu and to yo.
        /// </summary>
        internal static IEnumerable<ImportDefinition> zv(ComposablePartDefinition @as)
        {
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> zw(ComposablePartDefinition @as)
        {
            // Three imports: ITypeKeywordProvider and ITypeServiceProvider, both ZeroOrMore with
            // Accessors 100671692/100671693 and 100671694/100671695, then ICompositionHost with
            // 100671702/100671703. The pairs within one array need not be contiguous; here they
            // jump by seven between the second and third imports.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.ITypeKeywordProvider", "RequiredTypeIdentity", @"NationalInstruments.SourceModel.ITypeKeywordProvider", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100671692, 100671693 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.ITypeServiceProvider", "RequiredTypeIdentity", @"NationalInstruments.SourceModel.ITypeServiceProvider", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100671694, 100671695 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100671702, 100671703 })) };
        }
        internal static IEnumerable<ImportDefinition> zx(ComposablePartDefinition @as)
        {
            // One IStringResourceProvider import that combines a ResourceDictionary string
            // metadata key, ZeroOrMore cardinality and MembertType Field. With seven pairs it uses
            // h, and as a field import its Accessors is the single int 67111316.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.h("ContractName", @"NationalInstruments.CommonModel.IStringResourceProvider", "RequiredTypeIdentity", @"NationalInstruments.CommonModel.IStringResourceProvider", "RequiredMetadataKeys", new string[] { "ResourceDictionary" }, "RequiredMetadataTypes", new string[] { "string" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "MembertType", System.Reflection.MemberTypes.Field, "Accessors", 67111316)) };
        }
        internal static IEnumerable<ImportDefinition> zy(ComposablePartDefinition @as)
        {
            // Returns yo's single ICompositionHost import with 100686051/100686052.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> zz(ComposablePartDefinition @as)
        {
            // A single IAutoLayouter import with ZeroOrMore, so the part can compose with any
            // number of exports of that contract, including none.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.AutoLayout.IAutoLayouter", "RequiredTypeIdentity", @"NationalInstruments.AutoLayout.IAutoLayouter", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100672860, 100672861 })) };
        }
        internal static IEnumerable<ImportDefinition> aaa(ComposablePartDefinition @as)
        {
            // Same content as zt: ICompositionHost with Accessors 100693774 and 100693775.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100693774, 100693775 })) };
        }
        internal static IEnumerable<ImportDefinition> aab(ComposablePartDefinition @as)
        {
            // Returns yo's single ICompositionHost import with 100686051/100686052.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> aac(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100684718 and 100684719. aaf returns the
            // same pair.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100684718, 100684719 })) };
        }
        internal static IEnumerable<ImportDefinition> aad(ComposablePartDefinition @as)
        {
            // Third method with zt's pair 100693774/100693775, after zt and aaa.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100693774, 100693775 })) };
        }
        internal static IEnumerable<ImportDefinition> aae(ComposablePartDefinition @as)
        {
            // Returns yo's content unchanged.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> aaf(ComposablePartDefinition @as)
        {
            // Same content as aac: ICompositionHost with 100684718 and 100684719.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100684718, 100684719 })) };
        }
        internal static IEnumerable<ImportDefinition> aag(ComposablePartDefinition @as)
        {
            // A single TransactionLogger import marked IsRecomposable true, with no Cardinality
            // key. In MEF, a recomposable import may be set again when the available exports
            // change after the part is first composed.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.TransactionLogger", "RequiredTypeIdentity", @"NationalInstruments.SourceModel.TransactionLogger", "IsRecomposable", true, "Accessors", new int[] { 100673576, 100673577 })) };
        }
        internal static IEnumerable<ImportDefinition> aah(ComposablePartDefinition @as)
        {
            // Returns yo's single ICompositionHost import.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> aai(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100678567 and 100678568.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100678567, 100678568 })) };
        }
        internal static IEnumerable<ImportDefinition> aaj(ComposablePartDefinition @as)
        {
            // Returns yo's single ICompositionHost import with 100686051/100686052.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> aak(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100679552 and 100679553.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100679552, 100679553 })) };
        }
        internal static IEnumerable<ImportDefinition> aal(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100680081 and 100680082.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100680081, 100680082 })) };
        }
        internal static IEnumerable<ImportDefinition> aam(ComposablePartDefinition @as)
        {
            // Two imports, ICompositionHost then ZeroOrMore ITypeServiceProvider. zw imports both
            // contracts too, in the opposite order and with other Accessors pairs.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100682382, 100682383 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.ITypeServiceProvider", "RequiredTypeIdentity", @"NationalInstruments.SourceModel.ITypeServiceProvider", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100682384, 100682385 })) };
        }
        internal static IEnumerable<ImportDefinition> aan(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100682416 and 100682417.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100682416, 100682417 })) };
        }
        internal static IEnumerable<ImportDefinition> aao(ComposablePartDefinition @as)
        {
            // Two imports. INamespaceSchema comes first and requires NamespaceName and
            // SchemaVersion, both typed string, in that index order, with ZeroOrMore.
            // ICompositionHost follows with 100682486/100682487.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.g("ContractName", @"NationalInstruments.DynamicProperties.INamespaceSchema", "RequiredTypeIdentity", @"NationalInstruments.DynamicProperties.INamespaceSchema", "RequiredMetadataKeys", new string[] { "NamespaceName", "SchemaVersion" }, "RequiredMetadataTypes", new string[] { "string", "string" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100682484, 100682485 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100682486, 100682487 })) };
        }
        internal static IEnumerable<ImportDefinition> aap(ComposablePartDefinition @as)
        {
            // Returns yo's single ICompositionHost import.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> aaq(ComposablePartDefinition @as)
        {
            // Same content as yz: ICompositionHost with 100682653 and 100682654.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100682653, 100682654 })) };
        }
        internal static IEnumerable<ImportDefinition> aar(ComposablePartDefinition @as)
        {
            // A constructor-parameter import of ICompositionHost at ParameterPosition 0 with
            // ParameterConstructor 100682959. Like za, it has no Accessors key.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c("ParameterPosition", 0, "ParameterConstructor", 100682959))) };
        }
        internal static IEnumerable<ImportDefinition> aas(ComposablePartDefinition @as)
        {
            // Returns yo's single ICompositionHost import with 100686051/100686052.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> aat(ComposablePartDefinition @as)
        {
            // A constructor-parameter import of ICompositionHost at position 0, differing from aar
            // only in ParameterConstructor 100685391.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c("ParameterPosition", 0, "ParameterConstructor", 100685391))) };
        }
        internal static IEnumerable<ImportDefinition> aau(ComposablePartDefinition @as)
        {
            // Starts a run of six methods, aau through aaz, that each return yo's ICompositionHost
            // import with 100686051/100686052.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> aav(ComposablePartDefinition @as)
        {
            // Second of the identical aau–aaz run.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> aaw(ComposablePartDefinition @as)
        {
            // Third of the identical aau–aaz run.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> aax(ComposablePartDefinition @as)
        {
            // Fourth of the identical aau–aaz run.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> aay(ComposablePartDefinition @as)
        {
            // Fifth of the identical aau–aaz run.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> aaz(ComposablePartDefinition @as)
        {
            // Last of the identical aau–aaz run. aba, which follows, switches to another pair.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> aba(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100695057 and 100695058. The same pair
            // appears in abs, aci, ack, adz, aea and aeb.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695057, 100695058 })) };
        }
        internal static IEnumerable<ImportDefinition> abb(ComposablePartDefinition @as)
        {
            // Returns yo's single ICompositionHost import.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> abc(ComposablePartDefinition @as)
        {
            // One HtmlGuidedHelpMap import given as a field: MembertType Field with the single
            // Accessors int 67115796.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.InteractiveDocumentation.Model.HtmlGuidedHelpMap", "RequiredTypeIdentity", @"NationalInstruments.InteractiveDocumentation.Model.HtmlGuidedHelpMap", "MembertType", System.Reflection.MemberTypes.Field, "Accessors", 67115796)) };
        }
        internal static IEnumerable<ImportDefinition> abd(ComposablePartDefinition @as)
        {
            // Two imports: HtmlGuidedHelpMap with the two-element Accessors 100687002/100687003,
            // then IApplicationFeatureSet. abc imports the same HtmlGuidedHelpMap contract in the
            // field form, so one contract can appear either way.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.InteractiveDocumentation.Model.HtmlGuidedHelpMap", "RequiredTypeIdentity", @"NationalInstruments.InteractiveDocumentation.Model.HtmlGuidedHelpMap", "Accessors", new int[] { 100687002, 100687003 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Core.IApplicationFeatureSet", "RequiredTypeIdentity", @"NationalInstruments.Core.IApplicationFeatureSet", "Accessors", new int[] { 100687004, 100687005 })) };
        }
        internal static IEnumerable<ImportDefinition> abe(ComposablePartDefinition @as)
        {
            // Mixes both Accessors forms in one array: ICompositionHost as a field with the single
            // int 67115802, then IDocumentManager with the pair 100687010/100687011.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "MembertType", System.Reflection.MemberTypes.Field, "Accessors", 67115802)), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.IDocumentManager", "RequiredTypeIdentity", @"NationalInstruments.Shell.IDocumentManager", "Accessors", new int[] { 100687010, 100687011 })) };
        }
        internal static IEnumerable<ImportDefinition> abf(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100687185 and 100687186.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100687185, 100687186 })) };
        }
        internal static IEnumerable<ImportDefinition> abg(ComposablePartDefinition @as)
        {
            // A ZeroOrMore IndexGeneratorNonPersistent import requiring four metadata keys, typed
            // by index. Weight is double, Category and DisplayName are string, and ClientIds is
            // given as the assembly-qualified name of IEnumerable<string> instead of a short
            // alias.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.g("ContractName", @"NationalInstruments.Search.IndexGeneratorNonPersistent", "RequiredTypeIdentity", @"NationalInstruments.Search.IndexGeneratorNonPersistent", "RequiredMetadataKeys", new string[] { "Weight", "Category", "DisplayName", "ClientIds" }, "RequiredMetadataTypes", new string[] { "double", "string", "string", "System.Collections.Generic.IEnumerable`1[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100687228, 100687229 })) };
        }
        internal static IEnumerable<ImportDefinition> abh(ComposablePartDefinition @as)
        {
            // A ZeroOrMore IIndexInformation import requiring exactly the same four keys and types
            // as abg, in the same order.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.g("ContractName", @"NationalInstruments.Search.IIndexInformation", "RequiredTypeIdentity", @"NationalInstruments.Search.IIndexInformation", "RequiredMetadataKeys", new string[] { "Weight", "Category", "DisplayName", "ClientIds" }, "RequiredMetadataTypes", new string[] { "double", "string", "string", "System.Collections.Generic.IEnumerable`1[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100687242, 100687243 })) };
        }
        internal static IEnumerable<ImportDefinition> abi(ComposablePartDefinition @as)
        {
            // A single IndexManagerNonPersistent import in the plain three-pair form.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Restricted.Search.Broker.Search.IndexManagerNonPersistent", "RequiredTypeIdentity", @"NationalInstruments.Restricted.Search.Broker.Search.IndexManagerNonPersistent", "Accessors", new int[] { 100687248, 100687249 })) };
        }
        internal static IEnumerable<ImportDefinition> abj(ComposablePartDefinition @as)
        {
            // A single IndexManagerPersistent import, matching abi's shape with its own contract
            // and Accessors 100687261/100687262.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Restricted.Search.Broker.Search.IndexManagerPersistent", "RequiredTypeIdentity", @"NationalInstruments.Restricted.Search.Broker.Search.IndexManagerPersistent", "Accessors", new int[] { 100687261, 100687262 })) };
        }
        /// <summary>
        /// Builds six imports. After ICompositionHost come five ZeroOrMore imports that each state
        /// a RequiredCreationPolicy, so each has seven pairs and goes through h.
        /// </summary>
        internal static IEnumerable<ImportDefinition> abk(ComposablePartDefinition @as)
        {
            // SearchBase and AttachedSearchBase require Weight (double), Categories, DisplayNames
            // and ClientIds (each IEnumerable<string>) and IndexManager (int), with NonShared
            // policy. IndexGeneratorNonPersistent and IIndexInformation repeat abg and abh's
            // metadata, with NonShared added. HitActions requires only Categories and asks for
            // Shared. In MEF, an import with a required policy matches only exports whose part
            // allows that policy.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100687269, 100687270 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.h("ContractName", @"NationalInstruments.Search.SearchBase", "RequiredTypeIdentity", @"NationalInstruments.Search.SearchBase", "RequiredMetadataKeys", new string[] { "Weight", "Categories", "DisplayNames", "ClientIds", "IndexManager" }, "RequiredMetadataTypes", new string[] { "double", "System.Collections.Generic.IEnumerable`1[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", "System.Collections.Generic.IEnumerable`1[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", "System.Collections.Generic.IEnumerable`1[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", "int" }, "RequiredCreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100687271, 100687272 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.h("ContractName", @"NationalInstruments.Search.AttachedSearchBase", "RequiredTypeIdentity", @"NationalInstruments.Search.AttachedSearchBase", "RequiredMetadataKeys", new string[] { "Weight", "Categories", "DisplayNames", "ClientIds", "IndexManager" }, "RequiredMetadataTypes", new string[] { "double", "System.Collections.Generic.IEnumerable`1[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", "System.Collections.Generic.IEnumerable`1[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", "System.Collections.Generic.IEnumerable`1[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", "int" }, "RequiredCreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100687273, 100687274 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.h("ContractName", @"NationalInstruments.Search.IndexGeneratorNonPersistent", "RequiredTypeIdentity", @"NationalInstruments.Search.IndexGeneratorNonPersistent", "RequiredMetadataKeys", new string[] { "Weight", "Category", "DisplayName", "ClientIds" }, "RequiredMetadataTypes", new string[] { "double", "string", "string", "System.Collections.Generic.IEnumerable`1[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" }, "RequiredCreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100687275, 100687276 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.h("ContractName", @"NationalInstruments.Search.IIndexInformation", "RequiredTypeIdentity", @"NationalInstruments.Search.IIndexInformation", "RequiredMetadataKeys", new string[] { "Weight", "Category", "DisplayName", "ClientIds" }, "RequiredMetadataTypes", new string[] { "double", "string", "string", "System.Collections.Generic.IEnumerable`1[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" }, "RequiredCreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100687277, 100687278 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.h("ContractName", @"NationalInstruments.Search.HitActions", "RequiredTypeIdentity", @"NationalInstruments.Search.HitActions", "RequiredMetadataKeys", new string[] { "Categories" }, "RequiredMetadataTypes", new string[] { "System.Collections.Generic.IEnumerable`1[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" }, "RequiredCreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100687279, 100687280 })) };
        }
        internal static IEnumerable<ImportDefinition> abl(ComposablePartDefinition @as)
        {
            // Begins a run of four methods, abl, abm, abn and abo, each returning yo's
            // ICompositionHost import with 100686051/100686052.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> abm(ComposablePartDefinition @as)
        {
            // Second of the identical abl–abo run.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> abn(ComposablePartDefinition @as)
        {
            // Third of the identical abl–abo run.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> abo(ComposablePartDefinition @as)
        {
            // Last of the identical abl–abo run.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> abp(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100687396 and 100687397.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100687396, 100687397 })) };
        }
        internal static IEnumerable<ImportDefinition> abq(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100695140 and 100695141.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695140, 100695141 })) };
        }
        internal static IEnumerable<ImportDefinition> abr(ComposablePartDefinition @as)
        {
            // Returns yo's single ICompositionHost import.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> abs(ComposablePartDefinition @as)
        {
            // Same content as aba: ICompositionHost with 100695057 and 100695058.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695057, 100695058 })) };
        }
        internal static IEnumerable<ImportDefinition> abt(ComposablePartDefinition @as)
        {
            // Two field imports, TriggerControllerFactory and ICompositionHost, each with
            // MembertType Field and a single Accessors int. The two ints, 67116038 and 67116039,
            // are consecutive.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.HelpServer.Triggers.TriggerControllerFactory", "RequiredTypeIdentity", @"NationalInstruments.HelpServer.Triggers.TriggerControllerFactory", "MembertType", System.Reflection.MemberTypes.Field, "Accessors", 67116038)), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "MembertType", System.Reflection.MemberTypes.Field, "Accessors", 67116039)) };
        }
        internal static IEnumerable<ImportDefinition> abu(ComposablePartDefinition @as)
        {
            // Returns yo's single ICompositionHost import.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> abv(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100693874 and 100693875. The same pair
            // reappears in adb, adf and adg.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100693874, 100693875 })) };
        }
        internal static IEnumerable<ImportDefinition> abw(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100688814 and 100688815.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100688814, 100688815 })) };
        }
        internal static IEnumerable<ImportDefinition> abx(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100688826 and 100688827.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100688826, 100688827 })) };
        }
        internal static IEnumerable<ImportDefinition> aby(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100689450 and 100689451.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100689450, 100689451 })) };
        }
        internal static IEnumerable<ImportDefinition> abz(ComposablePartDefinition @as)
        {
            // A ZeroOrMore IMarkupExtensionExpression import requiring a single Name key of type
            // string.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.g("ContractName", @"NationalInstruments.SourceModel.IMarkupExtensionExpression", "RequiredTypeIdentity", @"NationalInstruments.SourceModel.IMarkupExtensionExpression", "RequiredMetadataKeys", new string[] { "Name" }, "RequiredMetadataTypes", new string[] { "string" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100689751, 100689752 })) };
        }
        internal static IEnumerable<ImportDefinition> aca(ComposablePartDefinition @as)
        {
            // A ZeroOrMore IAssemblyResources import requiring AssemblyName and
            // ProvidedResourcesPrefix, both string, at matching indexes of the two arrays.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.g("ContractName", @"NationalInstruments.Core.IAssemblyResources", "RequiredTypeIdentity", @"NationalInstruments.Core.IAssemblyResources", "RequiredMetadataKeys", new string[] { "AssemblyName", "ProvidedResourcesPrefix" }, "RequiredMetadataTypes", new string[] { "string", "string" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100689761, 100689762 })) };
        }
        internal static IEnumerable<ImportDefinition> acb(ComposablePartDefinition @as)
        {
            // A constructor-parameter import of ICompositionHost at position 0 with
            // ParameterConstructor 100689948.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c("ParameterPosition", 0, "ParameterConstructor", 100689948))) };
        }
        internal static IEnumerable<ImportDefinition> acc(ComposablePartDefinition @as)
        {
            // Returns yo's single ICompositionHost import.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> acd(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100690114 and 100690115.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100690114, 100690115 })) };
        }
        internal static IEnumerable<ImportDefinition> ace(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100690235 and 100690236.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100690235, 100690236 })) };
        }
        internal static IEnumerable<ImportDefinition> acf(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100690687 and 100690688.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100690687, 100690688 })) };
        }
        internal static IEnumerable<ImportDefinition> acg(ComposablePartDefinition @as)
        {
            // Imports ICompositionHostManager, a separate contract from ICompositionHost. adc and
            // adu import it as well, each with its own Accessors pair.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHostManager", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHostManager", "Accessors", new int[] { 100690848, 100690849 })) };
        }
        /// <summary>
        /// Returns seven imports, the largest array in this class.
        /// </summary>
        internal static IEnumerable<ImportDefinition> ach(ComposablePartDefinition @as)
        {
            // The order is IFileTypeManager, IApplicationFeatureSet, ICompositionHost,
            // IStorageType, IRecentProjectsManager, IPromptForProjectClose,
            // IPromptForDocumentClose. IStorageType is ZeroOrMore and requires UniqueId, Scheme
            // and Name, all string. Both prompt imports are ZeroOrMore without metadata. The
            // Accessors pairs skip 100691239/100691240 and jump from 100691246 to 100691365.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Envoys.IFileTypeManager", "RequiredTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IFileTypeManager", "Accessors", new int[] { 100691235, 100691236 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Core.IApplicationFeatureSet", "RequiredTypeIdentity", @"NationalInstruments.Core.IApplicationFeatureSet", "Accessors", new int[] { 100691237, 100691238 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100691241, 100691242 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.g("ContractName", @"NationalInstruments.SourceModel.Envoys.IStorageType", "RequiredTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IStorageType", "RequiredMetadataKeys", new string[] { "UniqueId", "Scheme", "Name" }, "RequiredMetadataTypes", new string[] { "string", "string", "string" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100691243, 100691244 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.IRecentProjectsManager", "RequiredTypeIdentity", @"NationalInstruments.Shell.IRecentProjectsManager", "Accessors", new int[] { 100691245, 100691246 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Shell.IPromptForProjectClose", "RequiredTypeIdentity", @"NationalInstruments.Shell.IPromptForProjectClose", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100691365, 100691366 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Shell.IPromptForDocumentClose", "RequiredTypeIdentity", @"NationalInstruments.Shell.IPromptForDocumentClose", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100691367, 100691368 })) };
        }
        internal static IEnumerable<ImportDefinition> aci(ComposablePartDefinition @as)
        {
            // Same content as aba: ICompositionHost with 100695057/100695058.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695057, 100695058 })) };
        }
        internal static IEnumerable<ImportDefinition> acj(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100694616 and 100694617.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100694616, 100694617 })) };
        }
        internal static IEnumerable<ImportDefinition> ack(ComposablePartDefinition @as)
        {
            // Same content as aba and aci.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695057, 100695058 })) };
        }
        /// <summary>
        /// Four imports, and the third carries the most required metadata in this class.
        /// </summary>
        internal static IEnumerable<ImportDefinition> acl(ComposablePartDefinition @as)
        {
            // IDocumentManager and ICompositionHost come first. IToolWindowType requires nine
            // keys: UniqueID, Name, SmallImagePath, LargeImagePath, AssociatedDocumentType as
            // string, Weight as double, and the three Default keys as assembly-qualified names of
            // ToolWindowCreationTime, ToolWindowCreationMode and ToolWindowLocation. It is
            // ZeroOrMore and recomposable. IPushCommandContent closes the array as ZeroOrMore.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.IDocumentManager", "RequiredTypeIdentity", @"NationalInstruments.Shell.IDocumentManager", "Accessors", new int[] { 100691693, 100691694 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100691695, 100691696 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.h("ContractName", @"NationalInstruments.Shell.IToolWindowType", "RequiredTypeIdentity", @"NationalInstruments.Shell.IToolWindowType", "RequiredMetadataKeys", new string[] { "UniqueID", "Name", "SmallImagePath", "LargeImagePath", "DefaultCreationTime", "DefaultCreationMode", "DefaultLocation", "AssociatedDocumentType", "Weight" }, "RequiredMetadataTypes", new string[] { "string", "string", "string", "string", "NationalInstruments.Shell.ToolWindowCreationTime, NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "NationalInstruments.Shell.ToolWindowCreationMode, NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "NationalInstruments.Shell.ToolWindowLocation, NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "string", "double" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "IsRecomposable", true, "Accessors", new int[] { 100691697, 100691698 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Shell.IPushCommandContent", "RequiredTypeIdentity", @"NationalInstruments.Shell.IPushCommandContent", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100691699, 100691700 })) };
        }
        internal static IEnumerable<ImportDefinition> acm(ComposablePartDefinition @as)
        {
            // A single ILauncherPageFileSystem import with Accessors 100691956 and 100691957.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "RequiredTypeIdentity", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "Accessors", new int[] { 100691956, 100691957 })) };
        }
        internal static IEnumerable<ImportDefinition> acn(ComposablePartDefinition @as)
        {
            // ICompositionHost with 100695475/100695476, then IApplicationFeatureSet with
            // 100695477/100695478. acp, act and acv return this same pair of imports.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695475, 100695476 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Core.IApplicationFeatureSet", "RequiredTypeIdentity", @"NationalInstruments.Core.IApplicationFeatureSet", "Accessors", new int[] { 100695477, 100695478 })) };
        }
        internal static IEnumerable<ImportDefinition> aco(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100695613 and 100695614. adk and adl
            // return the same pair.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695613, 100695614 })) };
        }
        internal static IEnumerable<ImportDefinition> acp(ComposablePartDefinition @as)
        {
            // Same two imports as acn, with the 100695475 to 100695478 Accessors.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695475, 100695476 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Core.IApplicationFeatureSet", "RequiredTypeIdentity", @"NationalInstruments.Core.IApplicationFeatureSet", "Accessors", new int[] { 100695477, 100695478 })) };
        }
        internal static IEnumerable<ImportDefinition> acq(ComposablePartDefinition @as)
        {
            // ICompositionHost with 100695488/100695489 and IApplicationFeatureSet with
            // 100695490/100695491. acr, acs and acu repeat it, interleaved with the acn group's
            // methods, so nearby names do not imply the same content.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695488, 100695489 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Core.IApplicationFeatureSet", "RequiredTypeIdentity", @"NationalInstruments.Core.IApplicationFeatureSet", "Accessors", new int[] { 100695490, 100695491 })) };
        }
        internal static IEnumerable<ImportDefinition> acr(ComposablePartDefinition @as)
        {
            // Same content as acq, from the 100695488 group.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695488, 100695489 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Core.IApplicationFeatureSet", "RequiredTypeIdentity", @"NationalInstruments.Core.IApplicationFeatureSet", "Accessors", new int[] { 100695490, 100695491 })) };
        }
        internal static IEnumerable<ImportDefinition> acs(ComposablePartDefinition @as)
        {
            // Same content as acq, from the 100695488 group.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695488, 100695489 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Core.IApplicationFeatureSet", "RequiredTypeIdentity", @"NationalInstruments.Core.IApplicationFeatureSet", "Accessors", new int[] { 100695490, 100695491 })) };
        }
        internal static IEnumerable<ImportDefinition> act(ComposablePartDefinition @as)
        {
            // Same content as acn, from the 100695475 group.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695475, 100695476 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Core.IApplicationFeatureSet", "RequiredTypeIdentity", @"NationalInstruments.Core.IApplicationFeatureSet", "Accessors", new int[] { 100695477, 100695478 })) };
        }
        internal static IEnumerable<ImportDefinition> acu(ComposablePartDefinition @as)
        {
            // Same content as acq, from the 100695488 group.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695488, 100695489 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Core.IApplicationFeatureSet", "RequiredTypeIdentity", @"NationalInstruments.Core.IApplicationFeatureSet", "Accessors", new int[] { 100695490, 100695491 })) };
        }
        internal static IEnumerable<ImportDefinition> acv(ComposablePartDefinition @as)
        {
            // Same content as acn, from the 100695475 group.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695475, 100695476 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Core.IApplicationFeatureSet", "RequiredTypeIdentity", @"NationalInstruments.Core.IApplicationFeatureSet", "Accessors", new int[] { 100695477, 100695478 })) };
        }
        internal static IEnumerable<ImportDefinition> acw(ComposablePartDefinition @as)
        {
            // A constructor-parameter import of ICompositionHost at position 0 with
            // ParameterConstructor 100691998.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c("ParameterPosition", 0, "ParameterConstructor", 100691998))) };
        }
        internal static IEnumerable<ImportDefinition> acx(ComposablePartDefinition @as)
        {
            // Same parameter import shape as acw, with ParameterConstructor 100692001, three above
            // acw's value.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c("ParameterPosition", 0, "ParameterConstructor", 100692001))) };
        }
        internal static IEnumerable<ImportDefinition> acy(ComposablePartDefinition @as)
        {
            // Same parameter import shape again, with ParameterConstructor 100692004, three above
            // acx's value.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c("ParameterPosition", 0, "ParameterConstructor", 100692004))) };
        }
        internal static IEnumerable<ImportDefinition> acz(ComposablePartDefinition @as)
        {
            // A ZeroOrMore ILauncherSetupService import requiring a Weight key of type double. ada
            // returns identical content.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.g("ContractName", @"NationalInstruments.Shell.Launcher.ILauncherSetupService", "RequiredTypeIdentity", @"NationalInstruments.Shell.Launcher.ILauncherSetupService", "RequiredMetadataKeys", new string[] { "Weight" }, "RequiredMetadataTypes", new string[] { "double" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100695688, 100695689 })) };
        }
        internal static IEnumerable<ImportDefinition> ada(ComposablePartDefinition @as)
        {
            // Same ILauncherSetupService import as acz, including Accessors 100695688/100695689.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.g("ContractName", @"NationalInstruments.Shell.Launcher.ILauncherSetupService", "RequiredTypeIdentity", @"NationalInstruments.Shell.Launcher.ILauncherSetupService", "RequiredMetadataKeys", new string[] { "Weight" }, "RequiredMetadataTypes", new string[] { "double" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100695688, 100695689 })) };
        }
        internal static IEnumerable<ImportDefinition> adb(ComposablePartDefinition @as)
        {
            // Same content as abv: ICompositionHost with 100693874 and 100693875.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100693874, 100693875 })) };
        }
        internal static IEnumerable<ImportDefinition> adc(ComposablePartDefinition @as)
        {
            // An ICompositionHostManager import with Accessors 100692379 and 100692380.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHostManager", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHostManager", "Accessors", new int[] { 100692379, 100692380 })) };
        }
        internal static IEnumerable<ImportDefinition> ade(ComposablePartDefinition @as)
        {
            // A ZeroOrMore, recomposable IProjectMutationFactory import requiring NamespaceName
            // and Version, both string. aao uses NamespaceName with SchemaVersion instead, so the
            // two key lists differ.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.h("ContractName", @"NationalInstruments.SourceModel.IProjectMutationFactory", "RequiredTypeIdentity", @"NationalInstruments.SourceModel.IProjectMutationFactory", "RequiredMetadataKeys", new string[] { "NamespaceName", "Version" }, "RequiredMetadataTypes", new string[] { "string", "string" }, "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "IsRecomposable", true, "Accessors", new int[] { 100692484, 100692485 })) };
        }
        internal static IEnumerable<ImportDefinition> adf(ComposablePartDefinition @as)
        {
            // Same content as abv and adb.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100693874, 100693875 })) };
        }
        internal static IEnumerable<ImportDefinition> adg(ComposablePartDefinition @as)
        {
            // Same content as abv, adb and adf.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100693874, 100693875 })) };
        }
        internal static IEnumerable<ImportDefinition> adh(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100693735 and 100693736.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100693735, 100693736 })) };
        }
        internal static IEnumerable<ImportDefinition> adi(ComposablePartDefinition @as)
        {
            // ICompositionHost with 100694360/100694361, then a ZeroOrMore
            // IProvidePresentationResources import with 100694363/100694364, skipping 100694362.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100694360, 100694361 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.Shell.IProvidePresentationResources", "RequiredTypeIdentity", @"NationalInstruments.Shell.IProvidePresentationResources", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100694363, 100694364 })) };
        }
        internal static IEnumerable<ImportDefinition> adj(ComposablePartDefinition @as)
        {
            // A single IDocumentManager import with Accessors 100694399 and 100694400.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.IDocumentManager", "RequiredTypeIdentity", @"NationalInstruments.Shell.IDocumentManager", "Accessors", new int[] { 100694399, 100694400 })) };
        }
        internal static IEnumerable<ImportDefinition> adk(ComposablePartDefinition @as)
        {
            // Same content as aco: ICompositionHost with 100695613 and 100695614.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695613, 100695614 })) };
        }
        internal static IEnumerable<ImportDefinition> adl(ComposablePartDefinition @as)
        {
            // Same content as aco and adk.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695613, 100695614 })) };
        }
        internal static IEnumerable<ImportDefinition> adm(ComposablePartDefinition @as)
        {
            // A single ISession import with Accessors 100695719 and 100695720.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Search.ISession", "RequiredTypeIdentity", @"NationalInstruments.Search.ISession", "Accessors", new int[] { 100695719, 100695720 })) };
        }
        internal static IEnumerable<ImportDefinition> adn(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100695909 and 100695910.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695909, 100695910 })) };
        }
        /// <summary>
        /// Three imports: ICompositionHost, ILauncherPageFileSystem, and the System.String
        /// contract, which is ZeroOrMore and recomposable.
        /// </summary>
        internal static IEnumerable<ImportDefinition> ado(ComposablePartDefinition @as)
        {
            // The String import is the only one given five pairs, so f appears only in this group.
            // ado, adp, adq, adr and ads return the same three imports, and adt adds one before
            // them.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100696551, 100696552 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "RequiredTypeIdentity", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "Accessors", new int[] { 100696553, 100696554 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.f("ContractName", @"System.String", "RequiredTypeIdentity", @"System.String", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "IsRecomposable", true, "Accessors", new int[] { 100696555, 100696556 })) };
        }
        internal static IEnumerable<ImportDefinition> adp(ComposablePartDefinition @as)
        {
            // Same three imports as ado.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100696551, 100696552 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "RequiredTypeIdentity", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "Accessors", new int[] { 100696553, 100696554 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.f("ContractName", @"System.String", "RequiredTypeIdentity", @"System.String", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "IsRecomposable", true, "Accessors", new int[] { 100696555, 100696556 })) };
        }
        internal static IEnumerable<ImportDefinition> adq(ComposablePartDefinition @as)
        {
            // Same three imports as ado.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100696551, 100696552 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "RequiredTypeIdentity", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "Accessors", new int[] { 100696553, 100696554 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.f("ContractName", @"System.String", "RequiredTypeIdentity", @"System.String", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "IsRecomposable", true, "Accessors", new int[] { 100696555, 100696556 })) };
        }
        internal static IEnumerable<ImportDefinition> adr(ComposablePartDefinition @as)
        {
            // Same three imports as ado.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100696551, 100696552 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "RequiredTypeIdentity", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "Accessors", new int[] { 100696553, 100696554 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.f("ContractName", @"System.String", "RequiredTypeIdentity", @"System.String", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "IsRecomposable", true, "Accessors", new int[] { 100696555, 100696556 })) };
        }
        internal static IEnumerable<ImportDefinition> ads(ComposablePartDefinition @as)
        {
            // Same three imports as ado.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100696551, 100696552 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "RequiredTypeIdentity", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "Accessors", new int[] { 100696553, 100696554 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.f("ContractName", @"System.String", "RequiredTypeIdentity", @"System.String", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "IsRecomposable", true, "Accessors", new int[] { 100696555, 100696556 })) };
        }
        internal static IEnumerable<ImportDefinition> adt(ComposablePartDefinition @as)
        {
            // IRecentProjectsManager with 100696485/100696486 comes first. The ado group's
            // ICompositionHost, ILauncherPageFileSystem and recomposable ZeroOrMore String imports
            // follow with the same Accessors, so this array has four elements.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.IRecentProjectsManager", "RequiredTypeIdentity", @"NationalInstruments.Shell.IRecentProjectsManager", "Accessors", new int[] { 100696485, 100696486 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100696551, 100696552 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "RequiredTypeIdentity", @"NationalInstruments.Shell.Launcher.Model.ILauncherPageFileSystem", "Accessors", new int[] { 100696553, 100696554 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.f("ContractName", @"System.String", "RequiredTypeIdentity", @"System.String", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "IsRecomposable", true, "Accessors", new int[] { 100696555, 100696556 })) };
        }
        internal static IEnumerable<ImportDefinition> adu(ComposablePartDefinition @as)
        {
            // An ICompositionHostManager import with Accessors 100696637 and 100696638.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHostManager", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHostManager", "Accessors", new int[] { 100696637, 100696638 })) };
        }
        internal static IEnumerable<ImportDefinition> adv(ComposablePartDefinition @as)
        {
            // Returns yo's single ICompositionHost import with 100686051/100686052.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> adw(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100697443 and 100697444.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100697443, 100697444 })) };
        }
        internal static IEnumerable<ImportDefinition> adx(ComposablePartDefinition @as)
        {
            // Returns yo's single ICompositionHost import.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100686051, 100686052 })) };
        }
        internal static IEnumerable<ImportDefinition> ady(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100697830 and 100697831.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100697830, 100697831 })) };
        }
        internal static IEnumerable<ImportDefinition> adz(ComposablePartDefinition @as)
        {
            // Same content as aba: ICompositionHost with 100695057/100695058.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695057, 100695058 })) };
        }
        internal static IEnumerable<ImportDefinition> aea(ComposablePartDefinition @as)
        {
            // Same content as aba and adz.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695057, 100695058 })) };
        }
        internal static IEnumerable<ImportDefinition> aeb(ComposablePartDefinition @as)
        {
            // Same content as aba, adz and aea.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100695057, 100695058 })) };
        }
        internal static IEnumerable<ImportDefinition> aec(ComposablePartDefinition @as)
        {
            // One ICompositionHost import with Accessors 100700052 and 100700053. aed returns the
            // same pair.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100700052, 100700053 })) };
        }
        internal static IEnumerable<ImportDefinition> aed(ComposablePartDefinition @as)
        {
            // Same content as aec.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100700052, 100700053 })) };
        }
        internal static IEnumerable<ImportDefinition> aee(ComposablePartDefinition @as)
        {
            // ICompositionHost with 100708293/100708294, then a ZeroOrMore ICustomTypeSerializer
            // import with 100708295/100708296, so any number of serializer exports, including
            // none, can satisfy the second import.
            return new ImportDefinition[] { CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", @"NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 100708293, 100708294 })), CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.CommonModel.ICustomTypeSerializer", "RequiredTypeIdentity", @"NationalInstruments.CommonModel.ICustomTypeSerializer", "Cardinality", System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100708295, 100708296 })) };
        }
    }
