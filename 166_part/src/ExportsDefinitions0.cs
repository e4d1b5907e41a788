/*
 * Supplies, per part, the list of MEF export definitions, each built by handing the owning part
 * and a metadata dictionary to CachingStub0.CreateExportDefinition. Every dictionary has
 * ContractName, Metadata and Accessors, and the inner Metadata always repeats the contract name
 * under ExportTypeIdentity. PartDefinitions0 passes these methods as generator functions, and the
 * Accessors number on each export equals the PartType of the part that uses that method. Each call
 * builds new arrays and dictionaries, so results are not shared between calls.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Its methods are reached from PartDefinitions0 as method groups converted to Func delegates.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// Builds a single export whose Metadata holds eight entries via the eight-pair builder i. Six
    /// of them are parallel arrays of length six, where index n in each describes the same entry.
    /// FeatureCategory and FeatureName are null except at index 5. RequiredFeatureToggles holds an
    /// empty array at indexes 0 and 1 and otherwise one name: index 2 requires the
    /// FeatureTogglePreferenceName at index 1, and index 5 the one at index 2. Adding an entry
    /// means extending all six arrays together. Weight is a boxed double.
    /// </summary>
    internal static IEnumerable<ExportDefinition> s(
        ComposablePartDefinition part
    ) => new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.FeatureToggles.IFeatureTogglesProvider",
                "Metadata",
                StandardDictionaryGeneratorStub.i(
                    "Weight",
                    0.0,
                    "FeatureCategory",
                    new[]
                    {
                        null,
                        null,
                        null,
                        null,
                        null,
                        "Editor"
                    },
                    "FeatureName",
                    new[]
                    {
                        null,
                        null,
                        null,
                        null,
                        null,
                        "Show all \"Get Started\" content for testing (requires restart)."
                    },
                    "FeatureTogglePreferenceName",
                    new[]
                    {
                        "NI.LVCore.FeatureToggle.AutoReferencePackages",
                        "NI.LVCore.FeatureToggle.MarketSegmentOverlay",
                        "NI.LVCore.FeatureToggle.FeaturedLauncherContent",
                        "NI.LVCore.FeatureToggle.TailoredBackgroundImage",
                        "NI.LVCore.FeatureToggle.TailoredSplashScreenImage",
                        "NI.LVCore.FeatureToggle.ShowAllFeaturedLauncherContent"
                    },
                    "RequiredFeatureToggles",
                    new IEnumerable<string>[6]
                    {
                        new string[0],
                        new string[0],
                        new[]
                        {
                            "NI.LVCore.FeatureToggle.MarketSegmentOverlay"
                        },
                        new[]
                        {
                            "NI.LVCore.FeatureToggle.MarketSegmentOverlay"
                        },
                        new[]
                        {
                            "NI.LVCore.FeatureToggle.MarketSegmentOverlay"
                        },
                        new[]
                        {
                            "NI.LVCore.FeatureToggle.FeaturedLauncherContent"
                        }
                    },
                    "EnabledAtReadiness",
                    new[]
                    {
                        2,
                        0,
                        0,
                        0,
                        0,
                        -1
                    },
                    "UserVisibleAtReadiness",
                    new[]
                    {
                        2,
                        2,
                        2,
                        2,
                        2,
                        2
                    },
                    "ExportTypeIdentity",
                    "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"
                ),
                "Accessors",
                33554434
            ))
        };

    /// <summary>
    /// Builds one export with a two-entry Metadata built by c: the type identity and
    /// CreationPolicy.Shared, which in MEF asks for a single shared instance. Part l, which carries
    /// the same policy at part level, uses this list.
    /// </summary>
    internal static IEnumerable<ExportDefinition> t(
        ComposablePartDefinition part
    ) => new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.ComponentEditor.SourceModel.IAutoReferencedPackageFilter",
                "Metadata",
                StandardDictionaryGeneratorStub.c(
                    "ExportTypeIdentity",
                    "NationalInstruments.ComponentEditor.SourceModel.IAutoReferencedPackageFilter",
                    "System.ComponentModel.Composition.CreationPolicy",
                    CreationPolicy.Shared
                ),
                "Accessors",
                33554437
            ))
        };

    /// <summary>
    /// Builds two exports from one part, both with the same Accessors value, so part m is listed
    /// under both contracts in CachingStub0.GetCatalogIndex. Weight here is boxed as a float (0.1f)
    /// rather than the doubles used in s and z, so a consumer unboxing Weight gets a System.Single
    /// from these two exports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> u(
        ComposablePartDefinition part
    ) => new ExportDefinition[2]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.ComponentEditor.SourceModel.IAutoReferencedPackageFilter",
                "Metadata",
                StandardDictionaryGeneratorStub.d(
                    "Weight",
                    0.1f,
                    "ExportTypeIdentity",
                    "NationalInstruments.ComponentEditor.SourceModel.IAutoReferencedPackageFilter",
                    "System.ComponentModel.Composition.CreationPolicy",
                    CreationPolicy.Shared
                ),
                "Accessors",
                33554438
            )),
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.SourceModel.Envoys.IProjectInitialization",
                "Metadata",
                StandardDictionaryGeneratorStub.d(
                    "Weight",
                    0.1f,
                    "ExportTypeIdentity",
                    "NationalInstruments.SourceModel.Envoys.IProjectInitialization",
                    "System.ComponentModel.Composition.CreationPolicy",
                    CreationPolicy.Shared
                ),
                "Accessors",
                33554438
            ))
        };

    /// <summary>
    /// Exports the contract that ImportsDefinitions0.ac imports first, so this export of part n
    /// matches the first import of part p.
    /// </summary>
    internal static IEnumerable<ExportDefinition> v(
        ComposablePartDefinition part
    ) => new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.LabVIEW.Launcher.MarketSegmentChooserStatusManager",
                "Metadata",
                StandardDictionaryGeneratorStub.c(
                    "ExportTypeIdentity",
                    "NationalInstruments.LabVIEW.Launcher.MarketSegmentChooserStatusManager",
                    "System.ComponentModel.Composition.CreationPolicy",
                    CreationPolicy.Shared
                ),
                "Accessors",
                33554449
            ))
        };

    /// <summary>
    /// Metadata holds only the type identity, built with b, and no CreationPolicy. This matches
    /// part o, whose metadata has no policy either.
    /// </summary>
    internal static IEnumerable<ExportDefinition> w(
        ComposablePartDefinition part
    ) => new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Shell.IPushCommandContent",
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "ExportTypeIdentity",
                    "NationalInstruments.Shell.IPushCommandContent"
                ),
                "Accessors",
                33554451
            ))
        };

    /// <summary>
    /// Same shape as v, used by part p, the part that also imports v's contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> x(
        ComposablePartDefinition part
    ) => new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.LabVIEW.Launcher.MarketSegmentDataLogger",
                "Metadata",
                StandardDictionaryGeneratorStub.c(
                    "ExportTypeIdentity",
                    "NationalInstruments.LabVIEW.Launcher.MarketSegmentDataLogger",
                    "System.ComponentModel.Composition.CreationPolicy",
                    CreationPolicy.Shared
                ),
                "Accessors",
                33554452
            ))
        };

    /// <summary>
    /// Same shape as t, used by part q, which has no imports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> y(
        ComposablePartDefinition part
    ) => new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.LabVIEW.Launcher.MarketSegmentPreference",
                "Metadata",
                StandardDictionaryGeneratorStub.c(
                    "ExportTypeIdentity",
                    "NationalInstruments.LabVIEW.Launcher.MarketSegmentPreference",
                    "System.ComponentModel.Composition.CreationPolicy",
                    CreationPolicy.Shared
                ),
                "Accessors",
                33554454
            ))
        };

    /// <summary>
    /// Metadata is built with the four-pair builder e. Image is stored with a null value, so the
    /// key exists and TryGetValue on it returns true with null. HasIncompleteFeatureToggles is a
    /// boxed bool and Weight a boxed double of 1.0.
    /// </summary>
    internal static IEnumerable<ExportDefinition> z(
        ComposablePartDefinition part
    ) => new ExportDefinition[1]
        {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Shell.IUserPreferencesProvider",
                "Metadata",
                StandardDictionaryGeneratorStub.e(
                    "Weight",
                    1.0,
                    "HasIncompleteFeatureToggles",
                    false,
                    "Image",
                    null,
                    "ExportTypeIdentity",
                    "NationalInstruments.Shell.IUserPreferencesProvider"
                ),
                "Accessors",
                33554458
            ))
        };
}
