/*
 * Lists the exports of each part. Every method builds one metadata dictionary per export, passes
 * it with the given part to CachingStub0.CreateExportDefinition and returns a new array. Each
 * dictionary has ContractName, a nested Metadata dictionary whose ExportTypeIdentity repeats the
 * contract name, and an Accessors integer equal to the PartType of the PartDefinitions0 method
 * that points here. PartDefinitions0 takes these methods' addresses as function pointers, so each
 * must keep its signature: one ComposablePartDefinition in and IEnumerable<ExportDefinition> out.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

static class ExportsDefinitions0
{
    internal static IEnumerable<ExportDefinition> QualifiedNameConverterExports(ComposablePartDefinition definition)
    {
        // Accessors 33554474 equals part k's PartType. The nested metadata adds ConvertedType and
        // ConvertedTypeTag ahead of ExportTypeIdentity.
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.Create3("ContractName", (object)"System.ComponentModel.TypeConverter", "Metadata", (object)StandardDictionaryGeneratorStub.Create3("ConvertedType", (object)"NationalInstruments.Core.QualifiedName", "ConvertedTypeTag", (object)"QualifiedName", "ExportTypeIdentity", (object)"System.ComponentModel.TypeConverter"), "Accessors", (object)33554474)) };
    }

    internal static IEnumerable<ExportDefinition> FeatureTogglesProviderExports(ComposablePartDefinition definition)
    {
        // There are eight nested entries. Weight is a plain double and ExportTypeIdentity is a
        // string, while the six in between are one-element arrays. RequiredFeatureToggles holds
        // one empty string array, so it names no toggles, and the readiness integers pass through
        // as given.
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.Create3("ContractName", (object)"NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", (object)StandardDictionaryGeneratorStub.Create8("Weight", (object)0.0, "FeatureCategory", (object)new string[1] { "Update Manager" }, "FeatureName", (object)new string[1] { "Precise Update Interval" }, "FeatureTogglePreferenceName", (object)new string[1] { "NI.Core.FeatureToggles.PreciseUpdateInterval" }, "RequiredFeatureToggles", (object)new IEnumerable<string>[1] { new string[0] } , "EnabledAtReadiness", (object)new int[1] { -1 } , "UserVisibleAtReadiness", (object)new int[1] { 2 } , "ExportTypeIdentity", (object)"NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", (object)33554852)) };
    }

    internal static IEnumerable<ExportDefinition> CompositionHostExports(ComposablePartDefinition definition)
    {
        // The two exports of one part share Accessors 33554950 under different contract names, so
        // part m can meet either contract; GetCatalogIndex lists it under both.
        return new ExportDefinition[2]
        {
            CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.Create3("ContractName", (object)"NationalInstruments.Composition.ICompositionHost", "Metadata", (object)StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", (object)"NationalInstruments.Composition.ICompositionHost"), "Accessors", (object)33554950)),
            CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.Create3("ContractName", (object)"NationalInstruments.Composition.IDynamicCompositionHost", "Metadata", (object)StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", (object)"NationalInstruments.Composition.IDynamicCompositionHost"), "Accessors", (object)33554950))
        };
    }

    internal static IEnumerable<ExportDefinition> CompositionHostManagerExports(ComposablePartDefinition definition)
    {
        // A plain single export with only ExportTypeIdentity nested; Accessors equals part n's
        // PartType.
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.Create3("ContractName", (object)"NationalInstruments.Composition.ICompositionHostManager", "Metadata", (object)StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", (object)"NationalInstruments.Composition.ICompositionHostManager"), "Accessors", (object)33554954)) };
    }

    internal static IEnumerable<ExportDefinition> CoreEventLogExports(ComposablePartDefinition definition)
    {
        // Part o uses the same plain shape.
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.Create3("ContractName", (object)"NationalInstruments.Core.CoreEventLog", "Metadata", (object)StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", (object)"NationalInstruments.Core.CoreEventLog"), "Accessors", (object)33554956)) };
    }

    internal static IEnumerable<ExportDefinition> EventSourceProviderExports(ComposablePartDefinition definition)
    {
        // Adds CreationPolicy.Shared under its full key name, which is why Create2 replaces
        // Create1 for the nested metadata. Part p's own metadata carries the same policy.
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.Create3("ContractName", (object)"NationalInstruments.Core.IEventSourceProvider", "Metadata", (object)StandardDictionaryGeneratorStub.Create2("ExportTypeIdentity", (object)"NationalInstruments.Core.IEventSourceProvider", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33555053)) };
    }

    internal static IEnumerable<ExportDefinition> ScheduledActivityManagerExports(ComposablePartDefinition definition)
    {
        // Part q exports both its interface contract and its class contract, each one Shared and
        // each with Accessors 33555103.
        return new ExportDefinition[2]
        {
            CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.Create3("ContractName", (object)"NationalInstruments.Core.IScheduledActivityManager", "Metadata", (object)StandardDictionaryGeneratorStub.Create2("ExportTypeIdentity", (object)"NationalInstruments.Core.IScheduledActivityManager", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33555103)),
            CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.Create3("ContractName", (object)"NationalInstruments.Core.ScheduledActivityManager", "Metadata", (object)StandardDictionaryGeneratorStub.Create2("ExportTypeIdentity", (object)"NationalInstruments.Core.ScheduledActivityManager", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33555103))
        };
    }

    internal static IEnumerable<ExportDefinition> ActivityDeferralManagerExports(ComposablePartDefinition definition)
    {
        // A plain export without a creation policy; Accessors equals part r's PartType.
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.Create3("ContractName", (object)"NationalInstruments.Core.IActivityDeferralManager", "Metadata", (object)StandardDictionaryGeneratorStub.Create1("ExportTypeIdentity", (object)"NationalInstruments.Core.IActivityDeferralManager"), "Accessors", (object)33555105)) };
    }

    internal static IEnumerable<ExportDefinition> TaskSchedulerManagerExports(ComposablePartDefinition definition)
    {
        // This export is Shared like the event source export. Its contract is the second one that
        // ScheduledActivityManagerImports requests, so part q's import can be met by part s.
        return new ExportDefinition[1] { CachingStub0.CreateExportDefinition(definition, StandardDictionaryGeneratorStub.Create3("ContractName", (object)"NationalInstruments.Core.TaskSchedulerManager", "Metadata", (object)StandardDictionaryGeneratorStub.Create2("ExportTypeIdentity", (object)"NationalInstruments.Core.TaskSchedulerManager", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33555108)) };
    }
}
