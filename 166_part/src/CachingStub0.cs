/*
 * Holds three replaceable delegate fields that turn metadata dictionaries into MEF export, import
 * and part definitions, and wraps each in an internal Create method that ExportsDefinitions0,
 * ImportsDefinitions0 and PartDefinitions0 call. It also returns catalog-level data: a metadata
 * dictionary describing an assembly, an index from contract name to function pointers for the
 * PartDefinitions0 methods, and a fixed identifier. The factory fields must be assigned before any
 * Create method runs, because each Create call invokes its field directly.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// The class is static, so the factory fields are process-wide: assigning one changes how every
/// later Create call builds its definitions.
/// </summary>
public static class CachingStub0
{
    /// <summary>
    /// Builds an export from its owning part and a dictionary whose keys, in ExportsDefinitions0,
    /// are ContractName, Metadata and Accessors. If this field is null, CreateExportDefinition
    /// throws NullReferenceException.
    /// </summary>
    public static System.Func<
        ComposablePartDefinition,
        IDictionary<string, object>,
        ExportDefinition
    > ExportDefinitionFactory;

    /// <summary>
    /// Counterpart for imports. ImportsDefinitions0 passes ContractName, RequiredTypeIdentity and
    /// Accessors, where Accessors is either an int array or a nested dictionary.
    /// </summary>
    public static System.Func<
        ComposablePartDefinition,
        IDictionary<string, object>,
        ImportDefinition
    > ImportDefinitionFactory;

    /// <summary>
    /// Receives part metadata plus two generator functions rather than finished lists. Each
    /// generator takes a ComposablePartDefinition, so the definitions it produces can reference
    /// their owner. PartDefinitions0 passes null for the import generator on parts without imports.
    /// </summary>
    public static System.Func<
        IDictionary<string, object>,
        System.Func<ComposablePartDefinition, IEnumerable<ImportDefinition>>,
        System.Func<ComposablePartDefinition, IEnumerable<ExportDefinition>>,
        ComposablePartDefinition
    > PartDefinitionFactory;

    /// <summary>
    /// Forwards its arguments unchanged. No validation of part or metadata happens here, so any
    /// checking rests with ExportDefinitionFactory.
    /// </summary>
    internal static ExportDefinition CreateExportDefinition(
        ComposablePartDefinition part,
        IDictionary<string, object> metadata
    ) => ExportDefinitionFactory(part, metadata);

    /// <summary>
    /// Same forwarding as CreateExportDefinition, but through ImportDefinitionFactory.
    /// </summary>
    internal static ImportDefinition CreateImportDefinition(
        ComposablePartDefinition part,
        IDictionary<string, object> metadata
    ) => ImportDefinitionFactory(part, metadata);

    /// <summary>
    /// The generators are passed through without being invoked, so they run only if and when
    /// PartDefinitionFactory calls them.
    /// </summary>
    internal static ComposablePartDefinition CreatePartDefinition(
        IDictionary<string, object> metadata,
        System.Func<ComposablePartDefinition, IEnumerable<ImportDefinition>> genImportsDefinition,
        System.Func<ComposablePartDefinition, IEnumerable<ExportDefinition>> genExportsDefinition
    )
    {
        return PartDefinitionFactory(
            metadata,
            genImportsDefinition,
            genExportsDefinition
        );
    }

    /// <summary>
    /// Builds a new two-entry dictionary on each call. Assembly maps to a three-key dictionary
    /// (Location, TimeStamp as a long, FullName). The catalog-type key maps to the Type object of
    /// CachedAssemblyCatalog, not to an instance.
    /// </summary>
    public static IDictionary<string, object> GetCatalogMetadata() =>
        StandardDictionaryGeneratorStub.c(
            "Assembly",
            StandardDictionaryGeneratorStub.d(
                "Location",
                "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.LabVIEW.Core.DLL",
                "TimeStamp",
                636754268469692214L,
                "FullName",
                "NationalInstruments.LabVIEW.Core, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
            ),
            "System.ComponentModel.Composition.Caching.CatalogType",
            typeof(CachedAssemblyCatalog)
        );

    /// <summary>
    /// Maps each contract name to the parts that export it, stored as raw function pointers to
    /// PartDefinitions0 methods cast to nint. To invoke an entry, a caller must cast it back to
    /// delegate*&lt;ComposablePartDefinition&gt; in an unsafe context. PartDefinitions0.m appears
    /// under two keys because its export list (ExportsDefinitions0.u) covers both contracts. The
    /// second key lists both l and m because t and u both export that contract. A new dictionary
    /// and new arrays are built per call.
    /// </summary>
    public static unsafe IDictionary<string, IEnumerable<nint>> GetCatalogIndex() =>
        new Dictionary<string, IEnumerable<nint>>
        {
            {
                "NationalInstruments.FeatureToggles.IFeatureTogglesProvider",
                new nint[1]
                {
                    (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.k
                }
            },
            {
                "NationalInstruments.ComponentEditor.SourceModel.IAutoReferencedPackageFilter",
                new nint[2]
                {
                    (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.l,
                    (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.m
                }
            },
            {
                "NationalInstruments.SourceModel.Envoys.IProjectInitialization",
                new nint[1]
                {
                    (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.m
                }
            },
            {
                "NationalInstruments.LabVIEW.Launcher.MarketSegmentChooserStatusManager",
                new nint[1]
                {
                    (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.n
                }
            },
            {
                "NationalInstruments.Shell.IPushCommandContent",
                new nint[1]
                {
                    (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.o
                }
            },
            {
                "NationalInstruments.LabVIEW.Launcher.MarketSegmentDataLogger",
                new nint[1]
                {
                    (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.p
                }
            },
            {
                "NationalInstruments.LabVIEW.Launcher.MarketSegmentPreference",
                new nint[1]
                {
                    (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.q
                }
            },
            {
                "NationalInstruments.Shell.IUserPreferencesProvider",
                new nint[1]
                {
                    (nint)(delegate*<ComposablePartDefinition>)&PartDefinitions0.r
                }
            }
        };

    /// <summary>
    /// Returns the same constant on every call; nothing here derives it from the metadata or the
    /// index.
    /// </summary>
    public static string GetCatalogIdentifier() => "0";
}
