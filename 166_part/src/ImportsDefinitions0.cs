/*
 * Supplies, per part, the list of MEF import definitions, each built by passing the owning part
 * and a three-key dictionary (ContractName, RequiredTypeIdentity, Accessors) to
 * CachingStub0.CreateImportDefinition. In every import, RequiredTypeIdentity repeats ContractName.
 * Accessors takes one of two shapes. In aa, ab and ac it is an int array of two numbers; in ad it
 * is a dictionary keyed "0" and "1" whose entries each carry a MetadataToken and assembly details.
 * Whatever reads Accessors must handle both shapes.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// PartDefinitions0 hands these methods to CachingStub0.CreatePartDefinition as the import
/// generators for parts n, o, p and r.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Builds a single import of the ICompositionHost contract, used by part n. Each import of that
    /// contract across the methods gets its own pair of Accessors numbers.
    /// </summary>
    internal static IEnumerable<ImportDefinition> aa(
        ComposablePartDefinition part
    ) => new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                new[]
                {
                    100663546,
                    100663547
                }
            ))
        };

    /// <summary>
    /// Used by part o; identical to aa except for the two Accessors numbers.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ab(
        ComposablePartDefinition part
    ) => new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                new[]
                {
                    100663575,
                    100663576
                }
            ))
        };

    /// <summary>
    /// Builds two imports for part p. The first names the contract that ExportsDefinitions0.v
    /// exports for part n, so p's first import is matched by n's export; the second is the
    /// ICompositionHost contract. Array order fixes the order in which the two imports are listed.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ac(
        ComposablePartDefinition part
    ) => new ImportDefinition[2]
        {
            CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.LabVIEW.Launcher.MarketSegmentChooserStatusManager",
                "RequiredTypeIdentity",
                "NationalInstruments.LabVIEW.Launcher.MarketSegmentChooserStatusManager",
                "Accessors",
                new[]
                {
                    100663581,
                    100663582
                }
            )),
            CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                new[]
                {
                    100663583,
                    100663584
                }
            ))
        };

    /// <summary>
    /// Builds an import for part r whose Accessors is a nested dictionary rather than an int array.
    /// Keys "0" and "1" each map to a two-entry dictionary of MetadataToken (an int) and Assembly.
    /// Assembly uses the same Location, TimeStamp and FullName keys as
    /// CachingStub0.GetCatalogMetadata. The two entries differ only in MetadataToken, by one.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ad(
        ComposablePartDefinition part
    ) => new ImportDefinition[1]
        {
            CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d(
                "ContractName",
                "NationalInstruments.Composition.ICompositionHost",
                "RequiredTypeIdentity",
                "NationalInstruments.Composition.ICompositionHost",
                "Accessors",
                StandardDictionaryGeneratorStub.c(
                    "0",
                    StandardDictionaryGeneratorStub.c(
                        "MetadataToken",
                        100693878,
                        "Assembly",
                        StandardDictionaryGeneratorStub.d(
                            "Location",
                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp",
                            636754268472847762L,
                            "FullName",
                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                        )
                    ),
                    "1",
                    StandardDictionaryGeneratorStub.c(
                        "MetadataToken",
                        100693879,
                        "Assembly",
                        StandardDictionaryGeneratorStub.d(
                            "Location",
                            "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-ja\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL",
                            "TimeStamp",
                            636754268472847762L,
                            "FullName",
                            "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"
                        )
                    )
                )
            ))
        };
}
