/*
 * Builds one MEF part definition per method by passing part metadata and the matching import and
 * export generators to CachingStub0.CreatePartDefinition; CachingStub0.GetCatalogIndex refers to
 * these methods by address. Each metadata dictionary has a PartType number equal to the Accessors
 * number on that part's exports. Parts l, m, n, p and q also nest a Metadata dictionary holding
 * CreationPolicy.Shared. Parts k, l, m and q pass null for imports.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Every method is static and parameterless, the signature that the
/// delegate*&lt;ComposablePartDefinition&gt; casts in GetCatalogIndex require.
/// </summary>
public static class PartDefinitions0
{
    /// <summary>
    /// Has no nested Metadata, so no part-level CreationPolicy, and no import generator; its
    /// exports come from s.
    /// </summary>
    public static unsafe ComposablePartDefinition k() => CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b("PartType", 33554434),
        null,
        ExportsDefinitions0.s
    );

    public static unsafe ComposablePartDefinition l() => CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.c(
            "Metadata",
            StandardDictionaryGeneratorStub.b(
                "System.ComponentModel.Composition.CreationPolicy",
                CreationPolicy.Shared
            ),
            "PartType",
            33554437
        ),
        null,
        ExportsDefinitions0.t
    );

    public static unsafe ComposablePartDefinition m() => CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.c(
            "Metadata",
            StandardDictionaryGeneratorStub.b(
                "System.ComponentModel.Composition.CreationPolicy",
                CreationPolicy.Shared
            ),
            "PartType",
            33554438
        ),
        null,
        ExportsDefinitions0.u
    );

    /// <summary>
    /// Imports come from aa (ICompositionHost), and exports come from v, whose contract part p
    /// imports.
    /// </summary>
    public static unsafe ComposablePartDefinition n() => CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.c(
            "Metadata",
            StandardDictionaryGeneratorStub.b(
                "System.ComponentModel.Composition.CreationPolicy",
                CreationPolicy.Shared
            ),
            "PartType",
            33554449
        ),
        ImportsDefinitions0.aa,
        ExportsDefinitions0.v
    );

    public static unsafe ComposablePartDefinition o() => CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.b("PartType", 33554451),
        ImportsDefinitions0.ab,
        ExportsDefinitions0.w
    );

    public static unsafe ComposablePartDefinition p() => CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.c(
            "Metadata",
            StandardDictionaryGeneratorStub.b(
                "System.ComponentModel.Composition.CreationPolicy",
                CreationPolicy.Shared
            ),
            "PartType",
            33554452
        ),
        ImportsDefinitions0.ac,
        ExportsDefinitions0.x
    );

    public static unsafe ComposablePartDefinition q() => CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.c(
            "Metadata",
            StandardDictionaryGeneratorStub.b(
                "System.ComponentModel.Composition.CreationPolicy",
                CreationPolicy.Shared
            ),
            "PartType",
            33554454
        ),
        null,
        ExportsDefinitions0.y
    );

    /// <summary>
    /// Part metadata carries a RequiredFeatureToggle name, which equals the entry at index 1 of s's
    /// FeatureTogglePreferenceName array, plus a fixed ExportIdentifier string. Imports come from
    /// ad and exports from z.
    /// </summary>
    public static unsafe ComposablePartDefinition r() => CachingStub0.CreatePartDefinition(
        StandardDictionaryGeneratorStub.c(
            "Metadata",
            StandardDictionaryGeneratorStub.c(
                "RequiredFeatureToggle",
                "NI.LVCore.FeatureToggle.MarketSegmentOverlay",
                "ExportIdentifier",
                "{BE479F13-8723-40ED-BECC-DFC585A245B3}"
            ),
            "PartType",
            33554458
        ),
        ImportsDefinitions0.ad,
        ExportsDefinitions0.z
    );
}
